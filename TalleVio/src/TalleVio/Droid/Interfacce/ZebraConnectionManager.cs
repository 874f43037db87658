/*
 * Registered with the Xamarin.Forms dependency service, it builds a Zebra SDK Bluetooth connection
 * for a given MAC address.
 */
using TalleVio.Interfacce;

[assembly: Xamarin.Forms.Dependency(typeof(TalleVio.Droid.Interfacce.ZebraConnectionManager))]

namespace TalleVio.Droid.Interfacce
{
    public class ZebraConnectionManager : IZebraConnectionManager
    {
        public Zebra.Sdk.Comm.Connection GetBluetoothConnection(string macAddress)
        {
            return new Zebra.Sdk.Comm.BluetoothConnection(macAddress);
        }
    }
}
