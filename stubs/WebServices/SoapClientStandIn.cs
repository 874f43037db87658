// Stands in for the SOAP client base of the generated proxies (Url, Timeout): Url names a folder on
// this machine (a plain path or a file:// URL) that holds the service's data.
using System;
using System.IO;
using System.Linq;
using System.Net;

namespace TalleVio.Droid
{
    public abstract class SoapClientStandIn
    {
        public string Url { get; set; }

        public int Timeout { get; set; }

        /// <summary>
        /// Path under the service folder; a folder that is not there fails as an unreachable server.
        /// </summary>
        protected string Dati(params string[] parti)
        {
            string cartella = Url != null && Url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? new Uri(Url).LocalPath : Url;
            if (string.IsNullOrEmpty(cartella) || !Directory.Exists(cartella))
                throw new WebException("Impossibile connettersi al servizio " + Url, WebExceptionStatus.ConnectFailure);
            return Path.Combine(new[] { cartella }.Concat(parti.Select(Nome)).ToArray());
        }

        /// <summary>
        /// A request value as a file name: characters a file name can't hold become '_'.
        /// </summary>
        static string Nome(string valore)
        {
            char[] nonValidi = Path.GetInvalidFileNameChars();
            return new string((valore ?? "").Select(c => nonValidi.Contains(c) ? '_' : c).ToArray());
        }
    }
}
