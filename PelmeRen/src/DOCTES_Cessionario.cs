using System.Runtime.Serialization;

namespace PelmeRen
{
    /// <summary>
    /// Assignee snapshot of a document, beside DOCTES_Intestazione and DOCTES_Destinazione. The
    /// export reads none of its members, so it carries none.
    /// </summary>
    [DataContract(Namespace = "http://ZI")]
    public class DOCTES_Cessionario
    {
    }
}
