/*
 * Declares getting a Zebra SDK Connection for a Bluetooth MAC address.
 */
namespace TalleVio.Interfacce
{
    public interface IZebraConnectionManager
    {
        Zebra.Sdk.Comm.Connection GetBluetoothConnection(string macAddress);
    }
}
