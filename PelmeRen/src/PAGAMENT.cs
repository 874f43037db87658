/*
 * Builds the payment method list: a fixed cash entry with code "0" comes first, followed by one
 * entry per remote payment method, using its method name as the code and its first description as
 * the text.
 */
using ClientLibraryFattureInCloud;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PelmeRen
{
    public class PAGAMENT
    {
        public string sezionale { get; set; }
        public string CODICE { get; set; }
        public string Descrizione { get; set; }



        public static async Task<List<PAGAMENT>> PagamentFromFattureInClound(ClientApiRequest clientApiRequest)
        {
            List<PAGAMENT> LIST_PAGAMENT = new List<PAGAMENT>();

            PAGAMENT PAG_NEW = new PAGAMENT
            {
                CODICE = "0",
                Descrizione = "Contanti"
            };

            LIST_PAGAMENT.Add(PAG_NEW);

            List<PagamentoLista> WS_PAGAMENT = await clientApiRequest.PostPagamentiLista();

            foreach (PagamentoLista  P in WS_PAGAMENT)
            {

                // PAG_NEW gets a fresh object each pass, so entries already in the list are not
                // altered.
                PAG_NEW = new PAGAMENT
                {
                    CODICE=P.nome_metodo,
                    Descrizione=P.desc1


                };

                LIST_PAGAMENT.Add(PAG_NEW);

            }

            return LIST_PAGAMENT;

        }

    }
}
