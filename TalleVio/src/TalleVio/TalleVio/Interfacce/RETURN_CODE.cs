using System.IO;

namespace TalleVio.Interfacce
{
    /// <summary>
    /// Outcome of a file pick or save: ResultOk, a message, the chosen file's name and, for a pick,
    /// its content.
    /// </summary>
    public class RETURN_CODE
    {
        public bool ResultOk { get; set; }
        public string Message { get; set; }
        public string ReturnValue { get; set; }
        public Stream ReturnStream { get; set; }
    }
}
