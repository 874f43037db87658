/*
 * Runs a sample round trip through the cloud invoicing client on a temporary copy of an account
 * file. It imports rates, customers, articles, payment terms, payment types and causal groups, and
 * prints each as JSON. Rates and customers are kept, because the article import and the due date
 * import take them. It then reads a DOCUMENTOEXPORT from XML and exports it. Finally it prints the
 * answer, the matching entry reread from the account copy, and the due dates.
 */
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
            // Italian culture on this and new threads, so culture-bound parsing and printing use a
            // decimal comma.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("it-IT");
            string dispositivo = args.Length > 0 ? args[0] : "T1";
            string conto = Path.Combine(Path.GetTempPath(), "PelmeRen.Example.conto.json");
            // Overwrite is true, so a rerun replaces the previous copy instead of failing.
            File.Copy(args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "conto.json"), conto, true);
            ClientApiRequest client = new ClientApiRequest(conto);
            Console.WriteLine("Account (copy): " + conto + ", device: " + dispositivo);

            // Loaded before MAGART because that import receives this list.
            List<ALIQUOTE> aliquote = await ALIQUOTE.AliquoteFromFattureInClound(client);
            List<ANAGRAFE> anagrafe = await ANAGRAFE.AnagrafeFromFattureInClound(client, dispositivo);
            Stampa("ANAGRAFE", anagrafe);
            Stampa("MAGART", await MAGART.MagartFromFattureInClound(client, dispositivo, aliquote));
            Stampa("ALIQUOTE", aliquote);
            Stampa("PAGAMENT", await PAGAMENT.PagamentFromFattureInClound(client));
            Stampa("TIPI_PAGAMENTO", await TIPI_PAGAMENTO.Tipi_pagamentoFromFattureInClound(client));
            Stampa("CAUCLIGRU", await CAUCLIGRU.CaucligruFromFattureInClound(client));

            DOCUMENTOEXPORT documento;
            using (FileStream xml = File.OpenRead(args.Length > 2 ? args[2] : Path.Combine(AppContext.BaseDirectory, "documento.xml")))
            {
                documento = (DOCUMENTOEXPORT)new DataContractSerializer(typeof(DOCUMENTOEXPORT)).ReadObject(xml);
            }
            // The sample is dated today and written for the device's first customer, as the device
            // does, so the due date import finds it this year among the device's customers.
            if (args.Length < 3)
            {
                documento.TESTATA.DataDocumento = DateTime.Today;
                // Takes the first customer, so an empty customer list throws here before any
                // export.
                documento.INTESTAZIONE.uid_fatture_cloud = anagrafe[0].uid_fatture_cloud;
                documento.INTESTAZIONE.Descrizione = anagrafe[0].Descrizione;
            }
            // Printed before the export so it can be compared with the stored document.
            Console.WriteLine("DOCIVA taxable sum: " + documento.IMPONIBILI.Sum(i => i.Imponibile));
            OutputDocNuovo risposta = await DOCUMENTOEXPORT.DocumentoToFattureInClound(client, documento);
            Stampa("Export answer", new[] { risposta });
            // Rereads the account copy and keeps entries whose "id" string equals the returned
            // new_id.
            Stampa("Stored document", JObject.Parse(File.ReadAllText(conto))["documenti"].Where(d => (string)d["id"] == risposta.new_id));
            Stampa("SCADENZE (after the export)", await SCADENZE.ScadenzeFromFattureInClound(client, anagrafe));
        }

        /// <summary>
        /// Prints the title, then one indented JSON line per item; an empty sequence prints only
        /// the title.
        /// </summary>
        private static void Stampa(string titolo, IEnumerable<object> righe)
        {
            Console.WriteLine(titolo + ":");
            foreach (object riga in righe)
            {
                // Null properties are dropped to keep each line short.
                Console.WriteLine("  " + JsonConvert.SerializeObject(riga, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }));
            }
        }
    }
}
