/*
 * Downloads print-related data from the remote service. It offers four XML listings chosen by a
 * STAMPE_MASTER value, the bytes and a version string for a named file, a per-company list, and
 * per-company file bytes selected by a type name. Every method builds its own client through
 * ServizioZIStampeClient, fills one request object, makes one synchronous service call and checks
 * the reply's errore field. Non-blank error text is thrown, and each method's catch rewraps any
 * failure into a new exception that carries only the message, prefixed with the method name.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Serialization;
using System.Net.Http;

namespace NORVOTOR.Droid
{
    class ServizioZIStampe
    {
        /// <summary>
        /// Timeout assigned to every client from ServizioZIStampeClient, so changing it affects all
        /// calls in this class.
        /// </summary>
        public const int TimeOut = 20000;
        public static TalleVio.Droid.ZIService.zservice ServizioZIStampeClient(String UrlServizio)
        {
            TalleVio.Droid.ZIService.zservice ws = new TalleVio.Droid.ZIService.zservice();
            ws.Url = UrlServizio;
            ws.Timeout = TimeOut;
            return ws;
        }
        /// <summary>
        /// ReadXMLModuli, ReadXMLReport, ReadXMLArchivi and ReadXMLReportArchivi differ only in the
        /// STAMPE_MASTER value sent and the method name in error messages. None of them awaits
        /// anything, so each blocks until the service answers and returns a task that is already
        /// complete.
        /// </summary>
        public static async Task<String> ReadXMLModuli(String UrlServizio)
        {
            try
            {
                TalleVio.Droid.ZIService.zservice ws = ServizioZIStampeClient(UrlServizio);
                TalleVio.Droid.ZIService.DataInput_Get_XML_StampeMaster input = new TalleVio.Droid.ZIService.DataInput_Get_XML_StampeMaster();
                input.TipoStampe = TalleVio.Droid.ZIService.STAMPE_MASTER.MODULI;
                // The Specified flag tells the XML serializer to emit TipoStampe; left false, the
                // enum value would be omitted from the request.
                input.TipoStampeSpecified = true;

                TalleVio.Droid.ZIService.DataOutput_String output = ws.Get_XML_StampeMaster(input);

                // Whitespace-only error text counts as success. A null errore makes Trim throw a
                // NullReferenceException, which the catch reports the same way.
                if (output.errore.Trim().Length > 0)
                {
                    throw new Exception(output.errore);
                }
                return output.returnValue;
            }
            catch (Exception ex)
            {
                // Rewrapping drops the inner exception and stack trace, so service error text E
                // reaches the caller as "[ServizioZIStampe.ReadXMLModuli]--> E".
                throw new Exception("[ServizioZIStampe.ReadXMLModuli]--> " + ex.Message);
            }
        }
        public static async Task<String> ReadXMLReport(String UrlServizio)
        {
            try
            {
                TalleVio.Droid.ZIService.zservice ws = ServizioZIStampeClient(UrlServizio);
                TalleVio.Droid.ZIService.DataInput_Get_XML_StampeMaster input = new TalleVio.Droid.ZIService.DataInput_Get_XML_StampeMaster();
                input.TipoStampe = TalleVio.Droid.ZIService.STAMPE_MASTER.REPORT;
                input.TipoStampeSpecified = true;

                TalleVio.Droid.ZIService.DataOutput_String output = ws.Get_XML_StampeMaster(input);

                if (output.errore.Trim().Length > 0)
                {
                    throw new Exception(output.errore);
                }
                return output.returnValue;
            }
            catch (Exception ex)
            {
                throw new Exception("[ServizioZIStampe.ReadXMLReport]--> " + ex.Message);
            }
        }
        public static async Task<String> ReadXMLArchivi(String UrlServizio)
        {
            try
            {
                TalleVio.Droid.ZIService.zservice ws = ServizioZIStampeClient(UrlServizio);
                TalleVio.Droid.ZIService.DataInput_Get_XML_StampeMaster input = new TalleVio.Droid.ZIService.DataInput_Get_XML_StampeMaster();
                input.TipoStampe = TalleVio.Droid.ZIService.STAMPE_MASTER.ARCHIVI;
                input.TipoStampeSpecified = true;

                TalleVio.Droid.ZIService.DataOutput_String output = ws.Get_XML_StampeMaster(input);

                if (output.errore.Trim().Length > 0)
                {
                    throw new Exception(output.errore);
                }
                return output.returnValue;
            }
            catch (Exception ex)
            {
                throw new Exception("[ServizioZIStampe.ReadXMLArchivi]--> " + ex.Message);
            }
        }
        public static async Task<String> ReadXMLReportArchivi(String UrlServizio)
        {
            try
            {
                TalleVio.Droid.ZIService.zservice ws = ServizioZIStampeClient(UrlServizio);
                TalleVio.Droid.ZIService.DataInput_Get_XML_StampeMaster input = new TalleVio.Droid.ZIService.DataInput_Get_XML_StampeMaster();
                input.TipoStampe = TalleVio.Droid.ZIService.STAMPE_MASTER.REPORT_ARCHIVI;
                input.TipoStampeSpecified = true;

                TalleVio.Droid.ZIService.DataOutput_String output = ws.Get_XML_StampeMaster(input);

                if (output.errore.Trim().Length > 0)
                {
                    throw new Exception(output.errore);
                }
                return output.returnValue;
            }
            catch (Exception ex)
            {
                throw new Exception("[ServizioZIStampe.ReadXMLReportArchivi]--> " + ex.Message);
            }
        }
        /// <summary>
        /// Sends the bare file name and returns the reply's FileBytes as given, with no length or
        /// content check here.
        /// </summary>
        public static async Task<Byte[]> ReadByteStampeFiles(String UrlServizio, String FileName)
        {
            try
            {
                TalleVio.Droid.ZIService.zservice ws = ServizioZIStampeClient(UrlServizio);
                TalleVio.Droid.ZIService.DownloadRequest DownloadRQ = new TalleVio.Droid.ZIService.DownloadRequest();
                DownloadRQ.FileName = FileName;
                TalleVio.Droid.ZIService.RemoteFileInfo File = new TalleVio.Droid.ZIService.RemoteFileInfo();
                File = ws.StampeDownloadFile(DownloadRQ);
                // The error check runs before FileBytes is read, so a reply that carries error
                // text never returns its bytes.
                if (File.errore.Trim().Length > 0)
                {
                    throw new Exception(File.errore);
                }
                return File.FileBytes;
            }
            catch (Exception ex)
            {
                throw new Exception("[ServizioZIStampe.ReadByteStampeFiles]--> " + ex.Message);
            }
        }
        /// <summary>
        /// Uses the same DownloadRequest shape as ReadByteStampeFiles, but the reply is a string
        /// from GetStampeVersionFile rather than file content.
        /// </summary>
        public static async Task<String> ReadVersionStampeFiles(String UrlServizio, String FileName)
        {
            try
            {
                TalleVio.Droid.ZIService.zservice ws = ServizioZIStampeClient(UrlServizio);
                TalleVio.Droid.ZIService.DownloadRequest DownloadRQ = new TalleVio.Droid.ZIService.DownloadRequest();
                DownloadRQ.FileName = FileName;
                TalleVio.Droid.ZIService.DataOutput_String output = new TalleVio.Droid.ZIService.DataOutput_String();
                output = ws.GetStampeVersionFile(DownloadRQ);
                if (output.errore.Trim().Length > 0)
                {
                    throw new Exception(output.errore);
                }
                return output.returnValue;
            }
            catch (Exception ex)
            {
                throw new Exception("[ServizioZIStampe.ReadVersionStampeFiles]--> " + ex.Message);
            }
        }
        /// <summary>
        /// Asks for the company-specific list by CodiceDitta only and returns the service's string
        /// unchanged.
        /// </summary>
        public static async Task<String> ReadListModuliReportPersonalizzati(String UrlServizio, String CodiceDitta)
        {
            try
            {
                TalleVio.Droid.ZIService.zservice ws = ServizioZIStampeClient(UrlServizio);

                TalleVio.Droid.ZIService.DittaRequest DittaReq = new TalleVio.Droid.ZIService.DittaRequest();
                DittaReq.CodiceDitta = CodiceDitta;
                TalleVio.Droid.ZIService.DataOutput_String output = ws.GetListModuliReportPersonalizzati(DittaReq);

                if (output.errore.Trim().Length > 0)
                {
                    throw new Exception(output.errore);
                }
                return output.returnValue;
            }
            catch (Exception ex)
            {
                throw new Exception("[ServizioZIStampe.ReadListModuliReportPersonalizzati]--> " + ex.Message);
            }
        }
        /// <summary>
        /// Combines company code, file name and a type given as text; Tipo must name a STAMPE_PERS
        /// member.
        /// </summary>
        public static async Task<Byte[]> ReadByteStampePersonalizzateFiles(String UrlServizio, String CodiceDitta, String FileName, String Tipo)
        {
            try
            {
                TalleVio.Droid.ZIService.zservice ws = ServizioZIStampeClient(UrlServizio);

                TalleVio.Droid.ZIService.DownloadRequestPersonalizzato DownloadRQ = new TalleVio.Droid.ZIService.DownloadRequestPersonalizzato();
                DownloadRQ.FileName = FileName;
                DownloadRQ.CodiceDitta = CodiceDitta;

                // Enum.Parse is case-sensitive here and also accepts a numeric string, even one
                // that matches no member. A null Tipo or an unknown name throws before any request
                // is sent, and the catch wraps it like a service error. For example, Tipo = "7"
                // parses to (STAMPE_PERS)7 without error.
                DownloadRQ.Tipo = (TalleVio.Droid.ZIService.STAMPE_PERS)Enum.Parse(typeof(TalleVio.Droid.ZIService.STAMPE_PERS), Tipo);
                // Without this flag the serializer would leave Tipo out of the request.
                DownloadRQ.TipoSpecified = true;
                TalleVio.Droid.ZIService.RemoteFileInfo File = new TalleVio.Droid.ZIService.RemoteFileInfo();
                File = ws.StampeDownloadFilePersonalizzato(DownloadRQ);

                // This is checked before FileBytes is returned; a null errore here also throws and
                // gets wrapped.
                if (File.errore.Trim().Length > 0)
                {
                    throw new Exception(File.errore);
                }
                return File.FileBytes;
            }
            catch (Exception ex)
            {
                // Message-only rewrap, as in the other methods of this class.
                throw new Exception("[ServizioZIStampe.ReadByteStampePersonalizzateFiles]--> " + ex.Message);
            }
        }
    }
}
