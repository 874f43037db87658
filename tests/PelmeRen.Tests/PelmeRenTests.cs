/*
 * Tests how the cloud invoicing client library turns an account's JSON into the app's tables, and
 * how it writes a DOCUMENTOEXPORT back into that account. Each test writes a JSON account to a
 * temporary file with Conto. It then hands the ClientApiRequest built on that path to one import
 * method (clients, products, VAT rates, payments, due dates, fixed tables) or to the export, and
 * compares the result flattened into a string. Esporta adds a round trip: export into an empty
 * account, then read back its one stored document. Scadenze imports due dates against a one-client
 * register. Amounts are parsed and printed under it-IT, which Cultura sets before any test runs.
 */
using ClientLibraryFattureInCloud;
using LibraryInterfaceFatturaXML;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Xunit;

namespace PelmeRen.Tests
{
    /// <summary>
    /// The module initializer runs once as the assembly loads, before any test.
    /// DefaultThreadCurrentCulture covers threads with no culture of their own, and CurrentCulture
    /// covers the loading thread.
    /// </summary>
    internal static class Cultura
    {
        // The code parses amounts as its Italian devices and servers do ("22,5").
        [ModuleInitializer]
        internal static void ItIT() => CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("it-IT");
    }

    public class PelmeRenTests
    {
        /// <summary>
        /// Taken from today's date so the generated invoices and due dates fall in the current
        /// year, which ScadenzeSoloConProssimaDataECliente needs to tell them from last year's.
        /// </summary>
        private static readonly int Anno = DateTime.Today.Year;

        /// <summary>
        /// Three clients: 1 and 3 carry the note line [DISPOSITIVO]T1 in extra and 2 has none.
        /// Client 3 also holds [Descrizione] on a second note line, and only client 1 has a town.
        /// </summary>
        private const string Clienti = "{clienti:[{id:'1',nome:'Uno',indirizzo_citta:'Milano',extra:'[DISPOSITIVO]T1'},{id:'2',nome:'Due',extra:''},"
            + "{id:'3',nome:'Tre',extra:'[DISPOSITIVO]T1\\n[Descrizione]Tre srl'}]}";

        // Each test works on an account file of its own (single quotes are read as JSON strings).
        private static ClientApiRequest Conto(string json) => Conto(json, out _);

        /// <summary>
        /// Writes the JSON to a new temporary file and builds the client on that path. The path
        /// comes back so a test can read what an export wrote into the same file.
        /// </summary>
        private static ClientApiRequest Conto(string json, out string path)
        {
            path = Path.GetTempFileName();
            File.WriteAllText(path, json);
            return new ClientApiRequest(path);
        }

        /// <summary>
        /// One row of 2 × 10 with chained discounts 10+5 and VAT code 0, plus two DOCIVA rows.
        /// Their taxable amounts and taxes add up to 17.1 + 3.76 + 5 + 0.5 = 26.36, the total the
        /// payment tests expect.
        /// </summary>
        private static DOCUMENTOEXPORT Documento(string tipo, string agente = "AG", decimal acconto = 0) => new DOCUMENTOEXPORT
        {
            Acconto = acconto,
            TESTATA = new DOCTES { TipoDocumento = tipo, NumeroDocumento = 42, CodiceAgente = agente, DataDocumento = new DateTime(2026, 3, 10) },
            INTESTAZIONE = new DOCTES_Intestazione { uid_fatture_cloud = "1", Descrizione = "Uno" },
            RIGHE = new List<RIGA> { new RIGA { NumeroRiga = 1, CodiceArticolo = "A1", Quantita = 2, PrezzoUnitario = 10, Sconti = "10+5", Lotto = "", CodiceIVA = "0" } },
            IMPONIBILI = new List<DOCIVA> { new DOCIVA { Imponibile = 17.1m, Imposta = 3.76m }, new DOCIVA { Imponibile = 5, Imposta = 0.5m } }
        };

        // Exports the document into an empty account and gives back what the account stored.
        private static async Task<JToken> Esporta(DOCUMENTOEXPORT documento)
        {
            // Single() fails the test unless the export stored exactly one document under
            // documenti.
            await DOCUMENTOEXPORT.DocumentoToFattureInClound(Conto("{}", out string path), documento);
            return JObject.Parse(File.ReadAllText(path))["documenti"].Single();
        }

        /// <summary>
        /// The account holds one 22% rate under code 0. The register maps client id 1 to code
        /// 00000200, which the due dates carry as CodiceCliente.
        /// </summary>
        private static async Task<List<SCADENZE>> Scadenze(string documenti) =>
            await SCADENZE.ScadenzeFromFattureInClound(Conto("{iva:[{cod_iva:'0',valore_iva:'22.00'}],documenti:[" + documenti + "]}"),
                new List<ANAGRAFE> { new ANAGRAFE { uid_fatture_cloud = "1", CODICE = "00000200" } });

        /// <summary>
        /// One article of 2 × 50 less 10% gives 90 net, and 90 × 1.22 = 109.8, the ImportoFattura
        /// the tests expect. The id also forms the number id/AG, and cliente is pasted unquoted so
        /// a test can pass null.
        /// </summary>
        private static string Fattura(string id, string cliente, string pagamenti, int anno) =>
            $"{{id:'{id}',tipo:'fatture',data:'05/01/{anno}',numero:'{id}/AG',id_cliente:{cliente},lista_articoli:[{{quantita:2,prezzo_netto:50,sconto:10,cod_iva:0}}],lista_pagamenti:[{pagamenti}]}}";

        [Fact]
        public async Task ImportaClientiDelDispositivo()
        {
            // Device T1 keeps clients 1 and 3, numbered 00000200 and 00000300 in order. Client 3's
            // [Descrizione] note replaces its name, and its missing town leaves Localita empty.
            List<ANAGRAFE> anagrafe = await ANAGRAFE.AnagrafeFromFattureInClound(Conto(Clienti), "T1");
            Assert.Equal(new[] { "1 00000200 Uno Milano", "3 00000300 Tre srl " }, anagrafe.Select(a => $"{a.uid_fatture_cloud} {a.CODICE} {a.Descrizione} {a.Localita}"));
        }

        [Fact]
        public async Task ImportaProdotti()
        {
            // Prices arrive as '.' strings: 12.50 becomes Listino1, the cost 7.80 becomes
            // Listino9, and the note [Listino2]11,9 sets Listino2. The rate 10 is matched to VAT
            // code 1, and Descrizione comes from desc here, where nome is empty.
            ClientApiRequest client = Conto("{iva:[{cod_iva:'0',valore_iva:'22.00'},{cod_iva:'1',valore_iva:'10.00'}],prodotti:[{id:'5',cod:'A1',nome:'',desc:'Caffe',"
                + "prezzo_netto:'12.50',costo:'7.80',valore_iva:'10',um:'KG',categoria:'BAR',note:'[Listino2]11,9\\n[UnitaMisura2]CT'}]}");
            MAGART m = (await MAGART.MagartFromFattureInClound(client, "T1", await ALIQUOTE.AliquoteFromFattureInClound(client))).Single();
            Assert.Equal("5 A1 Caffe 12,5 11,9 7,8 1 KG CT BAR", $"{m.uid_fatture_cloud} {m.CODICE} {m.Descrizione} {m.Listino1} {m.Listino2} {m.Listino9} {m.CodiceIVA} {m.UnitaMisura} {m.UnitaMisura2} {m.GruppoMagazzino}");
        }

        [Fact]
        public async Task ImportaAliquote()
        {
            // '22.00' and '4.5' come back as 22 and 4,5 printed under it-IT; descrizione passes
            // through unchanged.
            List<ALIQUOTE> aliquote = await ALIQUOTE.AliquoteFromFattureInClound(Conto("{iva:[{cod_iva:'0',descrizione_iva:'Iva 22',valore_iva:'22.00'},{cod_iva:'7',descrizione_iva:'Iva 4,5',valore_iva:'4.5'}]}"));
            Assert.Equal(new[] { "0 Iva 22 22", "7 Iva 4,5 4,5" }, aliquote.Select(a => $"{a.codice} {a.descrizione} {a.aliquota}"));
        }

        // The service writes amounts with "." whatever the device's culture.
        [Fact]
        public async Task ImportiDelServizioConCulturaAPunto()
        {
            // Under en-GB the expected values match the it-IT tests: 22.00 gives 22, 12.50 gives
            // 12.5, and the invoice total is still 2 × 50 × 0.9 × 1.22 = 109.8.
            CultureInfo.CurrentCulture = new CultureInfo("en-GB");
            ClientApiRequest client = Conto("{iva:[{cod_iva:'0',valore_iva:'22.00'}],prodotti:[{id:'5',nome:'A',prezzo_netto:'12.50',costo:'7.80',valore_iva:'22',note:''}]}");
            List<ALIQUOTE> aliquote = await ALIQUOTE.AliquoteFromFattureInClound(client);
            MAGART m = (await MAGART.MagartFromFattureInClound(client, "T1", aliquote)).Single();
            SCADENZE s = (await Scadenze(Fattura("7", "'1'", $"{{metodo:'not',data_scadenza:'31/01/{Anno}',importo:40.5}}", Anno))).Single();
            Assert.Equal((22.0, 12.5, 7.8, "0", 40.5, 109.8), (aliquote.Single().aliquota, m.Listino1, m.Listino9, m.CodiceIVA, s.ImportoScadenza, s.ImportoFattura));
        }

        [Fact]
        public async Task ImportaPagamentiContantiPerPrimi()
        {
            // A fixed cash method with code 0 comes first. Each service method follows, with
            // nome_metodo as its code and desc1 as its description.
            List<PAGAMENT> pagamenti = await PAGAMENT.PagamentFromFattureInClound(Conto("{pagamenti:[{nome_metodo:'BB30',desc1:'Bonifico 30 gg'}]}"));
            Assert.Equal(new[] { "0 Contanti", "BB30 Bonifico 30 gg" }, pagamenti.Select(p => p.CODICE + " " + p.Descrizione));
        }

        [Fact]
        public async Task ImportaScadenzeAperte()
        {
            // The two unpaid ('not') instalments of 40.5 and 50 add up to ImportoScadenza 90.5,
            // dated by the earlier one, 31/01. The 19.3 paid by CASSA is left out, ImportoFattura
            // stays the full 109.8, and an invoice gets code FT.
            SCADENZE s = (await Scadenze(Fattura("7", "'1'", $"{{metodo:'not',data_scadenza:'28/02/{Anno}',importo:40.5}},{{metodo:'not',data_scadenza:'31/01/{Anno}',importo:50}},"
                + $"{{metodo:'CASSA',data_scadenza:'05/01/{Anno}',importo:19.3}}", Anno))).Single();
            Assert.Equal($"7 7/AG 00000200 05/01/{Anno} 31/01/{Anno} 90,5 109,8 FT", $"{s.ID} {s.NumeroDocumento} {s.CodiceCliente} {s.DataDocumento:dd/MM/yyyy} {s.DataScadenza:dd/MM/yyyy} {s.ImportoScadenza} {s.ImportoFattura} {s.CodiceDocumento}");
        }

        [Fact]
        public async Task TabelleFisse()
        {
            // Even an empty account yields one fixed row in each table: cash type C, and a causale
            // that allows sale only.
            ClientApiRequest client = Conto("{}");
            Assert.Equal("C Contante", (await TIPI_PAGAMENTO.Tipi_pagamentoFromFattureInClound(client)).Select(t => t.TipoPagamento + " " + t.Descrizione).Single());
            CAUCLIGRU c = (await CAUCLIGRU.CaucligruFromFattureInClound(client)).Single();
            Assert.True(c.VenditaAbilitata && !c.ResoAbilitata && !c.SostituitoAbilitata && !c.OmaggioConRivalsaAbilitata && !c.OmaggioSenzaRivalsaAbilitata);
        }

        [Fact]
        public async Task EsportaDocumentoArrivatoInXml()
        {
            // The document goes through DataContractSerializer first, so the export runs on a copy
            // as it arrives in XML rather than on the object built in code.
            DataContractSerializer xml = new DataContractSerializer(typeof(DOCUMENTOEXPORT));
            MemoryStream stream = new MemoryStream();
            xml.WriteObject(stream, Documento("F"));
            stream.Position = 0;
            JToken doc = await Esporta((DOCUMENTOEXPORT)xml.ReadObject(stream));
            JToken riga = doc["lista_articoli"].Single();
            // An invoice number joins NumeroDocumento and the agent code with '/'. The date is
            // written dd/MM/yyyy, and id_cliente is taken from uid_fatture_cloud.
            Assert.Equal("fatture 42/AG 10/03/2026 1 Uno", $"{doc["tipo"]} {doc["numero"]} {doc["data"]} {doc["id_cliente"]} {doc["nome"]}");
            // For an invoice the row keeps its price of 10 and carries the chained discount 14.5
            // separately; ordine is the row number and nome stays empty.
            Assert.Equal("A1 2 14,5 10 0 1 True ", $"{riga["codice"]} {(double)riga["quantita"]} {(double)riga["sconto"]} {(double)riga["prezzo_netto"]} {(double)riga["cod_iva"]} {riga["ordine"]} {riga["magazzino"]} {riga["nome"]}");
        }

        [Fact]
        public async Task ClientiTuttiSeNessunoPerIlDispositivo()
        {
            // No client is tagged for T9, so all three come back, numbered from 00000200 in steps
            // of 100.
            List<ANAGRAFE> anagrafe = await ANAGRAFE.AnagrafeFromFattureInClound(Conto(Clienti), "T9");
            Assert.Equal(new[] { "1 00000200", "2 00000300", "3 00000400" }, anagrafe.Select(a => a.uid_fatture_cloud + " " + a.CODICE));
        }

        [Fact]
        public async Task NoteTraParentesiVinconoRigheMalformateSaltate()
        {
            // [Cap] overrides indirizzo_cap, while the empty [Zona] leaves Zona at the
            // indirizzo_extra value. The lines '[]x', 'libero' and the unknown [Inesistente] are
            // skipped, and the non-numeric [Sequenza]abc leaves 0. [TipoOmaggio] and [Descrizione]
            // apply.
            ANAGRAFE a = (await ANAGRAFE.AnagrafeFromFattureInClound(Conto("{clienti:[{id:'1',nome:'Uno',indirizzo_cap:'20121',indirizzo_extra:'SUD',"
                + "extra:'[Cap]20100\\n[Zona]\\n[]x\\nlibero\\n[Sequenza]abc\\n[Inesistente]v\\n[TipoOmaggio]3\\n[Descrizione]Nota'}]}"), "T1")).Single();
            Assert.Equal("Nota 20100 SUD 0 3", $"{a.Descrizione} {a.Cap} {a.Zona} {a.Sequenza} {a.TipoOmaggio}");
        }

        [Theory]
        [InlineData("22", "0")]
        [InlineData("5", null)]
        public async Task CodiceIvaDallAliquota(string valore, string codice)
        {
            // A product rate of 22 finds code 0 in the account's table; 5 matches no rate, so
            // CodiceIVA stays null.
            ClientApiRequest client = Conto("{iva:[{cod_iva:'0',valore_iva:'22.00'}],prodotti:[{id:'5',nome:'A',prezzo_netto:'1',costo:'0',valore_iva:'" + valore + "',note:''}]}");
            Assert.Equal(codice, (await MAGART.MagartFromFattureInClound(client, "T1", await ALIQUOTE.AliquoteFromFattureInClound(client))).Single().CodiceIVA);
        }

        [Fact]
        public async Task ScadenzeSoloConProssimaDataECliente()
        {
            // Only invoice 1 survives: 2 has nothing but a CASSA payment, 3 has no client, and 4
            // is dated and due in the previous year.
            List<SCADENZE> scadenze = await Scadenze(string.Join(",",
                Fattura("1", "'1'", $"{{metodo:'not',data_scadenza:'31/01/{Anno}',importo:90}}", Anno),
                Fattura("2", "'1'", $"{{metodo:'CASSA',data_scadenza:'31/01/{Anno}',importo:90}}", Anno),
                Fattura("3", "null", $"{{metodo:'not',data_scadenza:'31/01/{Anno}',importo:90}}", Anno),
                Fattura("4", "'1'", $"{{metodo:'not',data_scadenza:'31/01/{Anno - 1}',importo:90}}", Anno - 1)));
            Assert.Equal(new[] { 1.0 }, scadenze.Select(s => s.ID));
        }

        [Theory]
        [InlineData("3", "300042")]
        [InlineData("AG", "42")]
        public async Task NumeroRicevutaDaCodiceAgente(string agente, string numero)
        {
            // For a receipt (type B), the numeric agent code 3 gives number 300042. The
            // non-numeric AG leaves the bare 42, without the '/AG' an invoice gets.
            Assert.Equal(numero, (string)(await Esporta(Documento("B", agente)))["numero"]);
        }

        [Theory]
        [InlineData(0, "not 26,36 10/03/2026 ")]
        [InlineData(20, "not 6,36 10/03/2026 |CASSA 20 10/03/2026 10/03/2026")]
        public async Task PagamentiFatturaDaImponibiliDocivaConESenzaAcconto(int acconto, string pagamenti)
        {
            // The DOCIVA rows total 26.36. With no deposit this becomes one unpaid 'not' payment
            // due on the document date, with no settle date. A deposit of 20 leaves 6.36 unpaid
            // plus a CASSA payment of 20, due and settled that same day.
            JToken doc = await Esporta(Documento("F", acconto: acconto));
            Assert.Equal(pagamenti, string.Join("|", doc["lista_pagamenti"].Select(p => $"{p["metodo"]} {(double)p["importo"]} {p["data_scadenza"]} {p["data_saldo"]}")));
        }

        [Theory]
        [InlineData("F", requestTipoDocumento.fatture, 10)]
        [InlineData("O", requestTipoDocumento.ordinecliente, 8.55)]
        [InlineData("B", requestTipoDocumento.ricevutafiscale, 8.55)]
        [InlineData("C", requestTipoDocumento.preventivo, 8.55)]
        [InlineData("G", requestTipoDocumento.notedicredito, 8.55)]
        [InlineData("P", requestTipoDocumento.proforma, 8.55)]
        [InlineData("Q", requestTipoDocumento.fatture, 8.55)]
        public async Task TipoDocumentoEPrezzoDiRiga(string tipo, requestTipoDocumento richiesta, double prezzo)
        {
            // Each type letter maps to a request type, and the unknown Q falls back to fatture.
            // Only F keeps the list price 10; every other case, Q included, writes the discounted
            // 10 × 0.9 × 0.95 = 8.55.
            JToken doc = await Esporta(Documento(tipo));
            Assert.Equal(richiesta.ToString() + " " + prezzo, $"{doc["tipo"]} {(double)doc["lista_articoli"][0]["prezzo_netto"]}");
        }

        [Theory]
        [InlineData("10+5", 14.5)]
        [InlineData("12,5", 12.5)]
        [InlineData("", 0)]
        public void ScontiInCatena(string sconti, double percentuale)
        {
            // '10+5' chains as 1 − 0.90 × 0.95 = 0.145, so 14.5. A single '12,5' is read as an
            // it-IT decimal, and an empty string gives 0.
            Assert.Equal(percentuale, ZItoCloud.CalcolaSconti(sconti, true));
        }

        [Theory]
        [InlineData(19.99, 14.5, 17.09)]
        [InlineData(0.25, 50, 0.13)]
        public void PrezzoScontatoArrotondatoAlCentesimo(double prezzo, double sconto, double atteso)
        {
            // 19.99 × 0.855 = 17.09145 rounds to 17.09. 0.25 × 0.5 = 0.125 rounds to 0.13, so a
            // half cent goes up rather than to the even 0.12.
            Assert.Equal((decimal)atteso, ZItoCloud.GetCalcolaPrezzoRigaRound((decimal)prezzo, (decimal)sconto));
        }
    }
}
