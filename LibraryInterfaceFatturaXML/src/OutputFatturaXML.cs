namespace LibraryInterfaceFatturaXML
{
    /// <summary>
    /// The electronic invoice carried by OUTPUT_FATTURA_ELETTRONICA; nothing reads a member of it.
    /// </summary>
    public class OutputFatturaXML
    {
    }
}
