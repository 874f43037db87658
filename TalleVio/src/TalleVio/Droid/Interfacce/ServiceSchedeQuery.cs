/*
 * Provides two blocking wrappers over ServizioZISchedeQuery. One reads the query definitions for a
 * company, and the other reads the card configuration for a company plus user and mail. Both
 * return the XML text unchanged or rethrow a plain Exception.
 */
using System;
using System.Threading.Tasks;
using TalleVio.Interfacce;

[assembly: Xamarin.Forms.Dependency(typeof(TalleVio.Droid.Interfacce.ServiceSchedeQuery))]

namespace TalleVio.Droid.Interfacce
{
    /// <summary>
    /// Reads query definitions and their per-user configuration as XML for the cards.
    /// </summary>
    class ServiceSchedeQuery : IServiceSchedeQuery
    {
        #region ZISchedeQueryInterface
        /// <summary>
        /// Only the company code is sent, so no user filter is applied.
        /// </summary>
        public string GetQuerySchedeXML(string UrlServizio, string CodiceDitta)
        {
            Task<string> result = NORVOTOR.Droid.ServizioZISchedeQuery.ReadQuerySchedeXML(UrlServizio, CodiceDitta);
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
        /// Sends Utente and Mail alongside CodiceDitta and passes the returned XML back unparsed.
        /// </summary>
        public string GetConfigurazioneSchedeXML(string UrlServizio, string CodiceDitta, string Utente, string Mail)
        {
            Task<string> result = NORVOTOR.Droid.ServizioZISchedeQuery.ReadConfigurazioneSchedeXML(UrlServizio, CodiceDitta, Utente, Mail);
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
