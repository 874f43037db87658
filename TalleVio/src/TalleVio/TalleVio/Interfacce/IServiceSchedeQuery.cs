/*
 * Declares two calls returning XML text: queries per company, and configuration per company and
 * user.
 */
namespace TalleVio.Interfacce
{
    public interface IServiceSchedeQuery
    {
        string GetQuerySchedeXML(string UrlServizio, string CodiceDitta);
        string GetConfigurazioneSchedeXML(string UrlServizio, string CodiceDitta, string Utente, string Mail);
    }
}
