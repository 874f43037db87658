/*
 * Returns a fixed one-entry payment type list: cash with code "C", order 1 and no required
 * references. The remote client is not called, sezionale stays null, and nothing is awaited, so
 * the returned task has already completed.
 */
using ClientLibraryFattureInCloud;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PelmeRen
{
    public class TIPI_PAGAMENTO
    {
        public string sezionale { get; set; }
        public string TipoPagamento { get; set; }
        public string Descrizione { get; set; }
        public int Ordinamento { get; set; }
        public bool RiferimentiObbligatori { get; set; }

        public static async Task<List<TIPI_PAGAMENTO>> Tipi_pagamentoFromFattureInClound(ClientApiRequest clientApiRequest)
        {
            List<TIPI_PAGAMENTO> LIST_TIPI_PAGAMENTO = new List<TIPI_PAGAMENTO>();
            TIPI_PAGAMENTO Tipo_pag = new TIPI_PAGAMENTO
            {
                TipoPagamento = "C",
                Descrizione = "Contante",
                Ordinamento = 1,
                RiferimentiObbligatori = false
            };
            LIST_TIPI_PAGAMENTO.Add(Tipo_pag);
            return LIST_TIPI_PAGAMENTO;
        }
    }
}
