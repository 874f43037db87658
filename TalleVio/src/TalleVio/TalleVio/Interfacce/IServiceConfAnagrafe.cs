/*
 * Declares one call returning XML text for a company, user and mail.
 */
namespace TalleVio.Interfacce
{
    public interface IServiceConfAnagrafe
    {
        string GetConfAnagrafeXML(string UrlServizio, string CodiceDitta, string Utente, string Mail);
    }
}
