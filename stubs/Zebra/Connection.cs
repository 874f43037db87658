// Stand-in for the Zebra printer SDK's links (Zebra.Sdk.Comm): a device link that keeps what is sent to the printer.
using System;
using System.IO;

namespace Zebra.Sdk.Comm
{
    public abstract class Connection
    {
        private readonly MemoryStream sent = new MemoryStream();

        public bool Connected { get; private set; }

        public void Open() { Connected = true; }

        public void Close() { Connected = false; }

        public void Write(byte[] data)
        {
            if (!Connected)
                throw new InvalidOperationException("Connection is not open");
            sent.Write(data, 0, data.Length);
        }

        /// <summary>The bytes the printer has received so far.</summary>
        public byte[] Sent => sent.ToArray();
    }

    public class BluetoothConnection : Connection
    {
        public BluetoothConnection(string macAddress) { MacAddress = macAddress; }

        public string MacAddress { get; }
    }
}
