/*
 * Builds open due dates for the current year's invoices in two passes. The first pass takes
 * document data from the invoice list and maps each remote customer id to a CODICE through
 * ListAnagrafe. The second pass fetches each invoice individually and reads its payments with
 * method "not" (the unpaid payments DOCUMENTOEXPORT writes) to get the earliest due date and their
 * total. ListAnagrafe must already be loaded from the same remote customers.
 */
using ClientLibraryFattureInCloud;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace PelmeRen
{
    public class SCADENZE
    {
        public double ID { get; set; }
        public DateTime DataDocumento { get; set; }
        public string NumeroDocumento { get; set; }
        public DateTime DataScadenza { get; set; }
        public string CodiceCliente { get; set; }
        public double ImportoScadenza { get; set; }
        public double ImportoFattura { get; set; }
        public string CodiceDocumento { get; set; }
        public bool GeneraEsposizione { get; set; }

        public static async Task<List<SCADENZE>> ScadenzeFromFattureInClound(ClientApiRequest clientApiRequest, List<ANAGRAFE> ListAnagrafe)
        {
            List<SCADENZE> LIST_SCADENZE = new List<SCADENZE>();
            // Keeps only invoices whose next due date differs from "00/00/0000" and that have a
            // customer id. The year comes from the local clock.
            List<DocumentoLista> LISTDOC = (await clientApiRequest.PostDocumentiLista(tipo_documento: requestTipoDocumento.fatture, anno: DateTime.Today.Year)).Where(a => a.prossima_scadenza != "00/00/0000" && a.id_cliente != null).ToList();
            foreach (DocumentoLista DOC in LISTDOC)
            {
                SCADENZE SC = new SCADENZE
                {
                    ID = Convert.ToDouble(DOC.id),
                    DataDocumento = Convert.ToDateTime(DOC.data),
                    NumeroDocumento = DOC.numero,
                    CodiceCliente = ListAnagrafe.FirstOrDefault(f => f.uid_fatture_cloud == DOC.id_cliente).CODICE,
                    ImportoFattura = Convert.ToDouble(DOC.importo_totale, CultureInfo.InvariantCulture),
                    CodiceDocumento = "FT",
                    GeneraEsposizione = true
                };
                LIST_SCADENZE.Add(SC);
            }

            foreach (SCADENZE SC in LIST_SCADENZE)
            {
                OutputDocumento OUT_DOC = await clientApiRequest.PostDocumento(tipo_documento: requestTipoDocumento.fatture, id_doc: SC.ID.ToString());

                // An invoice with no "not" payment makes Min throw. For example, unpaid payments
                // of 100 and 50 give an ImportoScadenza of 150 and the earlier of their two due
                // dates.
                SC.DataScadenza = OUT_DOC.dettagli_documento.lista_pagamenti.Where(a => a.metodo == "not").Min(a => Convert.ToDateTime(a.data_scadenza));
                SC.ImportoScadenza = OUT_DOC.dettagli_documento.lista_pagamenti.Where(a => a.metodo == "not").Sum(a => Convert.ToDouble(a.importo, CultureInfo.InvariantCulture));

            }


            return LIST_SCADENZE;
        }






    }
}
