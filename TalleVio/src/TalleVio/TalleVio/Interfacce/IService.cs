/*
 * Declares the calls to a remote service. Every call except GetLocationGeometry takes the service
 * URL first, and many also take an application code and a device unique id. It covers license
 * lookups and checks, app version and server date, device updates, company-code checks, backup and
 * email sending, demo company data and images as bytes, Bluetooth printer models, an address
 * geometry lookup, and downloads of the configuration row lists from ZI.DL.Models.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZI.DL.Models;
using ZI.DL.ModelsSystem;

namespace TalleVio.Interfacce
{
    public interface IService
    {
        /// <summary>
        /// License lookups by company, customer code or unique id return their results as strings.
        /// </summary>
        bool ExistLicenzaPerClienteLibera(string UrlServizio, string applicativo, string CodiceDitta);
        string FindLicenzaClienteFromUniqueId(string UrlServizio, string applicativo, string CodiceDitta, string UniqueId);
        string FindLicenzePerClienteFromCodiceClienteLibera(string UrlServizio, string applicativo, string CodiceDitta, string CodiceClienteGestionale);
        string FindLicenzePerClienteFromCodiceClienteConUniqueId(string UrlServizio, string applicativo, string CodiceDitta, string CodiceClienteGestionale, string UniqueId);
        string FindSplashScreenFromLicenza(string UrlServizio, string applicativo, string CodiceLicenza);
        bool VerificaBloccoLicenza(string UrlServizio, string applicativo, string unique_id);
        string GetVersioneApp(string UrlServizio, string applicativo, string unique_id);
        void UpdateImeiAndroid(string UrlServizio, string applicativo, string licenza_input, string unique_id, string VersioneApp);
        /// <summary>
        /// Returns a string array built from license, unique id, version and access notes.
        /// </summary>
        string[] KeyVers(string UrlServizio, string applicativo, string licenza_input, string unique_id, string VersioneApp, string NoteAccesso);
        /// <summary>
        /// The server date as a string; GetSystemDataOra returns it as a DateTime.
        /// </summary>
        string GetSystemDate(string UrlServizio);
        DateTime GetSystemDataOra(string UrlServizio);
        string CodiceDittaFromImei(string UrlServizio, string unique_id);
        bool VerificaCodiceDitta(string UrlServizio, string codice_ditta);
        /// <summary>
        /// The zip is sent as a file name, its bytes and a separate length.
        /// </summary>
        void SendBackup(string UrlServizio, string applicativo, string unique_id, string FileZipName, byte[] FileZipByte, long FileZipLenght);
        void SendEmail(string UrlServizio, string applicativo, string unique_id, string destinatario, string oggetto, string corpo);
        List<StampantiBluetooth> GetStampantiBluetooth(string UrlServizio);
        string GetDitteDemo(string UrlServizio);
        byte[] GetBytesDatiDittaDemo(string UrlServizio, string CodiceDitta);
        byte[] GetBytesImmaginiDittaDemo(string UrlServizio, string CodiceDitta);
        /// <summary>
        /// The only async member and the only one with no URL parameter.
        /// </summary>
        Task<string> GetLocationGeometry(string address);
        /// <summary>
        /// Returns the CONFIG list with no error flag; the four downloads below also set an out
        /// errore_download alongside their list.
        /// </summary>
        List<CONFIG> DownloadConfigurazioni(string UrlServizio, string DittaUtenteMailCRIPTO, string utente_cripto);
        List<DOCANACONFIG> DownloadDocanaConfig(string UrlServizio, string DittaUtenteMailCRIPTO, string utente_cripto, out bool errore_download);
        List<REPORTCONFIG> DownloadReportConfig(string UrlServizio, string DittaUtenteMailCRIPTO, string utente_cripto, out bool errore_download);
        List<FUNZIONI_REPORT_CONFIG> DownloadFunzioniReportConfig(string UrlServizio, string DittaUtenteMailCRIPTO, string utente_cripto, out bool errore_download);
        List<CONFIGURAZIONISUDOCUMENTIJSON> DownloadConfigurazioniSuDocumentiJson(string UrlServizio, string DittaUtenteMailCRIPTO, string utente_cripto, out bool errore_download);
    }
}
