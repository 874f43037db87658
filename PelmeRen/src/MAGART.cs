/*
 * Builds the article list for a device from the remote product records, using the same pattern as
 * the customer import. Products are optionally filtered by the device tag in their notes, and note
 * tags are parsed into MAGART properties. Remote fields then fill whatever the notes left empty.
 * The VAT code is found by matching the product's rate against the ALIQUOTE list, so that list
 * must be loaded first with AliquoteFromFattureInClound.
 */
using ClientLibraryFattureInCloud;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace PelmeRen
{
    public class MAGART
    {
        /// <summary>
        /// Works like the ANAGRAFE indexer: it reflects on the property name and throws for unknown
        /// names or mismatched types. That is why the int and double properties are parsed
        /// explicitly in MagartFromNote.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                return this.GetType().GetProperty(propertyName).GetValue(this, null);
            }

            set
            {
                this.GetType().GetProperty(propertyName).SetValue(this, value, null);
            }
        }
        public int ID { get; set; }
        public string sezionale { get; set; }
        public string CODICE { get; set; }
        public string Variante1 { get; set; }
        public string Variante2 { get; set; }
        public string Descrizione { get; set; }
        public string UnitaMisura { get; set; }
        public string GruppoMagazzino { get; set; }
        /// <summary>
        /// Overwritten unconditionally from the remote net price in MagartFromFattureInClound, so a
        /// [Listino1] note value does not survive the import.
        /// </summary>
        public double Listino1 { get; set; }
        public double Listino2 { get; set; }
        public double Listino3 { get; set; }
        public double Listino4 { get; set; }
        public double Listino5 { get; set; }
        public double Listino6 { get; set; }
        public double Listino7 { get; set; }
        public double Listino8 { get; set; }
        /// <summary>
        /// Keeps a non-zero note value; otherwise it is filled with the remote cost.
        /// </summary>
        public double Listino9 { get; set; }
        public string CodiceIVA { get; set; }
        public string Sconto1 { get; set; }
        public string Sconto2 { get; set; }
        public string Sconto3 { get; set; }
        public string Barcode { get; set; }
        public string UnitaMisura1 { get; set; }
        public string UnitaMisura2 { get; set; }
        public string UnitaMisura3 { get; set; }
        public double Fattore1 { get; set; }
        public double Fattore2 { get; set; }
        public double Fattore3 { get; set; }
        public string CodiceCessionario { get; set; }
        public string uid_fatture_cloud { get; set; }

        public static async Task<List<MAGART>> MagartFromFattureInClound(ClientApiRequest clientApiRequest, string CodiceDispositivo, List<ALIQUOTE> ListAliquote)
        {
            List<MAGART> LIST_MAGART = new List<MAGART>();
            List<ProdottoLista> MAG = await clientApiRequest.PostProdottiLista();
            // Same rule as the customer import: filter by the device tag only when at least one
            // product carries it, otherwise keep every product. Splitting on both '\r' and '\n'
            // lets the tag match whole lines with either line ending.
            if (MAG.Where(a => a.note.Split('\r', '\n').Contains("[DISPOSITIVO]" + CodiceDispositivo)).Count() > 0)
            {
                MAG = MAG.Where(a => a.note.Split('\r', '\n').Contains("[DISPOSITIVO]" + CodiceDispositivo)).ToList();
            };

            foreach (ProdottoLista PRODOTTO in MAG)
            {
                // Note values are read first so the null checks below keep them.
                MAGART MAGART_NEW = MAGART.MagartFromNote(PRODOTTO.note);

                MAGART_NEW.uid_fatture_cloud = PRODOTTO.id;
                // Unlike customers, articles get no sequential code; the remote code is used when
                // the notes give none.
                MAGART_NEW.CODICE = MAGART_NEW.CODICE == null ? PRODOTTO.cod : MAGART_NEW.CODICE;
                // The name is used when it is not exactly ""; an empty name falls back to the
                // remote description.
                MAGART_NEW.Descrizione = MAGART_NEW.Descrizione == null ? PRODOTTO.nome == "" ? PRODOTTO.desc : PRODOTTO.nome : MAGART_NEW.Descrizione;
                // A null net price becomes 0. Otherwise it is parsed with the invariant culture,
                // so "12.50" becomes 12.5.
                MAGART_NEW.Listino1 = Convert.ToDouble(PRODOTTO.prezzo_netto == null ? "0" : PRODOTTO.prezzo_netto, CultureInfo.InvariantCulture);
                // A missing or zero note value is replaced by the remote cost, parsed with the
                // invariant culture. For example, "[Listino9]3.2" stays 3.2.
                MAGART_NEW.Listino9 = MAGART_NEW.Listino9 == 0 ? Convert.ToDouble(PRODOTTO.costo, CultureInfo.InvariantCulture) : MAGART_NEW.Listino9; ;
                try
                {
                    // Matching uses exact double equality, so "22" matches a rate of 22.0. When a
                    // match is found it overrides any note value. When none matches,
                    // FirstOrDefault returns null, the member access throws, and the catch leaves
                    // CodiceIVA as the notes set it.
                    MAGART_NEW.CodiceIVA = ListAliquote.FirstOrDefault(f => f.aliquota == Convert.ToDouble(PRODOTTO.valore_iva, CultureInfo.InvariantCulture)).codice;
                }
                catch
                {

                }
                // Each of the four unit fields falls back to the same remote unit independently.
                MAGART_NEW.UnitaMisura = MAGART_NEW.UnitaMisura == null ? PRODOTTO.um : MAGART_NEW.UnitaMisura;
                MAGART_NEW.UnitaMisura1 = MAGART_NEW.UnitaMisura1 == null ? PRODOTTO.um : MAGART_NEW.UnitaMisura1;
                MAGART_NEW.UnitaMisura2 = MAGART_NEW.UnitaMisura2 == null ? PRODOTTO.um : MAGART_NEW.UnitaMisura2;
                MAGART_NEW.UnitaMisura3 = MAGART_NEW.UnitaMisura3 == null ? PRODOTTO.um : MAGART_NEW.UnitaMisura3;
                // The remote category fills the warehouse group when no note gives one.
                MAGART_NEW.GruppoMagazzino = MAGART_NEW.GruppoMagazzino == null ? PRODOTTO.categoria : MAGART_NEW.GruppoMagazzino;


                LIST_MAGART.Add(MAGART_NEW);
            }

            return LIST_MAGART;
        }

        /// <summary>
        /// Uses the same line rules as AnagrafeFromNote: lines split on '\n', a "[Name]value"
        /// shape, a non-empty name and value, and later tags overwriting earlier ones. The numeric
        /// cases use Convert with the current culture, unlike the invariant parsing of remote
        /// values, so a failed parse leaves the property at 0. For example, "[Fattore1]2" sets 2.0.
        /// </summary>
        private static MAGART MagartFromNote(string note)
        {
            MAGART MAGART_NUOVO = new MAGART { };
            string[] notArr;
            notArr = note.Split('\n');
            string ProprietyNuovo;
            string ValueNuovo;

            foreach (string prop in notArr)
            {
                if (prop.StartsWith("["))

                {
                    int CharPos = prop.IndexOf(']');
                    if (CharPos > 1 && ((prop.Length > CharPos + 1)))
                    {
                        ProprietyNuovo = prop.Substring(1, CharPos - 1);
                        ValueNuovo = prop.Substring(CharPos + 1);
                        try
                        {
                            switch (ProprietyNuovo)
                            {
                                case "ID":
                                    MAGART_NUOVO.ID = Convert.ToInt32(ValueNuovo);
                                    break;

                                case "Listino1":
                                    MAGART_NUOVO.Listino1 = Convert.ToDouble(ValueNuovo);
                                    break;

                                case "Listino2":
                                    MAGART_NUOVO.Listino2 = Convert.ToDouble(ValueNuovo);
                                    break;

                                case "Listino3":
                                    MAGART_NUOVO.Listino3 = Convert.ToDouble(ValueNuovo);
                                    break;

                                case "Listino4":
                                    MAGART_NUOVO.Listino4 = Convert.ToDouble(ValueNuovo);
                                    break;

                                case "Listino5":
                                    MAGART_NUOVO.Listino5 = Convert.ToDouble(ValueNuovo);
                                    break;

                                case "Listino6":
                                    MAGART_NUOVO.Listino6 = Convert.ToDouble(ValueNuovo);
                                    break;

                                case "Listino7":
                                    MAGART_NUOVO.Listino7 = Convert.ToDouble(ValueNuovo);
                                    break;

                                case "Listino8":
                                    MAGART_NUOVO.Listino8 = Convert.ToDouble(ValueNuovo);
                                    break;

                                case "Listino9":
                                    MAGART_NUOVO.Listino9 = Convert.ToDouble(ValueNuovo);
                                    break;

                                case "Fattore1":
                                    MAGART_NUOVO.Fattore1 = Convert.ToDouble(ValueNuovo);
                                    break;

                                case "Fattore2":
                                    MAGART_NUOVO.Fattore2 = Convert.ToDouble(ValueNuovo);
                                    break;

                                case "Fattore3":
                                    MAGART_NUOVO.Fattore3 = Convert.ToDouble(ValueNuovo);
                                    break;

                                // String properties go through the indexer. Unknown tags, such as
                                // the device tag, throw and are dropped by the empty catch.
                                default: MAGART_NUOVO[ProprietyNuovo] = ValueNuovo;
                                    break;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }

            return MAGART_NUOVO;
        }
    }
}
