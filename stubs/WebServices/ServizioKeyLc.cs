// Stands in for the generated SOAP proxy of the licence and account server (ServizioKeyLc).
// Every licence, device and company answer refuses: no licence is valid, free or found, the device
// is blocked and unknown, no company exists, there is no splash screen.
// The utilities work on the folder that Url names:
//   versioni/<applicativo>.txt              the app version that getVersioneApp returns
//   stampanti.json                          [{"CODICE":"P1","descrizione":"...","init_code":"1B 40","final_code":"0C"}]
//   backup/<applicativo>/<IMEI>/<FileName>  written by SendBakupFile
//   outbox/<time>_<id>.eml                  written by SendEmail (To, Subject, X-Applicativo, X-IMEI, body)
using System;
using System.IO;
using Newtonsoft.Json;

namespace TalleVio.Droid.ServizioKey
{
    public class ServizioKeyLc : SoapClientStandIn
    {
        const string Rifiutata = "Licenza non valida";

        public string getVersioneApp(string applicativo, string unique_id, out string msgErr)
        {
            string file = Dati("versioni", applicativo + ".txt");
            msgErr = File.Exists(file) ? "" : "Applicativo sconosciuto: " + applicativo;
            return msgErr.Length == 0 ? File.ReadAllText(file).Trim() : null;
        }

        public void UpdateImeiForAndroid(string applicativo, string licenza, string unique_id, string VersioneApp)
        {
            Dati();
            throw new Exception(Rifiutata);
        }

        public string[] KeyVersNoCriptoNoteV2(string applicativo, string licenza, string unique_id, string VersioneApp, string NoteAccesso, out string msgErr)
        {
            Dati();
            msgErr = Rifiutata;
            return null;
        }

        public void ExistLicenzePerClienteLibere(string applicativo, string CodiceDitta, out bool ExistLicenzePerClienteLibereResult, out bool ExistLicenzePerClienteLibereResultSpecified)
        {
            Dati();
            ExistLicenzePerClienteLibereResult = false;
            ExistLicenzePerClienteLibereResultSpecified = true;
        }

        public string FindLicenzaPerClienteFromImei(string applicativo, string CodiceDitta, string UniqueId)
        {
            Dati();
            return "";
        }

        public string FindLicenzePerClienteFromCodiceClienteLibera(string applicativo, string CodiceDitta, string CodiceClienteGestionale)
        {
            Dati();
            return "";
        }

        public string FindLicenzePerClienteFromCodiceClienteConImei(string applicativo, string CodiceDitta, string CodiceClienteGestionale, string UniqueId)
        {
            Dati();
            return "";
        }

        public string FindSplashScreenFromLicenza(string applicativo, string CodiceLicenza)
        {
            Dati();
            return "";
        }

        public string KeyBloccataImei(string applicativo, string unique_id, out string msgErr)
        {
            Dati();
            msgErr = "";
            return "BLOCCATA";
        }

        public string getCodiceDittaFromImei(string unique_id, out string msgErr)
        {
            Dati();
            msgErr = "";
            return "";
        }

        public void getExistCodiceDittaFromCodiceDitta(string codice_ditta, out bool getExistCodiceDittaFromCodiceDittaResult, out bool getExistCodiceDittaFromCodiceDittaResultSpecified, out string msgErr)
        {
            Dati();
            getExistCodiceDittaFromCodiceDittaResult = false;
            getExistCodiceDittaFromCodiceDittaResultSpecified = true;
            msgErr = "";
        }

        public STDT_Stampanti[] getStampanti(out string msgErr)
        {
            string file = Dati("stampanti.json");
            msgErr = File.Exists(file) ? "" : "Elenco stampanti non disponibile";
            return msgErr.Length == 0 ? JsonConvert.DeserializeObject<STDT_Stampanti[]>(File.ReadAllText(file)) : null;
        }

        /// <summary>
        /// The date comes from this machine's clock, written as dd/MM/yyyy. A generated SOAP proxy
        /// returns whatever the server answers, so a device clock that differs from the server's
        /// goes unnoticed here.
        /// </summary>
        public string getSystemDate()
        {
            Dati();
            return DateTime.Now.ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// This also uses the local DateTime.Now. The Specified flag is always set to true, as a
        /// proxy sets it when the server's answer contains the value.
        /// </summary>
        public void getSystemDataOra(out DateTime getSystemDataOraResult, out bool getSystemDataOraResultSpecified)
        {
            Dati();
            getSystemDataOraResult = DateTime.Now;
            getSystemDataOraResultSpecified = true;
        }

        public ResultOperation SendBakupFile(RemoteFileInfo request)
        {
            string file = Dati("backup", request.Applicativo, request.IMEI, request.FileName);
            if (string.IsNullOrEmpty(request.FileName) || request.FileBytes == null)
                return new ResultOperation() { errore = true, messaggio = "File di backup mancante" };
            if (!request.LengthSpecified || request.Length != request.FileBytes.Length)
                return new ResultOperation() { errore = true, messaggio = "Lunghezza del file di backup errata" };
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllBytes(file, request.FileBytes);
            return new ResultOperation() { errore = false, messaggio = "" };
        }

        public ResultOperation SendEmail(SendEmailRequest request)
        {
            string file = Dati("outbox", DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + "_" + Guid.NewGuid().ToString("N") + ".eml");
            if (string.IsNullOrWhiteSpace(request.Destinatario) || !request.Destinatario.Contains("@"))
                return new ResultOperation() { errore = true, messaggio = "Destinatario non valido: " + request.Destinatario };
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "To: " + request.Destinatario + "\r\nSubject: " + request.Oggetto + "\r\nX-Applicativo: " + request.Applicativo
                                    + "\r\nX-IMEI: " + request.IMEI + "\r\n\r\n" + request.Corpo);
            return new ResultOperation() { errore = false, messaggio = "" };
        }
    }
}
