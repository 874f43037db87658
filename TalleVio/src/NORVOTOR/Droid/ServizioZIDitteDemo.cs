/*
 * Talks to a remote service about demo companies: one call lists them as a string, and two others
 * download a company's data file and image file as byte arrays. Each read method builds its own
 * client through ServizioZIClient, sends the request, and checks the reply's errore text before
 * returning the payload. No client or state is shared between calls, so they can be made in any
 * order.
 */
using System;
using System.Threading.Tasks;
using TalleVio.Droid.ZIService;


namespace NORVOTOR.Droid
{
    // 20_02_2019 Gestione TimeOut
    class ServizioZIDitteDemo
    {
        /// <summary>
        /// Set as the Timeout of every client this class creates; ServizioZIMonitor uses 60000 for
        /// its own client.
        /// </summary>
        public const Int32 TimeOut = 20000;

        public static zservice ServizioZIClient(String UrlServizio)
        {
            zservice Servizio = new zservice();
            Servizio.Url = UrlServizio;
            Servizio.Timeout = TimeOut;
            return Servizio;
        }

        public static async Task<String> GetDitteDemo(String UrlServizio)
        {
            try
            {
                zservice Servizio = ServizioZIClient(UrlServizio);
                DataOutput_String output = Servizio.GetDitteDemo();
                if(output.errore.Trim().Length > 0)
                    throw new Exception(output.errore);
                return output.returnValue;
            }
            catch (Exception ex)
            {
                // Both the service's own errore and any transport failure end up here. Only the
                // message text is kept, prefixed with the method tag, so the original exception
                // type does not reach the caller.
                throw new Exception("[ServizioZIDitteDemo.GetDitteDemo]--> " + ex.Message);
            }
        }

        public static async Task<byte[]> ReadByteDittaDemoDati(String UrlServizio, String CodiceDitta)
        {
            try
            {
                zservice Servizio = ServizioZIClient(UrlServizio);
                DittaRequest input = new DittaRequest();
                input.CodiceDitta = CodiceDitta;
                RemoteFileInfo output = Servizio.DownloadDatiDitteDemo(input);
                if (output.errore.Trim().Length > 0)
                    throw new Exception(output.errore);
                return output.FileBytes;
            }
            catch (Exception ex)
            {
                throw new Exception("[ServizioZIDitteDemo.ReadByteDittaDemoDati]--> " + ex.Message);
            }
        }
        /// <summary>
        /// Same flow as ReadByteDittaDemoDati, differing only in the service operation called.
        /// </summary>
        public static async Task<byte[]> ReadByteDittaDemoImmagini(String UrlServizio, String CodiceDitta)
        {
            try
            {
                zservice Servizio = ServizioZIClient(UrlServizio);
                DittaRequest input = new DittaRequest();
                input.CodiceDitta = CodiceDitta;
                RemoteFileInfo output = Servizio.DownloadImmaginiDitteDemo(input);
                if (output.errore.Trim().Length > 0)
                    throw new Exception(output.errore);
                return output.FileBytes;
            }
            catch (Exception ex)
            {
                throw new Exception("[ServizioZIDitteDemo.ReadByteDittaDemoImmagini]--> " + ex.Message);
            }
        }
    }
}
