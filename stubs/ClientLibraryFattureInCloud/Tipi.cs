// Stands in for the list and document types of the cloud invoicing service client.
using System.Collections.Generic;

namespace ClientLibraryFattureInCloud
{
    public class IvaLista
    {
        public string cod_iva { get; set; }
        public string descrizione_iva { get; set; }
        public string valore_iva { get; set; }
    }

    public class ClienteLista
    {
        public string id { get; set; }
        public string nome { get; set; }
        public string piva { get; set; }
        public string cf { get; set; }
        public string indirizzo_via { get; set; }
        public string indirizzo_cap { get; set; }
        public string indirizzo_citta { get; set; }
        public string indirizzo_provincia { get; set; }
        public string indirizzo_extra { get; set; }
        public string mail { get; set; }
        public string tel { get; set; }
        public string termini_pagamento { get; set; }
        public string val_iva_default { get; set; }
        public string extra { get; set; }
    }

    public class ProdottoLista
    {
        public string id { get; set; }
        public string cod { get; set; }
        public string nome { get; set; }
        public string desc { get; set; }
        public string prezzo_netto { get; set; }
        public string costo { get; set; }
        public string valore_iva { get; set; }
        public string um { get; set; }
        public string categoria { get; set; }
        public string note { get; set; }
    }

    public class PagamentoLista
    {
        public string nome_metodo { get; set; }
        public string desc1 { get; set; }
    }

    public class DocumentoLista
    {
        public string id { get; set; }
        public string data { get; set; }
        public string numero { get; set; }
        public string id_cliente { get; set; }
        public string prossima_scadenza { get; set; }
        public string importo_totale { get; set; }
    }

    public class OutputDocumento
    {
        public DocumentoDettagli dettagli_documento { get; set; }
    }

    public class DocumentoDettagli
    {
        public List<DocumentoPagamento> lista_pagamenti { get; set; }
    }

    public class DocumentoPagamento
    {
        public string metodo { get; set; }
        public string data_scadenza { get; set; }
        public string importo { get; set; }
    }

    public class InputDocNuovo
    {
        public string data { get; set; }
        public string numero { get; set; }
        public string id_cliente { get; set; }
        public string nome { get; set; }
        public string piva { get; set; }
        public string indirizzo_via { get; set; }
        public string indirizzo_cap { get; set; }
        public string indirizzo_citta { get; set; }
        public string indirizzo_provincia { get; set; }
        public List<DocNuovoArticolo> lista_articoli { get; set; } = new List<DocNuovoArticolo>();
        public List<DocNuovoPagamento> lista_pagamenti { get; set; } = new List<DocNuovoPagamento>();
    }

    public class DocNuovoArticolo
    {
        public string id { get; set; }
        public string codice { get; set; }
        public string descrizione { get; set; }
        public string nome { get; set; }
        public double quantita { get; set; }
        public double sconto { get; set; }
        public double prezzo_lordo { get; set; }
        public double prezzo_netto { get; set; }
        public double cod_iva { get; set; }
        public int ordine { get; set; }
        public bool magazzino { get; set; }
    }

    public class DocNuovoPagamento
    {
        public string metodo { get; set; }
        public string data_scadenza { get; set; }
        public string data_saldo { get; set; }
        public double importo { get; set; }
    }

    public class OutputDocNuovo
    {
        public bool success { get; set; }
        public string new_id { get; set; }
    }
}
