/*
 * Wraps the two ServizioZIGeolocStore calls, one that reads store coordinates and one that stores
 * them, as blocking methods registered for DependencyService. Each waits on its task and returns
 * the service's string reply or rethrows a plain Exception.
 */
using System;
using System.Threading.Tasks;
using TalleVio.Interfacce;

[assembly: Xamarin.Forms.Dependency(typeof(TalleVio.Droid.Interfacce.ServiceGeolocStore))]

namespace TalleVio.Droid.Interfacce
{
    /// <summary>
    /// Reads and stores store coordinates through the geolocation service.
    /// </summary>
    class ServiceGeolocStore : IServiceGeolocStore
    {
        #region ZIGeolocStoreInterface
        /// <summary>
        /// Sends the store Address along with the company, user and mail. The coordinates come back
        /// as one unparsed string.
        /// </summary>
        public string GetCoordinateStore(string UrlServizio, string CodiceDitta, string Utente, string Mail, string Address)
        {
            Task<string> result = NORVOTOR.Droid.ServizioZIGeolocStore.GetGeolocStore(UrlServizio, CodiceDitta, Utente, Mail, Address);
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
        /// Latitudine and Longitudine travel as strings and are neither parsed nor range-checked
        /// here.
        /// </summary>
        public string SetCoordinateStoreCloud(string UrlServizio, string CodiceDitta, string Utente, string Mail, string Address, string Latitudine, string Longitudine)
        {
            Task<string> result = NORVOTOR.Droid.ServizioZIGeolocStore.SetGeolocStoreCloud(UrlServizio, CodiceDitta, Utente, Mail, Address, Latitudine, Longitudine);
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
