// Stands in for the generated SOAP proxy of the configuration service (ZI_Config).
// The folder that Url names holds one subfolder per key, named after the encrypted key exactly as
// it is sent (it is never decrypted; characters a file name can't hold become '_'), with JSON
// arrays of the row types: configurazioni.json (CONFIGURAZIONI_DITTA_UTENTE), docanaconfig.json
// (DOCANACONFIG_UTENTE), reportconfig.json (REPORTCONFIG_UTENTE), funzionireportconfig.json
// (FUNZIONIREPORTCONFIG_UTENTE), configurazionisudocumentijson.json (CONFIGURAZIONISUDOCUMENTIJSON_UTENTE).
// A missing file gives no rows; an unknown key fails as the SOAP fault of the server would.
using System;
using System.IO;
using Newtonsoft.Json;

namespace TalleVio.Droid.CyvoTec
{
    public class ZI_Config : SoapClientStandIn
    {
        public CONFIGURAZIONI_DITTA_UTENTE[] GetConfigurazioni(string DittaUtenteMailCRIPTO)
        {
            return Righe<CONFIGURAZIONI_DITTA_UTENTE>(DittaUtenteMailCRIPTO, "configurazioni.json");
        }

        public DOCANACONFIG_UTENTE[] GetDocnaConfig(string DittaUtenteMailCRIPTO)
        {
            return Righe<DOCANACONFIG_UTENTE>(DittaUtenteMailCRIPTO, "docanaconfig.json");
        }

        public REPORTCONFIG_UTENTE[] GetReportConfig(string DittaUtenteMailCRIPTO)
        {
            return Righe<REPORTCONFIG_UTENTE>(DittaUtenteMailCRIPTO, "reportconfig.json");
        }

        public FUNZIONIREPORTCONFIG_UTENTE[] GetFunzioniReportConfig(string DittaUtenteMailCRIPTO)
        {
            return Righe<FUNZIONIREPORTCONFIG_UTENTE>(DittaUtenteMailCRIPTO, "funzionireportconfig.json");
        }

        public CONFIGURAZIONISUDOCUMENTIJSON_UTENTE[] GetConfigurazioniSuDocumentiJson(string DittaUtenteMailCRIPTO)
        {
            return Righe<CONFIGURAZIONISUDOCUMENTIJSON_UTENTE>(DittaUtenteMailCRIPTO, "configurazionisudocumentijson.json");
        }

        T[] Righe<T>(string chiave, string nomeFile)
        {
            string cartella = Dati(chiave);
            if (!Directory.Exists(cartella))
                throw new Exception("Server was unable to process request. ---> Chiave non riconosciuta");
            string file = Path.Combine(cartella, nomeFile);
            return File.Exists(file) ? JsonConvert.DeserializeObject<T[]>(File.ReadAllText(file)) : new T[0];
        }
    }
}
