/*
 * Makes the remote licence, device, date, backup, mail, printer-list, demo-company and
 * configuration calls of NORVOTOR.Droid.ServizioKeyInterface and ServizioZIDitteDemo available to
 * shared code through IService. The assembly-level Dependency attribute registers the class so
 * Xamarin.Forms DependencyService can resolve it. Most methods follow one pattern: start the
 * remote task, block on Wait, then return Result or rethrow a plain Exception. The class holds no
 * fields, so calls share no state and need no set order. GetLocationGeometry awaits instead of
 * blocking, and the four config downloads with an out flag also report a null result as an error.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZI.DL.Models;
using ZI.DL.ModelsSystem;
using TalleVio.Interfacce;

[assembly: Xamarin.Forms.Dependency(typeof(TalleVio.Droid.Interfacce.Service))]

namespace TalleVio.Droid.Interfacce
{

    /// <summary>
    /// Synchronous wrappers over the async licence, settings, demo-data and mail service calls.
    /// Each method blocks the calling thread until the remote call finishes.
    /// </summary>
    public class Service : IService
    {
        /// <summary>
        /// Returns the service's yes/no answer for the service URL, application and company code.
        /// The value comes from the completed task's Result, which does not block again after Wait.
        /// </summary>
        public bool ExistLicenzaPerClienteLibera(string UrlServizio, string applicativo, string CodiceDitta)
        {
            Task<bool> result = NORVOTOR.Droid.ServizioKeyInterface.ExistLicenzaPerClienteLibera(UrlServizio, applicativo, CodiceDitta);
            // If the task faults, Wait throws an AggregateException. That exception reaches the
            // caller directly.
            result.Wait();
            if (result.Exception == null)
            {
                return result.Result;
            }
            else
            {
                // Rethrowing as a plain Exception keeps only the message. The inner exception and
                // its stack trace are dropped.
                throw new Exception(result.Exception.Message);
            }
        }

        /// <summary>
        /// Forwards UniqueId to the remote FindLicenzaClieneFromUniqueId and returns its string
        /// unchanged, so a null or empty reply from the service comes back as null or empty.
        /// </summary>
        public string FindLicenzaClienteFromUniqueId(string UrlServizio, string applicativo, string CodiceDitta, string UniqueId)
        {
            Task<string> result = NORVOTOR.Droid.ServizioKeyInterface.FindLicenzaClieneFromUniqueId(UrlServizio, applicativo, CodiceDitta, UniqueId);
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
        /// Looks up licences by the customer code from the management system. The reply string is
        /// passed back as is, and nothing here parses its format.
        /// </summary>
        public string FindLicenzePerClienteFromCodiceClienteLibera(string UrlServizio, string applicativo, string CodiceDitta, string CodiceClienteGestionale)
        {
            Task<string> result = NORVOTOR.Droid.ServizioKeyInterface.FindLicenzePerClienteFromCodiceClienteLibera(UrlServizio, applicativo, CodiceDitta, CodiceClienteGestionale);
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
        /// This is the same lookup as FindLicenzePerClienteFromCodiceClienteLibera with UniqueId
        /// added. That value is passed to the remote method
        /// FindLicenzePerClienteFromCodiceClienteConImei.
        /// </summary>
        public string FindLicenzePerClienteFromCodiceClienteConUniqueId(string UrlServizio, string applicativo, string CodiceDitta, string CodiceClienteGestionale, string UniqueId)
        {
            Task<string> result = NORVOTOR.Droid.ServizioKeyInterface.FindLicenzePerClienteFromCodiceClienteConImei(UrlServizio, applicativo, CodiceDitta, CodiceClienteGestionale, UniqueId);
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
        /// Asks for splash-screen data by licence code alone. Unlike the licence lookups above, no
        /// company code is sent.
        /// </summary>
        public string FindSplashScreenFromLicenza(string UrlServizio, string applicativo, string CodiceLicenza)
        {
            Task<string> result = NORVOTOR.Droid.ServizioKeyInterface.FindSplashScreenFromLicenza(UrlServizio, applicativo, CodiceLicenza);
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
        /// Returns the remote bool for the device's unique_id. A faulted or cancelled task comes
        /// out of Wait as an AggregateException rather than as false.
        /// </summary>
        public bool VerificaBloccoLicenza(string UrlServizio, string applicativo, string unique_id)
        {
            Task<bool> result = NORVOTOR.Droid.ServizioKeyInterface.VerificaBloccoLicenza(UrlServizio, applicativo, unique_id);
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
        /// Returns the app version string that the service reports for this application and device,
        /// without changing it.
        /// </summary>
        public string GetVersioneApp(string UrlServizio, string applicativo, string unique_id)
        {
            Task<string> result = NORVOTOR.Droid.ServizioKeyInterface.GetVersioneApp(UrlServizio, applicativo, unique_id);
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
        /// Unlike the other void wrappers, this one has no Exception check. A completed call simply
        /// returns, and a failure reaches the caller only as whatever Wait throws.
        /// </summary>
        public void UpdateImeiAndroid(string UrlServizio, string applicativo, string licenza_input, string unique_id, string VersioneApp)
        {
            Task result = NORVOTOR.Droid.ServizioKeyInterface.UpdateImeiAndroid(UrlServizio, applicativo, licenza_input, unique_id, VersioneApp);
            result.Wait();
        }

        /// <summary>
        /// Returns the service's string array as received. Its length and element order are set by
        /// the remote side and are not checked here.
        /// </summary>
        public string[] KeyVers(string UrlServizio, string applicativo, string licenza_input, string unique_id, string VersioneApp, string NoteAccesso)
        {
            Task<string[]> result = NORVOTOR.Droid.ServizioKeyInterface.KeyVers(UrlServizio, applicativo, licenza_input, unique_id, VersioneApp, NoteAccesso);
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

        public string GetSystemDate(string UrlServizio)
        {
            Task<string> result = NORVOTOR.Droid.ServizioKeyInterface.GetSystemDate(UrlServizio);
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
        /// The result is a DateTime, which is a value type. A completed call therefore always
        /// yields a value and cannot signal absence with null, as the string-returning
        /// GetSystemDate can.
        /// </summary>
        public DateTime GetSystemDataOra(string UrlServizio)
        {
            Task<DateTime> result = NORVOTOR.Droid.ServizioKeyInterface.GetSystemDataOra(UrlServizio);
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
        /// Maps a device unique_id to a company code through the service and returns the reply as
        /// the remote call gives it.
        /// </summary>
        public string CodiceDittaFromImei(string UrlServizio, string unique_id)
        {
            Task<string> result = NORVOTOR.Droid.ServizioKeyInterface.CodiceDittaFromImei(UrlServizio, unique_id);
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
        /// Checks a company code on its own, with no application or device sent. The bool comes
        /// straight from the service.
        /// </summary>
        public bool VerificaCodiceDitta(string UrlServizio, string codice_ditta)
        {
            Task<bool> result = NORVOTOR.Droid.ServizioKeyInterface.VerificaCodiceDitta(UrlServizio, codice_ditta);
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
        /// FileZipLenght is forwarded as given. Nothing here derives it from FileZipByte.Length or
        /// checks it against that length.
        /// </summary>
        public void SendBackup(string UrlServizio, string applicativo, string unique_id, string FileZipName, byte[] FileZipByte, long FileZipLenght)
        {
            Task result = NORVOTOR.Droid.ServizioKeyInterface.SendBackup(UrlServizio, applicativo, unique_id, FileZipName, FileZipByte, FileZipLenght);
            result.Wait();
            if (result.Exception == null)
            {
                return;
            }
            else
            {
                throw new Exception(result.Exception.Message);
            }
        }

        /// <summary>
        /// A completed call returns with nothing to report, so the only sign that the mail was sent
        /// is the absence of an exception.
        /// </summary>
        public void SendEmail(string UrlServizio, string applicativo, string unique_id, string destinatario, string oggetto, string corpo)
        {
            Task result = NORVOTOR.Droid.ServizioKeyInterface.SendEmail(UrlServizio, applicativo, unique_id, destinatario, oggetto, corpo);
            result.Wait();
            if (result.Exception == null)
            {
                return;
            }
            else
            {
                throw new Exception(result.Exception.Message);
            }
        }

        /// <summary>
        /// The list object from the task is returned itself and is not copied.
        /// </summary>
        public List<StampantiBluetooth> GetStampantiBluetooth(string UrlServizio)
        {
            Task<List<StampantiBluetooth>> result = NORVOTOR.Droid.ServizioKeyInterface.GetStampantiBluetooth(UrlServizio);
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
        /// The demo-company calls use ServizioZIDitteDemo rather than ServizioKeyInterface. This
        /// one returns the demo company list as a single string.
        /// </summary>
        public string GetDitteDemo(string UrlServizio)
        {
            Task<string> result = NORVOTOR.Droid.ServizioZIDitteDemo.GetDitteDemo(UrlServizio);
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
        /// Downloads the data package for one demo company as raw bytes. GetBytesImmaginiDittaDemo
        /// below fetches the images for the same CodiceDitta in a separate call.
        /// </summary>
        public byte[] GetBytesDatiDittaDemo(string UrlServizio, string CodiceDitta)
        {
            Task<byte[]> result = NORVOTOR.Droid.ServizioZIDitteDemo.ReadByteDittaDemoDati(UrlServizio, CodiceDitta);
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

        public byte[] GetBytesImmaginiDittaDemo(string UrlServizio, string CodiceDitta)
        {
            Task<byte[]> result = NORVOTOR.Droid.ServizioZIDitteDemo.ReadByteDittaDemoImmagini(UrlServizio, CodiceDitta);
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
        /// This is the only asynchronous member. It awaits rather than blocking, so a failure
        /// arrives as the original exception, not wrapped.
        /// </summary>
        public async Task<string> GetLocationGeometry(string address)
        {
            // Unlike the other members, this one takes no service URL, and only the address is
            // passed to the remote lookup.
            string result = await NORVOTOR.Droid.ServizioKeyInterface.GetLocationGeometry(address);
            return result;
        }

        /// <summary>
        /// Unlike the four downloads that follow, this one has no out flag. A completed call that
        /// yields null is returned as null, with no separate error signal.
        /// </summary>
        public List<CONFIG> DownloadConfigurazioni(string UrlServizio, string DittaUtenteMailCRIPTO, string utente_cripto)
        {
            Task<List<CONFIG>> result = NORVOTOR.Droid.ServizioKeyInterface.DownloadConfigurazioni(UrlServizio, DittaUtenteMailCRIPTO, utente_cripto);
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
        /// There are three outcomes. A list with items is returned with errore_download false. A
        /// completed call yielding null returns null with the flag true. An empty list is not null,
        /// so it is returned with the flag still false.
        /// </summary>
        public List<DOCANACONFIG> DownloadDocanaConfig(string UrlServizio, string DittaUtenteMailCRIPTO, string utente_cripto, out bool errore_download)
        {
            // The out flag must be set before any return. It starts false so that a successful
            // download with data reports no error.
            errore_download = false;
            Task<List<DOCANACONFIG>> result = NORVOTOR.Droid.ServizioKeyInterface.DownloadDocanaConfig(UrlServizio, DittaUtenteMailCRIPTO, utente_cripto);
            result.Wait();
            if (result.Exception == null)
            {
                // A completed call that yields null is still reported as a download error. It
                // returns null, and callers must check errore_download before using the list.
                if (result.Result == null)
                {
                    errore_download = true;
                }
                return result.Result;
            }
            else
            {
                // The flag is set before the throw, but the caller loses out values when an
                // exception escapes, so it cannot read the flag here.
                errore_download = true;
                throw new Exception(result.Exception.Message);
            }
        }

        /// <summary>
        /// The flag follows the same rules as DownloadDocanaConfig, here for the report
        /// configuration rows.
        /// </summary>
        public List<REPORTCONFIG> DownloadReportConfig(string UrlServizio, string DittaUtenteMailCRIPTO, string utente_cripto, out bool errore_download)
        {
            errore_download = false;
            Task<List<REPORTCONFIG>> result = NORVOTOR.Droid.ServizioKeyInterface.DownloadReportConfig(UrlServizio, DittaUtenteMailCRIPTO, utente_cripto);
            result.Wait();
            if (result.Exception == null)
            {
                if (result.Result == null)
                {
                    errore_download = true;
                }
                return result.Result;
            }
            else
            {
                errore_download = true;
                throw new Exception(result.Exception.Message);
            }
        }

        /// <summary>
        /// The flag follows the same rules again, here for the report function configuration.
        /// </summary>
        public List<FUNZIONI_REPORT_CONFIG> DownloadFunzioniReportConfig(string UrlServizio, string DittaUtenteMailCRIPTO, string utente_cripto, out bool errore_download)
        {
            errore_download = false;
            Task<List<FUNZIONI_REPORT_CONFIG>> result = NORVOTOR.Droid.ServizioKeyInterface.DownloadFunzioniReportConfig(UrlServizio, DittaUtenteMailCRIPTO, utente_cripto);
            result.Wait();
            if (result.Exception == null)
            {
                if (result.Result == null)
                {
                    errore_download = true;
                }
                return result.Result;
            }
            else
            {
                errore_download = true;
                throw new Exception(result.Exception.Message);
            }
        }

        /// <summary>
        /// The same null and fault handling of the flag applies to the per-document JSON
        /// configurations.
        /// </summary>
        public List<CONFIGURAZIONISUDOCUMENTIJSON> DownloadConfigurazioniSuDocumentiJson(string UrlServizio, string DittaUtenteMailCRIPTO, string utente_cripto, out bool errore_download)
        {
            errore_download = false;
            Task<List<CONFIGURAZIONISUDOCUMENTIJSON>> result = NORVOTOR.Droid.ServizioKeyInterface.DownloadConfigurazioniSuDocumentiJson(UrlServizio, DittaUtenteMailCRIPTO, utente_cripto);
            result.Wait();
            if (result.Exception == null)
            {
                if (result.Result == null)
                {
                    errore_download = true;
                }
                return result.Result;
            }
            else
            {
                errore_download = true;
                throw new Exception(result.Exception.Message);
            }
        }
    }
}
