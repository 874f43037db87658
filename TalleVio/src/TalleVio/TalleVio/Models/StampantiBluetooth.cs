namespace ZI.DL.ModelsSystem
{
    /// <summary>
    /// A Bluetooth printer model with the bytes sent before and after each print.
    /// </summary>
    public class StampantiBluetooth
    {
        public string codice { get; set; }
        public string descrizione { get; set; }
        public byte[] init_code { get; set; }
        public byte[] final_code { get; set; }
    }
}
