/*
 * Wraps two calls to the same remote service that both return XML as strings. One is keyed by
 * company code alone, the other by company code, user and mail. Both get a new client from
 * ServizioZIClient, so the URL and timeout are set on every call and no client is shared. Each
 * checks the reply's error text and rethrows every failure with its own method name as a prefix.
 */
using System;
using System.Threading.Tasks;
using System.Xml.Serialization;
using System.Net.Http;

namespace NORVOTOR.Droid
{
    class ServizioZISchedeQuery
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
        //Servizio Query
        public static async Task<String> ReadQuerySchedeXML(String UrlServizio, String CodiceDitta)
        {
            try
            {
                TalleVio.Droid.ZIService.zservice ws = ServizioZIClient(UrlServizio);
                TalleVio.Droid.ZIService.DittaRequest DittaReq = new TalleVio.Droid.ZIService.DittaRequest();
                DittaReq.CodiceDitta = CodiceDitta;
                TalleVio.Droid.ZIService.DataOutput_String output = ws.Get_XML_QuerySchede(DittaReq);
                if (output.errore.Trim().Length > 0)
                {
                    throw new Exception(output.errore);
                }
                return output.returnValue;
            }
            catch (Exception ex)
            {
                // Only the message is kept; the inner exception and stack trace are dropped. A
                // service error X reaches the caller as
                // "[ServizioZISchedeQuery.ReadQuerySchedeXML]--> X".
                throw new Exception("[ServizioZISchedeQuery.ReadQuerySchedeXML]--> " + ex.Message);
            }
        }
        //************************************************************************************************************
        //Servizio Configurazioni Schede
        public static async Task<String> ReadConfigurazioneSchedeXML(String UrlServizio,String CodiceDitta,String Utente,String Mail)
        {
            try
            {
                TalleVio.Droid.ZIService.zservice ws = ServizioZIClient(UrlServizio);

                TalleVio.Droid.ZIService.UtenteRequest UtenteReq = new TalleVio.Droid.ZIService.UtenteRequest();
                UtenteReq.CodiceDitta = CodiceDitta;
                UtenteReq.Utente = Utente;
                UtenteReq.Mail = Mail;

                TalleVio.Droid.ZIService.DataOutput_String output = ws.Get_XML_ConfigurazioneSchede(UtenteReq);

                // Blank or whitespace-only errore means success, and returnValue is passed through
                // unchanged.
                if (output.errore.Trim().Length > 0)
                {
                    throw new Exception(output.errore);
                }
                return output.returnValue;
            }
            catch (Exception ex)
            {
                throw new Exception("[ServizioZISchedeQuery.ReadConfigurazioneSchedeXML]--> " + ex.Message);
            }
        }
    }
}
