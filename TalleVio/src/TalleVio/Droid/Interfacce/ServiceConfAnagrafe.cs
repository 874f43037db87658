/*
 * Registered with the Xamarin.Forms dependency service, it fetches the anagrafe configuration XML
 * for a service URL, company code, user and mail address by blocking on an asynchronous service
 * read.
 */
using System;
using System.Threading.Tasks;
using TalleVio.Interfacce;

[assembly: Xamarin.Forms.Dependency(typeof(TalleVio.Droid.Interfacce.ServiceConfAnagrafe))]

namespace TalleVio.Droid.Interfacce
{
    class ServiceConfAnagrafe : IServiceConfAnagrafe
    {
        #region ZIConfAnagrafeInterface
        public string GetConfAnagrafeXML(string UrlServizio, string CodiceDitta, string Utente, string Mail)
        {
            Task<string> result = NORVOTOR.Droid.ServizioZIConfAnagrafe.ReadConfAnagrafeXML(UrlServizio, CodiceDitta, Utente, Mail);
            // Blocks the calling thread until the read task ends, so callers get a plain string
            // instead of a task.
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
