/*
 * Fetches one user's configuration as an XML string from the remote service. Each call builds a
 * fresh client, sends a request with company code, user and mail, and returns the reply's text.
 * Any failure, including error text in the reply, leaves as one exception whose message starts
 * with the method name.
 */
using System;
using System.Threading.Tasks;
using System.Xml.Serialization;
using System.Net.Http;

namespace NORVOTOR.Droid
{
    class ServizioZIConfAnagrafe
    {
        public const int TimeOut = 20000;
        public static TalleVio.Droid.ZIService.zservice ServizioZIClient(String UrlServizio)
        {
            TalleVio.Droid.ZIService.zservice ws = new TalleVio.Droid.ZIService.zservice();
            ws.Url = UrlServizio;
            ws.Timeout = TimeOut;
            return ws;
        }
        //************************************************************************************************************
        //Servizio ConfigurazioneAnagrafe
        public static async Task<String> ReadConfAnagrafeXML(String UrlServizio, String CodiceDitta, String Utente, String Mail)
        {
            try
            {
                TalleVio.Droid.ZIService.zservice ws = ServizioZIClient(UrlServizio);

                TalleVio.Droid.ZIService.UtenteRequest UtenteReq = new TalleVio.Droid.ZIService.UtenteRequest();
                UtenteReq.CodiceDitta = CodiceDitta;
                UtenteReq.Utente = Utente;
                UtenteReq.Mail = Mail;

                TalleVio.Droid.ZIService.DataOutput_String output = ws.Get_XML_ConfAnagrafeNew(UtenteReq);

                // Error text that is only whitespace counts as success. A null errore makes Trim
                // throw, and the catch below reports that the same way.
                if (output.errore.Trim().Length > 0)
                {
                    throw new Exception(output.errore);
                }
                return output.returnValue;
            }
            catch (Exception ex)
            {
                throw new Exception("[ServizioZIConfAnagrafe.ReadConfAnagrafeXML]--> " + ex.Message);
            }
        }
    }
}
