/*
 * Returns a fixed one-entry list of document reason permissions: ID 1, empty customer, item group
 * and document codes, sale enabled, and returns, substitutions and both gift kinds disabled. The
 * remote client is accepted but never called, and sezionale is left null.
 */
using ClientLibraryFattureInCloud;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PelmeRen
{
    public class CAUCLIGRU
    {
        public int ID { get; set; }
        public string sezionale { get; set; }
        public string CodiceCliente { get; set; }
        public string GruppoArticolo { get; set; }
        public string CodiceDocumento { get; set; }
        public bool VenditaAbilitata { get; set; }
        public bool ResoAbilitata { get; set; }
        public bool SostituitoAbilitata { get; set; }
        public bool OmaggioConRivalsaAbilitata { get; set; }
        public bool OmaggioSenzaRivalsaAbilitata { get; set; }


        public static async Task<List<CAUCLIGRU>> CaucligruFromFattureInClound(ClientApiRequest clientApiRequest)
        {
            List<CAUCLIGRU> LIST_CAUSALI = new List<CAUCLIGRU>();

            CAUCLIGRU C_GRU = new CAUCLIGRU
            {
                ID = 1,
                CodiceCliente = "",
                GruppoArticolo = "",
                CodiceDocumento = "",
                VenditaAbilitata = true,
                ResoAbilitata = false,
                SostituitoAbilitata = false,
                OmaggioConRivalsaAbilitata = false,
                OmaggioSenzaRivalsaAbilitata = false
            };

            LIST_CAUSALI.Add(C_GRU);

            // Nothing is awaited, so the returned task has already completed.
            return LIST_CAUSALI;

        }

    }
}
