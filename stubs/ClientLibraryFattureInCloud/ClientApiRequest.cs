// Stands in for the client of the cloud invoicing service: the account is a JSON file on this machine.
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace ClientLibraryFattureInCloud
{
    public enum requestTipoDocumento { fatture, ricevutafiscale, ordinecliente, preventivo, notedicredito, proforma }

    /// <summary>
    /// Requests to the account kept in the JSON file at PathConto; every request reads the file,
    /// PostDocNuovo writes it back.
    /// </summary>
    public class ClientApiRequest
    {
        private readonly string PathConto;

        public ClientApiRequest(string pathConto)
        {
            PathConto = pathConto;
        }

        public async Task<List<IvaLista>> PostIvaLista() => (await Leggi()).iva;

        // The account keeps no change dates, so there is nothing for filtro_modifica_data_da to narrow.
        public async Task<List<ClienteLista>> PostClientiLista(string filtro_modifica_data_da) => (await Leggi()).clienti;

        public async Task<List<ProdottoLista>> PostProdottiLista() => (await Leggi()).prodotti;

        public async Task<List<PagamentoLista>> PostPagamentiLista() => (await Leggi()).pagamenti;

        public async Task<List<DocumentoLista>> PostDocumentiLista(requestTipoDocumento tipo_documento, int anno)
        {
            Conto conto = await Leggi();
            return conto.documenti.Where(d => d.tipo == tipo_documento && Data(d.data).Year == anno).Select(d => new DocumentoLista
            {
                id = d.id,
                data = d.data,
                numero = d.numero,
                id_cliente = d.id_cliente,
                importo_totale = Importo(conto.Totale(d)),
                prossima_scadenza = d.lista_pagamenti.Where(p => p.metodo == "not").Select(p => Data(p.data_scadenza))
                    .OrderBy(s => s).Select(s => s.ToString("dd/MM/yyyy")).FirstOrDefault() ?? "00/00/0000"
            }).ToList();
        }

        public async Task<OutputDocumento> PostDocumento(requestTipoDocumento tipo_documento, string id_doc)
        {
            DocumentoConto doc = (await Leggi()).documenti.FirstOrDefault(d => d.tipo == tipo_documento && d.id == id_doc)
                ?? throw new KeyNotFoundException("Documento " + tipo_documento + " " + id_doc + " inesistente");
            return new OutputDocumento
            {
                dettagli_documento = new DocumentoDettagli
                {
                    lista_pagamenti = doc.lista_pagamenti.Select(p => new DocumentoPagamento { metodo = p.metodo, data_scadenza = p.data_scadenza, importo = Importo((decimal)p.importo) }).ToList()
                }
            };
        }

        public async Task<OutputDocNuovo> PostDocNuovo(requestTipoDocumento tipo_documento, InputDocNuovo documento)
        {
            Conto conto = await Leggi();
            DocumentoConto doc = JObject.FromObject(documento).ToObject<DocumentoConto>();
            doc.tipo = tipo_documento;
            // New ids are made here as the largest numeric id already in the file plus one, so ids
            // "3" and "7" give "8", and an empty list gives "1" because DefaultIfEmpty supplies 0.
            // The service client instead reports the id that its server assigned.
            doc.id = (conto.documenti.Select(d => Convert.ToInt32(d.id)).DefaultIfEmpty().Max() + 1).ToString();
            conto.documenti.Add(doc);
            await File.WriteAllTextAsync(PathConto, JsonConvert.SerializeObject(conto, Formatting.Indented));
            return new OutputDocNuovo { success = true, new_id = doc.id };
        }

        private async Task<Conto> Leggi() => JsonConvert.DeserializeObject<Conto>(await File.ReadAllTextAsync(PathConto));

        private static DateTime Data(string data) => DateTime.ParseExact(data, "dd/MM/yyyy", CultureInfo.InvariantCulture);

        // Amounts go out as a JSON service writes them, with "." as decimal separator.
        private static string Importo(decimal importo) => importo.ToString("0.00", CultureInfo.InvariantCulture);
    }

    internal class Conto
    {
        public List<IvaLista> iva { get; set; } = new List<IvaLista>();
        public List<ClienteLista> clienti { get; set; } = new List<ClienteLista>();
        public List<ProdottoLista> prodotti { get; set; } = new List<ProdottoLista>();
        public List<PagamentoLista> pagamenti { get; set; } = new List<PagamentoLista>();
        public List<DocumentoConto> documenti { get; set; } = new List<DocumentoConto>();

        /// <summary>
        /// Lines net of their discount plus the VAT of their code, rounded to the cent.
        /// </summary>
        public decimal Totale(DocumentoConto doc) => Math.Round(doc.lista_articoli.Sum(a =>
            (decimal)a.quantita * (decimal)a.prezzo_netto * (1 - (decimal)a.sconto / 100)
            * (1 + decimal.Parse(iva.First(i => Convert.ToDouble(i.cod_iva, CultureInfo.InvariantCulture) == a.cod_iva).valore_iva, CultureInfo.InvariantCulture) / 100)), 2);
    }

    internal class DocumentoConto : InputDocNuovo
    {
        public string id { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public requestTipoDocumento tipo { get; set; }
    }
}
