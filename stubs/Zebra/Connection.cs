// Stand-in for the Zebra printer SDK's links (Zebra.Sdk.Comm): a Bluetooth link to a printer's address.
namespace Zebra.Sdk.Comm
{
    public abstract class Connection
    {
    }

    public class BluetoothConnection : Connection
    {
        public BluetoothConnection(string macAddress) { MacAddress = macAddress; }

        public string MacAddress { get; }
    }
}
