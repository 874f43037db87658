// Stands in for the generated SOAP proxy of the data service (zservice). The folder that Url names holds:
//   ditte/<CodiceDitta>/QuerySchede.xml
//   ditte/<CodiceDitta>/<Utente>/ConfAnagrafe.xml, ConfVisite.xml, ConfigurazioneSchede.xml
//   demo/ditte.xml (the demo company list); demo/<CodiceDitta>/dati.zip, immagini.zip
//   geoloc/<CodiceDitta>.json   {"<address>":"<lat>;<lng>"}, written by SetGeolocStore ("" for an address not stored)
//   monitor/<CodiceDitta>/<Utente>/<time>_<Imei>.xml   written by Put_Monitor, which returns the time
//   stampe/<STAMPE_MASTER>.xml; stampe/files/<FileName> (its version is its last write time)
//   stampe_pers/<CodiceDitta>/<STAMPE_PERS>/<FileName> (the list is made from these folders)
// Missing data comes back as errore text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace TalleVio.Droid.ZIService
{
    public class zservice : SoapClientStandIn
    {
        public DataOutput_String Get_XML_ConfAnagrafeNew(UtenteRequest input)
        {
            return Testo(Dati("ditte", input.CodiceDitta, input.Utente, "ConfAnagrafe.xml"));
        }

        public DataOutput_String Get_XML_ConfVisite(UtenteRequest input)
        {
            return Testo(Dati("ditte", input.CodiceDitta, input.Utente, "ConfVisite.xml"));
        }

        public DataOutput_String Get_XML_ConfigurazioneSchede(UtenteRequest input)
        {
            return Testo(Dati("ditte", input.CodiceDitta, input.Utente, "ConfigurazioneSchede.xml"));
        }

        public DataOutput_String Get_XML_QuerySchede(DittaRequest input)
        {
            return Testo(Dati("ditte", input.CodiceDitta, "QuerySchede.xml"));
        }

        public DataOutput_String GetDitteDemo()
        {
            return Testo(Dati("demo", "ditte.xml"));
        }

        public RemoteFileInfo DownloadDatiDitteDemo(DittaRequest input)
        {
            return Bytes(Dati("demo", input.CodiceDitta, "dati.zip"));
        }

        public RemoteFileInfo DownloadImmaginiDitteDemo(DittaRequest input)
        {
            return Bytes(Dati("demo", input.CodiceDitta, "immagini.zip"));
        }

        public DataOutput_String GetGeolocStore(UtenteStringRequest input)
        {
            string coordinate;
            Punti(Dati("geoloc", input.CodiceDitta + ".json")).TryGetValue(input.InputString ?? "", out coordinate);
            return new DataOutput_String() { errore = "", returnValue = coordinate ?? "" };
        }

        public DataOutput_String SetGeolocStore(PutGeoLocStore input)
        {
            string file = Dati("geoloc", input.CodiceDitta + ".json");
            if (string.IsNullOrWhiteSpace(input.Indirizzo) || string.IsNullOrWhiteSpace(input.Latitudine) || string.IsNullOrWhiteSpace(input.Longitudine))
                return new DataOutput_String() { errore = "Indirizzo o coordinate mancanti", returnValue = "" };
            Dictionary<string, string> punti = Punti(file);
            punti[input.Indirizzo] = input.Latitudine + ";" + input.Longitudine;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, JsonConvert.SerializeObject(punti, Formatting.Indented));
            return new DataOutput_String() { errore = "", returnValue = punti[input.Indirizzo] };
        }

        public DataOutput_DateTime Put_Monitor(PutMonitorRequest input)
        {
            DateTime ora = DateTime.Now;
            string file = Dati("monitor", input.CodiceDitta, input.Utente, ora.ToString("yyyyMMdd_HHmmssfff") + "_" + input.Imei + ".xml");
            try
            {
                XDocument.Parse(input.XMLContent ?? "");
            }
            catch (Exception e)
            {
                return new DataOutput_DateTime() { errore = "XML non valido: " + e.Message };
            }
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, input.XMLContent);
            return new DataOutput_DateTime() { errore = "", returnValue = ora };
        }

        public DataOutput_String Get_XML_StampeMaster(DataInput_Get_XML_StampeMaster input)
        {
            return Testo(Dati("stampe", input.TipoStampe + ".xml"));
        }

        public RemoteFileInfo StampeDownloadFile(DownloadRequest input)
        {
            return Bytes(Dati("stampe", "files", input.FileName));
        }

        public DataOutput_String GetStampeVersionFile(DownloadRequest input)
        {
            string file = Dati("stampe", "files", input.FileName);
            if (!File.Exists(file))
                return new DataOutput_String() { errore = "Dati non trovati: " + input.FileName, returnValue = "" };
            return new DataOutput_String() { errore = "", returnValue = File.GetLastWriteTime(file).ToString("yyyyMMddHHmmss") };
        }

        public DataOutput_String GetListModuliReportPersonalizzati(DittaRequest input)
        {
            string cartella = Dati("stampe_pers", input.CodiceDitta);
            if (!Directory.Exists(cartella))
                return new DataOutput_String() { errore = "Nessuna stampa personalizzata per la ditta " + input.CodiceDitta, returnValue = "" };
            XElement elenco = new XElement("STAMPE_PERSONALIZZATE",
                Enum.GetNames(typeof(STAMPE_PERS)).Where(t => Directory.Exists(Path.Combine(cartella, t)))
                    .SelectMany(t => Directory.GetFiles(Path.Combine(cartella, t)).OrderBy(f => f).Select(f => new XElement("STAMPA",
                        new XAttribute("Tipo", t), new XAttribute("FileName", Path.GetFileName(f)),
                        new XAttribute("Versione", File.GetLastWriteTime(f).ToString("yyyyMMddHHmmss"))))));
            return new DataOutput_String() { errore = "", returnValue = elenco.ToString() };
        }

        public RemoteFileInfo StampeDownloadFilePersonalizzato(DownloadRequestPersonalizzato input)
        {
            return Bytes(Dati("stampe_pers", input.CodiceDitta, input.Tipo.ToString(), input.FileName));
        }

        static DataOutput_String Testo(string file)
        {
            if (!File.Exists(file))
                return new DataOutput_String() { errore = "Dati non trovati: " + Path.GetFileName(file), returnValue = "" };
            return new DataOutput_String() { errore = "", returnValue = File.ReadAllText(file) };
        }

        static RemoteFileInfo Bytes(string file)
        {
            if (!File.Exists(file))
                return new RemoteFileInfo() { errore = "File non trovato: " + Path.GetFileName(file) };
            return new RemoteFileInfo() { errore = "", FileBytes = File.ReadAllBytes(file) };
        }

        static Dictionary<string, string> Punti(string file)
        {
            return File.Exists(file) ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
        }
    }
}
