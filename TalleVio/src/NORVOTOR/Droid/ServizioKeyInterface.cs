/*
 * Wraps the remote services the app calls behind static methods: a licensing and device service, a
 * configuration service and a cross service. Each is reached through a new web-service client
 * whose URL comes from the caller and whose timeout comes from TimeOut. Most licensing calls share
 * one pattern: build the client, make the call, and turn any non-blank error text returned through
 * an out parameter into an exception tagged with the method name. The Download methods copy
 * service records into local Models rows stamped with the caller's encrypted user. Apart from
 * GetLocationGeometry, which uses HttpClient against a Places endpoint, no method awaits anything,
 * so the blocking service call has finished before the returned task is handed back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

using TalleVio.Droid.ServizioKey;
using TalleVio.Droid.ZIWeb;
using TalleVio.Droid.CyvoTec;
using ZI.DL.ModelsSystem;
using ZI.GL;
using ZI.DL;
using Models = ZI.DL.Models;

namespace NORVOTOR.Droid
{
    class ServizioKeyInterface
    {
        /// <summary>
        /// Applied as the Timeout of every client built by the factories below; 20000 ms is 20
        /// seconds. SendBackup scales it up for its own client only.
        /// </summary>
        public const int TimeOut = 20000; //milliasecondi

        /// <summary>
        /// A new client is built on every call, so a timeout changed on one instance, as SendBackup
        /// does, never carries over to other calls. The two factories below repeat this shape for
        /// the other service clients.
        /// </summary>
        public static ServizioKeyLc ServizioKeyClient(string UrlServizio)
        {
            ServizioKeyLc sk = new ServizioKeyLc();
            sk.Url = UrlServizio;
            sk.Timeout = TimeOut;
            return sk;
        }

        public static ZI_Config CyvoTecClient(string UrlServizio)
        {
            ZI_Config sk = new ZI_Config();
            sk.Url = UrlServizio;
            sk.Timeout = TimeOut;
            return sk;
        }

        public static TalleVio.Droid.ZIWeb.ZI_Cross ZICrossClient(string UrlServizio)
        {
            TalleVio.Droid.ZIWeb.ZI_Cross sk = new TalleVio.Droid.ZIWeb.ZI_Cross();
            sk.Url = UrlServizio;
            sk.Timeout = TimeOut;
            return sk;
        }

        /// <summary>
        /// Asks the licensing service for the app version tied to the application and device id.
        /// The catch rewraps both the msgErr exception and any failure of the client call itself.
        /// With msgErr "X" the caller sees "[GetVersioneApp]:X". Only the message is carried over,
        /// not the inner exception.
        /// </summary>
        public static async Task<string> GetVersioneApp(string UrlServizio, string applicativo, string unique_id)
        {
            try
            {
                ServizioKeyLc sk = ServizioKeyClient(UrlServizio);

                string msgErr = "";
                string _versioneApp = sk.getVersioneApp(applicativo, unique_id, out msgErr);

                // Trim makes a message made only of spaces count as no error.
                if (msgErr.Trim().Length > 0)
                    throw new Exception(msgErr);

                return _versioneApp;
            }
            catch (Exception e)
            {
                throw new Exception("[GetVersioneApp]:" + e.Message);
            }
        }
        /// <summary>
        /// Registers the device id and app version against the licence input. Nothing is returned
        /// and every exception stays inside the method, so a caller cannot learn whether the update
        /// took place.
        /// </summary>
        public static async Task UpdateImeiAndroid(string UrlServizio, string applicativo, string licenza_input, string unique_id, string VersioneApp)
        {
            try
            {
                ServizioKeyLc sk = ServizioKeyClient(UrlServizio);

                sk.UpdateImeiForAndroid(applicativo, licenza_input, unique_id, VersioneApp);
            }
            catch
            {
            }
        }
        /// <summary>
        /// Runs the licence check and returns the service's string array unchanged. Errors take the
        /// same msgErr-to-exception path as GetVersioneApp, with the "[KeyVers]:" tag.
        /// </summary>
        public static async Task<string[]> KeyVers(string UrlServizio, string applicativo, string licenza_input, string unique_id, string VersioneApp, string NoteAccesso)
        {
            try
            {
                ServizioKeyLc sk = ServizioKeyClient(UrlServizio);

                string msgErr = "";
                string[] uscitaArray = sk.KeyVersNoCriptoNoteV2(applicativo, licenza_input, unique_id, VersioneApp, NoteAccesso, out msgErr);
                if (msgErr.Trim().Length > 0)
                    throw new Exception(msgErr);

                return uscitaArray;
            }
            catch (Exception exp)
            {
                throw new Exception("[KeyVers]:" + exp.Message);
            }
        }
        /// <summary>
        /// Reports the first of the two flags that ExistLicenzePerClienteLibere fills. The second
        /// flag, retF, is received and dropped.
        /// </summary>
        public static async Task<bool> ExistLicenzaPerClienteLibera(string UrlServizio, string applicativo, string CodiceDitta)
        {
            ServizioKeyLc sk = ServizioKeyClient(UrlServizio);

            bool ret = false;
            bool retF = false;
            string msgErr = "";
            sk.ExistLicenzePerClienteLibere(applicativo, CodiceDitta, out ret, out retF);
            if (msgErr.Trim().Length > 0)
                throw new Exception("[ExistLicenzaPerClienteLibera]:" + msgErr);

            return ret;
        }
        /// <summary>
        /// Looks up the licence for a company code and device id, and returns the service string as
        /// is, with no conversion or null check.
        /// </summary>
        public static async Task<string> FindLicenzaClieneFromUniqueId(string UrlServizio, string applicativo, string CodiceDitta, string UniqueId)
        {
            ServizioKeyLc sk = ServizioKeyClient(UrlServizio);
            string msgErr = "";
            string ret = sk.FindLicenzaPerClienteFromImei(applicativo, CodiceDitta, UniqueId);
            if (msgErr.Trim().Length > 0)
                throw new Exception("[FindLicenzaClieneFromUniqueId]:" + msgErr);

            return ret;
        }
        /// <summary>
        /// Looks up licences by the customer code used in the management system, and passes the
        /// service's answer straight through.
        /// </summary>
        public static async Task<string> FindLicenzePerClienteFromCodiceClienteLibera(string UrlServizio, string applicativo, string CodiceDitta, string CodiceClienteGestionale)
        {
            ServizioKeyLc sk = ServizioKeyClient(UrlServizio);
            string msgErr = "";
            string ret = sk.FindLicenzePerClienteFromCodiceClienteLibera(applicativo, CodiceDitta, CodiceClienteGestionale);
            if (msgErr.Trim().Length > 0)
                throw new Exception("[FindLicenzePerClienteFromCodiceClienteLibera]:" + msgErr);

            return ret;
        }
        /// <summary>
        /// Same lookup as above, but the device id is also sent so the service can narrow the match
        /// to this device. The answer is returned unchanged.
        /// </summary>
        public static async Task<string> FindLicenzePerClienteFromCodiceClienteConImei(string UrlServizio, string applicativo, string CodiceDitta,
                                                                                       string CodiceClienteGestionale, string UniqueId)
        {
            ServizioKeyLc sk = ServizioKeyClient(UrlServizio);
            string msgErr = "";
            string ret = sk.FindLicenzePerClienteFromCodiceClienteConImei(applicativo, CodiceDitta, CodiceClienteGestionale, UniqueId);
            if (msgErr.Trim().Length > 0)
                throw new Exception("[FindLicenzePerClienteFromCodiceClienteConImei]:" + msgErr);

            return ret;
        }

        /// <summary>
        /// Returns the splash-screen value the service holds for a licence code, exactly as the
        /// service sends it.
        /// </summary>
        public static async Task<string> FindSplashScreenFromLicenza(string UrlServizio, string applicativo, string CodiceLicenza)
        {
            ServizioKeyLc sk = ServizioKeyClient(UrlServizio);
            string msgErr = "";
            string ret = sk.FindSplashScreenFromLicenza(applicativo, CodiceLicenza);
            if (msgErr.Trim().Length > 0)
                throw new Exception("[FindSplashScreenFromLicenza]:" + msgErr);

            return ret;
        }

        /// <summary>
        /// Asks whether the licence bound to this device id is blocked. Errors from the service
        /// become an exception tagged "[VerificaBloccoLicenza]:".
        /// </summary>
        public static async Task<bool> VerificaBloccoLicenza(string UrlServizio, string applicativo, string unique_id)
        {
            ServizioKeyLc sk = ServizioKeyClient(UrlServizio);
            string msgErr = "";
            string risultato = sk.KeyBloccataImei(applicativo, unique_id, out msgErr);
            if (msgErr.Trim().Length > 0)
                throw new Exception("[VerificaBloccoLicenza]:" + msgErr);

            // Gives true only when the answer is exactly "BLOCCATA". The match is case-sensitive,
            // and any other text, including empty or null, falls to the default branch and reads
            // as not blocked.
            switch (risultato)
            {
                case "BLOCCATA":
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Resolves the company code registered for a device id and returns it unchanged.
        /// </summary>
        public static async Task<string> CodiceDittaFromImei(string UrlServizio, string unique_id)
        {
            ServizioKeyLc sk = ServizioKeyClient(UrlServizio);
            string msgErr = "";
            string risultato = sk.getCodiceDittaFromImei(unique_id, out msgErr);
            if (msgErr.Trim().Length > 0)
                throw new Exception("[CodiceDittaFromImei]:" + msgErr);

            return risultato;
        }

        /// <summary>
        /// Checks whether a company code exists. The service fills two flags, but only the first
        /// decides the result; ret2 is ignored.
        /// </summary>
        public static async Task<bool> VerificaCodiceDitta(string UrlServizio, string codice_ditta)
        {
            ServizioKeyLc sk = ServizioKeyClient(UrlServizio);
            string msgErr = "";
            bool ret2 = false;
            bool ret = false;
            sk.getExistCodiceDittaFromCodiceDitta(codice_ditta, out ret, out ret2, out msgErr);
            if (msgErr.Trim().Length > 0)
                throw new Exception("[VerificaCodiceDitta]:" + msgErr);

            return ret;
        }

        /// <summary>
        /// Turns the service's printer list into StampantiBluetooth items, one per record and in
        /// the same order.
        /// </summary>
        public static async Task<List<StampantiBluetooth>> GetStampantiBluetooth(string UrlServizio)
        {
            ServizioKeyLc sk = ServizioKeyClient(UrlServizio);
            string msgErr = "";
            STDT_Stampanti[] arrStampanti = sk.getStampanti(out msgErr);
            if (msgErr.Trim().Length > 0)
                throw new Exception("[GetStampantiBluetooth]:" + msgErr);

            List<StampantiBluetooth> arrLst = new List<StampantiBluetooth>();
            foreach (STDT_Stampanti currStampante in arrStampanti)
            {
                // The init and final codes arrive as strings and pass through
                // DataConversion.ByteFromString before they are stored on the item. Code and
                // description are copied as they are.
                arrLst.Add(new StampantiBluetooth()
                {
                    codice = currStampante.CODICE,
                    descrizione = currStampante.descrizione,
                    init_code = DataConversion.ByteFromString(currStampante.init_code),
                    final_code = DataConversion.ByteFromString(currStampante.final_code),
                });
            }
            return arrLst;
        }

        /// <summary>
        /// Returns the server's date string in the format the service chose; nothing is parsed
        /// here.
        /// </summary>
        public static async Task<string> GetSystemDate(string UrlServizio)
        {
            ServizioKeyLc sk = ServizioKeyClient(UrlServizio);
            return sk.getSystemDate();
        }
        /// <summary>
        /// Reads the server's date and time as a DateTime.
        /// </summary>
        public static async Task<DateTime> GetSystemDataOra(string UrlServizio)
        {
            ServizioKeyLc sk = ServizioKeyClient(UrlServizio);
            DateTime retData;
            bool ret;
            // The boolean out flag is filled but not consulted, so the caller gets retData in
            // every case.
            sk.getSystemDataOra(out retData, out ret);

            return retData;
        }

        /// <summary>
        /// Uploads a zip backup for the application and device. The length is sent as passed in
        /// FileZipLenght and is not derived from FileZipByte. If the ResultOperation has errore
        /// set, it becomes an exception, and every failure leaves as "[SendBackup]--&gt; " plus the
        /// message.
        /// </summary>
        public static async Task SendBackup(string UrlServizio, string applicativo, string unique_id, string FileZipName, byte[] FileZipByte, long FileZipLenght)
        {
            try
            {
                ServizioKeyLc sk = ServizioKeyClient(UrlServizio);
                // Replaces the 20-second default for this upload only: 20000 * 1000 gives
                // 20,000,000 ms. The client is new, so the change ends with this call.
                sk.Timeout = TimeOut * 1000;
                RemoteFileInfo request = new RemoteFileInfo();
                request.Applicativo = applicativo;
                request.IMEI = unique_id;
                request.FileName = FileZipName;
                request.Length = FileZipLenght;
                request.FileBytes = FileZipByte;
                // Under the .NET XML serialization *Specified convention for optional value
                // fields, Length is written into the request only when this flag is true.
                request.LengthSpecified = true;

                //Chiama il servizio
                ResultOperation ret = sk.SendBakupFile(request);

                if (ret.errore)
                    throw new Exception(ret.messaggio);

                return;
            }
            catch (Exception e)
            {
                throw new Exception("[SendBackup]--> " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Asks the service to send an email for this application and device. Recipient, subject
        /// and body go into the request unchanged. The default 20-second timeout stays in force,
        /// and failures surface as in SendBackup but tagged "[SendEmail]--&gt; ".
        /// </summary>
        public static async Task SendEmail(string UrlServizio, string applicativo, string unique_id, string destinatario, string oggetto, string corpo)
        {
            try
            {
                ServizioKeyLc sk = ServizioKeyClient(UrlServizio);
                SendEmailRequest request = new SendEmailRequest();
                request.Applicativo = applicativo;
                request.IMEI = unique_id;
                request.Destinatario = destinatario;
                request.Oggetto = oggetto;
                request.Corpo = corpo;

                //Chiama il servizio
                ResultOperation ret = sk.SendEmail(request);

                if (ret.errore)
                    throw new Exception(ret.messaggio);

                return;
            }
            catch (Exception e)
            {
                throw new Exception("[SendEmail]--> " + e.Message.ToString());
            }
        }

        /// <summary>
        /// Obbiene le configurazioni dal servizio
        /// </summary>
        /// <returns></returns>
        public static async Task<List<Models.CONFIG>> DownloadConfigurazioni(string UrlServizio, string DittaUtenteMailCRIPTO, string utente_cripto)
        {
            // Result rows collect here; the list is filled inside the try below.
            List<Models.CONFIG> configs = new List<Models.CONFIG>();
            ZI_Config sk = CyvoTecClient(UrlServizio);
            // Unlike the other Download methods, a failure here does not give null. The rows
            // gathered before the failure are returned, which may be an empty list.
            try
            {
                CONFIGURAZIONI_DITTA_UTENTE[] varConfigs = sk.GetConfigurazioni(DittaUtenteMailCRIPTO);
                // Flattens the answer: each group carries its own Configurazioni array, and every
                // entry in it becomes one CONFIG row stamped with utente_cripto. For two groups
                // holding three entries and one entry, the result has four rows, all with the same
                // utente.
                foreach (CONFIGURAZIONI_DITTA_UTENTE config in varConfigs.ToList())
                {
                    foreach (CONFIGURAZIONE_DITTA_UTENTE varConfig in config.Configurazioni.ToList())
                    {
                        configs.Add(new Models.CONFIG()
                        {
                            utente = utente_cripto,
                            Chiave = varConfig.Chiave,
                            Valore = varConfig.Valore
                        });
                    }
                }
            }
            catch (Exception e)
            {
            }
            // Task.FromResult only wraps the value, so the await returns at once. ToList hands out
            // a new list rather than the one filled above.
            return await Task.FromResult<List<Models.CONFIG>>(configs.ToList());
        }

        /// <summary>
        /// Obtiene las configs por defecto del servicio
        /// </summary>
        /// <returns></returns>
        public static async Task<List<Models.DOCANACONFIG>> DownloadDocanaConfig(string UrlServizio, string DittaUtenteMailCRIPTO, string utente_cripto)
        {
            // One DOCANACONFIG row is built for each per-document configuration the service
            // returns for the encrypted company/user value.
            List<Models.DOCANACONFIG> docanaCofigs = new List<Models.DOCANACONFIG>();
            ZI_Config sk = CyvoTecClient(UrlServizio);
            try
            {
                DOCANACONFIG_UTENTE[] docanaConfigs = sk.GetDocnaConfig(DittaUtenteMailCRIPTO);
                foreach (DOCANACONFIG_UTENTE config in docanaConfigs.ToList())
                {
                    // A one-to-one field copy that adds only utente. A field added on the service
                    // type needs a matching line here, or it stays at its default locally.
                    docanaCofigs.Add(new Models.DOCANACONFIG()
                    {
                        utente = utente_cripto,
                        TipoDocumento = config.TipoDocumento,
                        CodiceDocumento = config.CodiceDocumento,

                        GeneraEsposizione = config.GeneraEsposizione,

                        Stampa = config.Stampa,
                        StampaModulo = config.StampaModulo,
                        StampaModuloPersonalizzato = config.StampaModuloPersonalizzato,
                        StampaModuloNumeroRigheTXT = config.StampaModuloNumeroRigheTXT,
                        StampaNoteClienteNelCorpo = config.StampaNoteClienteNelCorpo,
                        StampaTipoIntestazione = config.StampaTipoIntestazione,
                        StampaNumeroCopie = config.StampaNumeroCopie,
                        StampaNumeroCopieContoCessione = config.StampaNumeroCopieContoCessione,
                        StampaRichiestaConferma = config.StampaRichiestaConferma,
                        StampaRichiestaFirma = config.StampaRichiestaFirma,
                        StampaRichiestaFirmaNominativo = config.StampaRichiestaFirmaNominativo,
                        StampaNomeFileOutputCustom = config.StampaNomeFileOutputCustom,
                        StampaCodiceReportAccodamento = config.StampaCodiceReportAccodamento,
                        StampaSoloReportAccodamento = config.StampaSoloReportAccodamento,
                        StampaMandaCopiaEmail = config.StampaMandaCopiaEmail,
                        StampaMandaCopiaEmailDestinatari = config.StampaMandaCopiaEmailDestinatari,
                        StampaMandaCopiaEmailOggetto = config.StampaMandaCopiaEmailOggetto,
                        StampaMandaCopiaEmailCorpo = config.StampaMandaCopiaEmailCorpo,

                        Email = config.Email,
                        EmailModulo = config.EmailModulo,
                        EmailModuloPersonalizzato = config.EmailModuloPersonalizzato,
                        EmailModuloNumeroRigheTXT = config.EmailModuloNumeroRigheTXT,
                        EmailNoteClienteNelCorpo = config.EmailNoteClienteNelCorpo,
                        EmailTipoIntestazione = config.EmailTipoIntestazione,
                        EmailRichiestaConferma = config.EmailRichiestaConferma,
                        EmailRichiestaFirma = config.EmailRichiestaFirma,
                        EmailRichiestaFirmaNominativo = config.EmailRichiestaFirmaNominativo,
                        EmailNomeFileOutputCustom = config.EmailNomeFileOutputCustom,
                        EmailCodiceReportAccodamento = config.EmailCodiceReportAccodamento,
                        EmailSoloReportAccodamento = config.EmailSoloReportAccodamento,
                        EmailDestinatari = config.EmailDestinatari,
                        EmailOggetto = config.EmailOggetto,
                        EmailCorpo = config.EmailCorpo,

                        InvioDocumentoDiretto = config.InvioDocumentoDiretto,
                        BloccoEmissione = config.BloccoEmissione,

                        StampaRispostePrePostDocumentoNelCorpo = config.StampaRispostePrePostDocumentoNelCorpo,
                        StampaScontoInRigaDocumento = config.StampaScontoInRigaDocumento,
                        StampaPrezzoInRigaDocumento = config.StampaPrezzoInRigaDocumento,

                        EmailRispostePrePostDocumentoNelCorpo = config.EmailRispostePrePostDocumentoNelCorpo,
                        EmailScontoInRigaDocumento = config.EmailScontoInRigaDocumento,
                        EmailPrezzoInRigaDocumento = config.EmailPrezzoInRigaDocumento,

                        StampaNomeModuloCustom = config.StampaNomeModuloCustom,
                        EmailNomeModuloCustom = config.EmailNomeModuloCustom,
                    });
                }
            }
            catch
            {
                // Any failure gives null instead of a list, so callers must tell null (download
                // failed) apart from an empty list (nothing configured).
                return null;
            }
            // The returned list is a fresh copy made by ToList, wrapped in an already finished
            // task.
            return await Task.FromResult<List<Models.DOCANACONFIG>>(docanaCofigs.ToList());
        }
        /// <summary>
        /// Obbiene le configurazioni dei report
        /// </summary>
        /// <returns></returns>
        public static async Task<List<Models.REPORTCONFIG>> DownloadReportConfig(string UrlServizio, string DittaUtenteMailCRIPTO, string utente_cripto)
        {
            // Report settings are gathered one row per service record, each tagged with the
            // caller's encrypted user.
            List<Models.REPORTCONFIG> reportConfigs = new List<Models.REPORTCONFIG>();
            ZI_Config sk = CyvoTecClient(UrlServizio);
            try
            {
                REPORTCONFIG_UTENTE[] dbReportConfigs = sk.GetReportConfig(DittaUtenteMailCRIPTO);
                foreach (REPORTCONFIG_UTENTE config in dbReportConfigs.ToList())
                {
                    // Copies the report and archive codes and the flags unchanged. utente is the
                    // only value not taken from the service record.
                    reportConfigs.Add(new Models.REPORTCONFIG()
                    {
                        utente = utente_cripto,
                        CodiceReport = config.CodiceReport,
                        CodiceArchivio = config.CodiceArchivio,
                        ConIntestazione = config.ConIntestazione,
                        Personalizzato = config.Personalizzato,
                        Obbligatorio = config.Obbligatorio,
                        NomeFileOutputCustom = config.NomeFileOutputCustom
                    });
                }
            }
            catch
            {
                // As in DownloadDocanaConfig, null here signals a failed download, as opposed to
                // an empty list.
                return null;
            }
            return await Task.FromResult<List<Models.REPORTCONFIG>>(reportConfigs.ToList());
        }
        /// <summary>
        /// Obbiene le configurazioni delle funzioni dell'applicativo
        /// </summary>
        /// <returns></returns>
        public static async Task<List<Models.FUNZIONI_REPORT_CONFIG>> DownloadFunzioniReportConfig(string UrlServizio, string DittaUtenteMailCRIPTO, string utente_cripto)
        {
            // Builds one FUNZIONI_REPORT_CONFIG per function/report pairing sent by the service.
            List<Models.FUNZIONI_REPORT_CONFIG> funzioneConfigs = new List<Models.FUNZIONI_REPORT_CONFIG>();
            ZI_Config sk = CyvoTecClient(UrlServizio);
            try
            {
                FUNZIONIREPORTCONFIG_UTENTE[] dbReportConfigs = sk.GetFunzioniReportConfig(DittaUtenteMailCRIPTO);
                foreach (FUNZIONIREPORTCONFIG_UTENTE config in dbReportConfigs.ToList())
                {
                    // A straight copy: report choice, confirmation and signature requests, email
                    // fields and copy count move over untouched, and utente is added.
                    funzioneConfigs.Add(new Models.FUNZIONI_REPORT_CONFIG()
                    {
                        utente = utente_cripto,
                        CodiceFunzione = config.CodiceFunzione,

                        CodiceReport = config.CodiceReport,
                        CodiceArchivio = config.CodiceArchivio,
                        ConIntestazione = config.ConIntestazione,
                        Personalizzato = config.Personalizzato,

                        RichiestaConferma = config.RichiestaConferma,
                        RichiestaFirma = config.RichiestaFirma,
                        RichiestaFirmaNominativo = config.RichiestaFirmaNominativo,

                        Email = config.Email,
                        EmailDestinatari = config.EmailDestinatari,
                        EmailOggetto = config.EmailOggetto,
                        EmailCorpo = config.EmailCorpo,

                        NumeroCopie = config.NumeroCopie,

                        NomeFileOutputCustom = config.NomeFileOutputCustom,
                    });
                }
            }
            catch
            {
                // Failure again yields null rather than a partial list.
                return null;
            }
            return await Task.FromResult<List<Models.FUNZIONI_REPORT_CONFIG>>(funzioneConfigs.ToList());
        }
        /// <summary>
        /// Obbiene le configurazioni dei documenti
        /// </summary>
        /// <returns></returns>
        public static async Task<List<Models.CONFIGURAZIONISUDOCUMENTIJSON>> DownloadConfigurazioniSuDocumentiJson(string UrlServizio, string DittaUtenteMailCRIPTO, string utente_cripto)
        {
            // Collects the JSON configurations per document type and code.
            List<Models.CONFIGURAZIONISUDOCUMENTIJSON> configurazioniSuDocumentiJson = new List<Models.CONFIGURAZIONISUDOCUMENTIJSON>();
            ZI_Config sk = CyvoTecClient(UrlServizio);
            try
            {
                CONFIGURAZIONISUDOCUMENTIJSON_UTENTE[] dbConfigurazioniSuDocumentiJson = sk.GetConfigurazioniSuDocumentiJson(DittaUtenteMailCRIPTO);
                foreach (CONFIGURAZIONISUDOCUMENTIJSON_UTENTE config in dbConfigurazioniSuDocumentiJson.ToList())
                {
                    // The source field is the lowercase json and the local one is Json, so a
                    // rename on either side must be mirrored here.
                    configurazioniSuDocumentiJson.Add(new Models.CONFIGURAZIONISUDOCUMENTIJSON()
                    {
                        utente = utente_cripto,
                        TipoDocumento = config.TipoDocumento,
                        CodiceDocumento = config.CodiceDocumento,
                        Configurazione = config.Configurazione,
                        Json = config.json,
                    });
                }
            }
            catch
            {
                // Null reports a failed download, as in the other Download methods except
                // DownloadConfigurazioni.
                return null;
            }
            return await Task.FromResult<List<Models.CONFIGURAZIONISUDOCUMENTIJSON>>(configurazioniSuDocumentiJson.ToList());
        }

        /// <summary>
        /// Places text search endpoint; the environment variable TALLEVIO_PLACES_URL overrides it. The
        /// API key is no part of the code: it comes from TALLEVIO_PLACES_KEY when that is set.
        /// </summary>
        public static string UrlGooglePlaces = "https://maps.googleapis.com/maps/api/place/textsearch/json";

        /// <summary>
        /// Returns "lat,lng" of the first place found for the address, the numbers as the service
        /// writes them (with a '.' decimal point). Any status but OK throws.
        /// </summary>
        public static async Task<string> GetLocationGeometry(string address)
        {
            // The environment variable replaces only the base URL; the query is appended either
            // way. The address is escaped so that spaces and symbols survive: "Via Roma 1" becomes
            // query=Via%20Roma%201.
            string url = (Environment.GetEnvironmentVariable("TALLEVIO_PLACES_URL") ?? UrlGooglePlaces) + "?query=" + Uri.EscapeDataString(address);
            string key = Environment.GetEnvironmentVariable("TALLEVIO_PLACES_KEY");
            // The key is added only when the variable holds text. Without it, the request goes out
            // with no key parameter.
            if (!string.IsNullOrEmpty(key))
                url += "&key=" + Uri.EscapeDataString(key);
            // A new HttpClient is created and disposed for each lookup.
            using (HttpClient client = new HttpClient())
            {
                GooglePlacesResponse risposta = Newtonsoft.Json.JsonConvert.DeserializeObject<GooglePlacesResponse>(await client.GetStringAsync(url));
                // Any status other than exactly "OK", such as ZERO_RESULTS, throws with that
                // status as the message. Past this check, the first result is read without further
                // tests.
                if (risposta.status != "OK")
                    throw new Exception("[GetLocationGeometry]:" + risposta.status);
                // Only the first result counts; any others the service returns are ignored.
                location posizione = risposta.results[0].geometry.location;
                return posizione.lat + "," + posizione.lng;
            }
        }

        /// <summary>
        /// Requests an unlock password for a company, agent and function code from the cross
        /// service.
        /// </summary>
        public static async Task<string> GetPasswordAutomatica(string UrlServizio, string ZiCrossPassword, string codice_ditta, string codice_agente, string codice_funzione)
        {
            TalleVio.Droid.ZIWeb.ZI_Cross sk = ZICrossClient(UrlServizio);
            // The device's local time at the moment of the call is sent along with the
            // cross-service password, and the service's string is returned unchanged.
            return sk.GetPwdSblocco(codice_ditta, ZiCrossPassword, DateTime.Now, codice_agente, codice_funzione, true);
        }
    }
}
