/*
 * Sends an XML document to a remote monitor operation, tagged with company code, user, mail and
 * the device's Imei, and returns a DateTime from the reply. The client built here uses a timeout
 * of 60000, three times the value in the other service classes. A non-blank errore becomes an
 * exception.
 */
using System;
using System.Threading.Tasks;
using TalleVio.Droid.ZIService;

namespace NORVOTOR.Droid
{
    class ServizioZIMonitor
    {
        public const int TimeOut = 60000;
        public static zservice ServizioZIServiceClient(String UrlServizio)
        {
            zservice MyServizio = new zservice();
            MyServizio.Url = UrlServizio;
            MyServizio.Timeout = TimeOut;
            return MyServizio;
        }
        public static async Task<DateTime> PutDocumentMonitor(String UrlServizio, String CodiceDitta, String Utente, String Mail, String Imei, String ContentXML)
        {
            try
            {
                zservice Servizio = ServizioZIServiceClient(UrlServizio);
                PutMonitorRequest input = new PutMonitorRequest();
                input.CodiceDitta = CodiceDitta;
                input.Utente = Utente;
                input.Mail = Mail;
                input.Imei = Imei;
                input.XMLContent = ContentXML;
                DataOutput_DateTime output = Servizio.Put_Monitor(input);
                if (output.errore.Trim().Length > 0)
                    throw new Exception(output.errore);
                return output.returnValue;
            }
            catch (Exception ex)
            {
                // Unlike the sibling classes, the message is built with
                // ZI.GL.DataConversion.GetMessageFromException rather than ex.Message.
                throw new Exception("[ServizioZIMonitor.PutDocumentMonitor]--> " + ZI.GL.DataConversion.GetMessageFromException(ex));
            }
        }
    }
}
