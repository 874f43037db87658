using System;

namespace PelmeRen
{
    /// <summary>
    /// Discount and price rules used when a document goes to the cloud invoicing service.
    /// </summary>
    public static class ZItoCloud
    {
        /// <summary>
        /// Combined percentage of chained discounts: "10+5" gives 14.5 (1 - 0.90 * 0.95); empty or
        /// null gives 0. Each part is read in the current culture ("12,5"); Arrotonda rounds the
        /// result to two decimals.
        /// </summary>
        public static double CalcolaSconti(string sconti, bool Arrotonda)
        {
            double residuo = 1;
            foreach (string sconto in (sconti ?? "").Split('+', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                residuo *= 1 - Convert.ToDouble(sconto) / 100;
            }
            double totale = (1 - residuo) * 100;
            return Arrotonda ? Math.Round(totale, 2, MidpointRounding.AwayFromZero) : totale;
        }

        /// <summary>
        /// Price less the discount percentage, rounded to the cent.
        /// </summary>
        public static decimal GetCalcolaPrezzoRigaRound(decimal prezzo, decimal sconto)
        {
            return Math.Round(prezzo * (1 - sconto / 100), 2, MidpointRounding.AwayFromZero);
        }
    }
}
