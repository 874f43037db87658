/*
 * Fetches a visit configuration XML string from a remote service for a given company code, user
 * and mail. ServizioZIClient builds a fresh client with the given URL and the class timeout.
 * ReadConfVisiteXML uses a new client on each call and turns a non-blank errore field in the reply
 * into an exception.
 */
using System;
using System.Threading.Tasks;
using TalleVio.Droid.ZIService;

namespace NORVOTOR.Droid
{
    class ServizioZIConfVisite
    {
        public const int TimeOut = 20000;
        public static zservice ServizioZIClient(String UrlServizio)
        {
            zservice MyServizio = new zservice();
            MyServizio.Url = UrlServizio;
            MyServizio.Timeout = TimeOut;
            return MyServizio;
        }
        public static async Task<String> ReadConfVisiteXML(String UrlServizio, String CodiceDitta, String Utente, String Mail)
        {
            try
            {
                zservice Servizio = ServizioZIClient(UrlServizio);
                UtenteRequest input = new UtenteRequest();
                input.CodiceDitta = CodiceDitta;
                input.Utente = Utente;
                input.Mail = Mail;
                DataOutput_String result = Servizio.Get_XML_ConfVisite(input);
                // A blank or whitespace-only errore counts as success; any other text becomes the
                // thrown message.
                if(result.errore.Trim().Length > 0)
                    throw new Exception(result.errore);
                return result.returnValue;
            }
            catch (Exception ex)
            {
                throw new Exception("[ServizioZIConfVisite.ReadConfVisiteXML]--> " + ex.Message);
            }
        }
    }
}
