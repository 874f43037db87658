/*
 * Makes the print calls of ServizioZIStampe available to shared code as blocking methods
 * registered for DependencyService. Four methods need only the service URL and return XML lists of
 * modules, reports, archives and report archives. Two take a file name and return the file's bytes
 * or its version string, and two take a company code for custom modules. Every method waits on its
 * task and returns Result. Only GetModuliReportPersonalizzatiXML places Wait inside a try and
 * rethrows what it catches.
 */
using System;
using System.Threading.Tasks;
using ZI.DL.Models;
using TalleVio.Interfacce;

[assembly: Xamarin.Forms.Dependency(typeof(TalleVio.Droid.Interfacce.ServiceStampe))]

namespace TalleVio.Droid.Interfacce
{
    /// <summary>
    /// Downloads print templates, reports, archives and custom per-company print files.
    /// </summary>
    class ServiceStampe : IServiceStampe
    {
        #region ZIStampeInterface
        /// <summary>
        /// Reads the module list using only the service URL. GetReportXML, GetArchiviXML and
        /// GetReportArchiviXML below have the same shape.
        /// </summary>
        public string GetModuliXML(string UrlServizio)
        {
            Task<string> result = NORVOTOR.Droid.ServizioZIStampe.ReadXMLModuli(UrlServizio);
            result.Wait();
            if (result.Exception == null)
            {
                return result.Result;
            }
            else
            {
                throw new Exception(result.Exception.Message);
            }
        }

        public string GetReportXML(string UrlServizio)
        {
            Task<string> result = NORVOTOR.Droid.ServizioZIStampe.ReadXMLReport(UrlServizio);
            result.Wait();
            if (result.Exception == null)
            {
                return result.Result;
            }
            else
            {
                throw new Exception(result.Exception.Message);
            }
        }

        public string GetArchiviXML(string UrlServizio)
        {
            Task<string> result = NORVOTOR.Droid.ServizioZIStampe.ReadXMLArchivi(UrlServizio);
            result.Wait();
            if (result.Exception == null)
            {
                return result.Result;
            }
            else
            {
                throw new Exception(result.Exception.Message);
            }
        }

        public string GetReportArchiviXML(string UrlServizio)
        {
            Task<string> result = NORVOTOR.Droid.ServizioZIStampe.ReadXMLReportArchivi(UrlServizio);
            result.Wait();
            if (result.Exception == null)
            {
                return result.Result;
            }
            else
            {
                throw new Exception(result.Exception.Message);
            }
        }

        /// <summary>
        /// Returns the file contents as a byte array. FileName is the same key that
        /// GetVersionFilesStampe takes.
        /// </summary>
        public byte[] GetBytesFileStampe(string UrlServizio, string FileName)
        {
            Task<byte[]> result = NORVOTOR.Droid.ServizioZIStampe.ReadByteStampeFiles(UrlServizio, FileName);
            result.Wait();
            if (result.Exception == null)
            {
                return result.Result;
            }
            else
            {
                throw new Exception(result.Exception.Message);
            }
        }

        /// <summary>
        /// Returns the version as text rather than as a number, so no comparison is made here.
        /// </summary>
        public string GetVersionFilesStampe(string UrlServizio, string FileName)
        {
            Task<string> result = NORVOTOR.Droid.ServizioZIStampe.ReadVersionStampeFiles(UrlServizio, FileName);
            result.Wait();
            if (result.Exception == null)
            {
                return result.Result;
            }
            else
            {
                throw new Exception(result.Exception.Message);
            }
        }

        public string GetModuliReportPersonalizzatiXML(string UrlServizio, string CodiceDitta)
        {
            // The task is created before the try. Anything ReadListModuliReportPersonalizzati
            // throws before it returns a task therefore escapes without being rewrapped.
            Task<string> result = NORVOTOR.Droid.ServizioZIStampe.ReadListModuliReportPersonalizzati(UrlServizio, CodiceDitta);
            try
            {
                // Only Wait sits inside the try, so a faulted task is rethrown as an Exception
                // carrying the AggregateException message.
                result.Wait();
                if (result.Exception == null)
                {
                    return result.Result;
                }
            }
            catch (Exception e)
            {
                // The new Exception keeps only e.Message. The caught object and its inner
                // exceptions are not attached.
                throw new Exception(e.Message);
            }
            // This is reached only when Wait returned but the task still reports an exception.
            throw new Exception(result.Exception.Message);
        }

        /// <summary>
        /// CodiceDitta and Tipo are forwarded together with FileName, unlike GetBytesFileStampe,
        /// which sends only the file name.
        /// </summary>
        public byte[] GetBytesFileStampePersonalizzate(string UrlServizio, string CodiceDitta, string FileName, string Tipo)
        {
            Task<byte[]> result = NORVOTOR.Droid.ServizioZIStampe.ReadByteStampePersonalizzateFiles(UrlServizio, CodiceDitta, FileName, Tipo);
            result.Wait();
            if (result.Exception == null)
            {
                return result.Result;
            }
            else
            {
                throw new Exception(result.Exception.Message);
            }
        }
        #endregion
    }
}
