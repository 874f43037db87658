/*
 * Loads the VAT rate list from the remote service through PostIvaLista and turns each entry into
 * an ALIQUOTE holding its code, description and numeric rate.
 */
using ClientLibraryFattureInCloud;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace PelmeRen
{
    public class ALIQUOTE
    {
        public string codice { get; set; }
        public string descrizione { get; set; }
        public double aliquota { get; set; }

        public static async Task<List<ALIQUOTE>> AliquoteFromFattureInClound(ClientApiRequest clientApiRequest)
        {
            // valore_iva is parsed with the invariant culture, so a dot is the decimal separator
            // whatever the machine locale, and a text such as "22" becomes 22.0.
            return (await clientApiRequest.PostIvaLista()).Select(IVA => new ALIQUOTE()
            {
                codice = IVA.cod_iva,
                descrizione = IVA.descrizione_iva,
                aliquota = Convert.ToDouble(IVA.valore_iva, CultureInfo.InvariantCulture)
            }).ToList();

        }
    }
}
