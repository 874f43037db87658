/*
 * Registered with the Xamarin.Forms dependency service, it fetches the visite configuration XML
 * for a service URL, company code, user and mail address by waiting on an asynchronous read.
 */
using System;
using System.Threading.Tasks;
using TalleVio.Interfacce;

[assembly: Xamarin.Forms.Dependency(typeof(TalleVio.Droid.Interfacce.ServiceConfVisite))]

namespace TalleVio.Droid.Interfacce
{
    class ServiceConfVisite : IServiceConfVisite
    {
        #region ZIConfVisiteInterface
        public string GetConfVisiteXML(string UrlServizio, string CodiceDitta, string Utente, string Mail)
        {
            Task<string> result = NORVOTOR.Droid.ServizioZIConfVisite.ReadConfVisiteXML(UrlServizio, CodiceDitta, Utente, Mail);
            result.Wait();
            if (result.Exception == null)
            {
                return result.Result;
            }
            else
            {
                // Only the message is carried over, so the type and stack trace of the task's
                // exception are lost.
                throw new Exception(result.Exception.Message);
            }
        }
        #endregion
    }
}
