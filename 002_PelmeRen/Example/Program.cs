using ClientLibraryFattureInCloud;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;

namespace PelmeRen.Example
{
    /// <summary>
    /// Arguments: device code [account JSON] [DOCUMENTOEXPORT XML]; without them the samples beside
    /// the program are used. The account is copied first, so the given file stays as it is.
    /// </summary>
    internal static class Program
    {
        private static async Task Main(string[] args)
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("it-IT");
            string dispositivo = args.Length > 0 ? args[0] : "T1";
            string conto = Path.Combine(Path.GetTempPath(), "PelmeRen.Example.conto.json");
            File.Copy(args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "conto.json"), conto, true);
            ClientApiRequest client = new ClientApiRequest(conto);
            Console.WriteLine("Account (copy): " + conto + ", device: " + dispositivo);

            List<ALIQUOTE> aliquote = await ALIQUOTE.AliquoteFromFattureInClound(client);
            List<ANAGRAFE> anagrafe = await ANAGRAFE.AnagrafeFromFattureInClound(client, dispositivo);
            Stampa("P1 ANAGRAFE", anagrafe);
            Stampa("P2 MAGART", await MAGART.MagartFromFattureInClound(client, dispositivo, aliquote));
            Stampa("P3 ALIQUOTE", aliquote);
            Stampa("P4 PAGAMENT", await PAGAMENT.PagamentFromFattureInClound(client));
            Stampa("P6 TIPI_PAGAMENTO", await TIPI_PAGAMENTO.Tipi_pagamentoFromFattureInClound(client));
            Stampa("P6 CAUCLIGRU", await CAUCLIGRU.CaucligruFromFattureInClound(client));

            DOCUMENTOEXPORT documento;
            using (FileStream xml = File.OpenRead(args.Length > 2 ? args[2] : Path.Combine(AppContext.BaseDirectory, "documento.xml")))
            {
                documento = (DOCUMENTOEXPORT)new DataContractSerializer(typeof(DOCUMENTOEXPORT)).ReadObject(xml);
            }
            // The sample is dated today and written for the device's first customer, as the device
            // does, so P5 finds it this year among the device's customers.
            if (args.Length < 3)
            {
                documento.TESTATA.DataDocumento = DateTime.Today;
                documento.INTESTAZIONE.uid_fatture_cloud = anagrafe[0].uid_fatture_cloud;
                documento.INTESTAZIONE.Descrizione = anagrafe[0].Descrizione;
            }
            Console.WriteLine("L1 DOCIVA taxable sum: " + documento.IMPONIBILI.Sum(i => i.Imponibile));
            OutputDocNuovo risposta = await DOCUMENTOEXPORT.DocumentoToFattureInClound(client, documento);
            Stampa("P7 answer", new[] { risposta });
            Stampa("P7 stored document", JObject.Parse(File.ReadAllText(conto))["documenti"].Where(d => (string)d["id"] == risposta.new_id));
            Stampa("P5 SCADENZE (after the export)", await SCADENZE.ScadenzeFromFattureInClound(client, anagrafe));
        }

        private static void Stampa(string titolo, IEnumerable<object> righe)
        {
            Console.WriteLine(titolo + ":");
            foreach (object riga in righe)
            {
                Console.WriteLine("  " + JsonConvert.SerializeObject(riga, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));
            }
        }
    }
}
