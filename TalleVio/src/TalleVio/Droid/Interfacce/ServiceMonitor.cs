/*
 * Sends one XML document, with company, user, mail and device identifiers, to ServizioZIMonitor
 * and blocks until the service answers. It then returns the DateTime the service reports or
 * rethrows a plain Exception.
 */
using System;
using System.Threading.Tasks;
using TalleVio.Interfacce;

[assembly: Xamarin.Forms.Dependency(typeof(TalleVio.Droid.Interfacce.ServiceMonitor))]

namespace TalleVio.Droid.Interfacce
{
    /// <summary>
    /// Exports documents to the monitor service.
    /// </summary>
    class ServiceMonitor : IServiceMonitor
    {
        #region ZIMonitorInterface
        /// <summary>
        /// The XML string is forwarded unchanged. On success the result is always a DateTime value.
        /// </summary>
        public DateTime ExportDocumentMonitor(string UrlServizio, string CodiceDitta, string Utente, string Mail, string Imei, string XML)
        {
            Task<DateTime> result = NORVOTOR.Droid.ServizioZIMonitor.PutDocumentMonitor(UrlServizio, CodiceDitta, Utente, Mail, Imei, XML);
            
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
