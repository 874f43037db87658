/*
 * Builds the customer list for a device from the remote customer records. Each record's extra
 * notes are read line by line, and lines shaped like "[Name]value" are written into the matching
 * ANAGRAFE property through the reflective string indexer. Any property the notes leave null is
 * then filled from the record's own fields, and every customer gets a sequential CODICE. If at
 * least one record carries the device tag for the given device, only the tagged records are kept;
 * otherwise all records are returned.
 */
using ClientLibraryFattureInCloud;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace PelmeRen
{
    public class ANAGRAFE
    {
        /// <summary>
        /// Reads or writes a public property by its exact, case-sensitive name through reflection.
        /// An unknown name makes GetProperty return null, so the access throws; a string assigned
        /// to an int property makes SetValue throw. AnagrafeFromNote depends on both exceptions
        /// being caught.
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
        public string CODICE { get; set; }
        public string Descrizione { get; set; }
        public string PartitaIVA { get; set; }
        public string CodiceFiscale { get; set; }
        public string Indirizzo { get; set; }
        public string Cap { get; set; }
        public string Localita { get; set; }
        public string Provincia { get; set; }
        public string Zona { get; set; }
        public string Pagamento { get; set; }
        public string Sconto1 { get; set; }
        public string Sconto2 { get; set; }
        public string Sconto3 { get; set; }
        public string CodiceEsenzione { get; set; }
        public string CodiceListino { get; set; }
        public string Valuta { get; set; }
        public string GruppoListino { get; set; }
        public string StatoCF { get; set; }
        public string CodiceAgente { get; set; }
        public string Telefono { get; set; }
        public string Email { get; set; }
        public string Giro { get; set; }
        /// <summary>
        /// An int, so AnagrafeFromNote parses it explicitly instead of passing the note text to the
        /// indexer, which could not assign a string here.
        /// </summary>
        public int Sequenza { get; set; }
        public string DocumentoAbituale { get; set; }
        public string TipoValorizzazioneDDT { get; set; }
        public string GestioneCessionario { get; set; }
        public string ModificaPrezziAbilitata { get; set; }
        public string ModificaScontiAbilitata { get; set; }
        public string StampaPezzi { get; set; }
        public string ptREFERENZE { get; set; }
        public string pt1CL_LIST { get; set; }
        public string pt2CL_LIST { get; set; }
        public string pt3CL_LIST { get; set; }
        public string pt4CL_LIST { get; set; }
        public string pt5CL_LIST { get; set; }
        public string pt6CL_LIST { get; set; }
        public string pt7CL_LIST { get; set; }
        /// <summary>
        /// Parsed explicitly from the notes for the same reason as Sequenza.
        /// </summary>
        public int TipoOmaggio { get; set; }
        public string CodiceAlias { get; set; }
        /// <summary>
        /// Id of the remote customer record. SCADENZE uses it to map invoices back to a customer
        /// CODICE.
        /// </summary>
        public string uid_fatture_cloud { get; set; }


        public static async Task<List<ANAGRAFE>> AnagrafeFromFattureInClound(ClientApiRequest clientApiRequest, string CodiceDispositivo)
        {
            List<ANAGRAFE> LIST_ANAGRAFE = new List<ANAGRAFE>();
            List<ClienteLista> WS_ANAGRAFE = await clientApiRequest.PostClientiLista(filtro_modifica_data_da: "");

            // The tag is matched as a whole line of the extra notes.
            if (WS_ANAGRAFE.Where(a => a.extra.Split('\r', '\n').Contains("[DISPOSITIVO]" + CodiceDispositivo)).Count() > 0)
            {
                // The filter runs only when it matches something, so a device with no tagged
                // customers gets the full list instead of an empty one.
                WS_ANAGRAFE = WS_ANAGRAFE.Where(a => a.extra.Split('\r', '\n').Contains("[DISPOSITIVO]" + CodiceDispositivo)).ToList();
            };

            // The counter is incremented before each use, so the first customer gets 200 and the
            // second 300. Codes depend only on a record's position in the list and shift if the
            // remote order or the device filter changes.
            int CODICE = 100;

            foreach (ClienteLista ANA in WS_ANAGRAFE)
            {
                // Notes are parsed first so their values take precedence. Each remote field below
                // only fills a property that is still null after parsing.
                ANAGRAFE ANAGRAFE_NEW = ANAGRAFE.AnagrafeFromNote(ANA.extra);
                CODICE += 100;
                ANAGRAFE_NEW.uid_fatture_cloud = ANA.id;
                // PadLeft gives a fixed eight-character code, for example 200 becomes "00000200".
                ANAGRAFE_NEW.CODICE = CODICE.ToString().PadLeft(8, '0');
                // A tag such as "[Descrizione]Shop" overrides the remote name. Without a tag, the
                // remote value is copied as it is, even when it is empty.
                ANAGRAFE_NEW.Descrizione = ANAGRAFE_NEW.Descrizione == null ? ANA.nome : ANAGRAFE_NEW.Descrizione;
                ANAGRAFE_NEW.Indirizzo = ANAGRAFE_NEW.Indirizzo == null ? ANA.indirizzo_via : ANAGRAFE_NEW.Indirizzo;
                ANAGRAFE_NEW.Cap = ANAGRAFE_NEW.Cap == null ? ANA.indirizzo_cap : ANAGRAFE_NEW.Cap;
                ANAGRAFE_NEW.Localita = ANAGRAFE_NEW.Localita == null ? ANA.indirizzo_citta : ANAGRAFE_NEW.Localita;
                ANAGRAFE_NEW.Provincia = ANAGRAFE_NEW.Provincia == null ? ANA.indirizzo_provincia : ANAGRAFE_NEW.Provincia;
                ANAGRAFE_NEW.Zona = ANAGRAFE_NEW.Zona == null ? ANA.indirizzo_extra : ANAGRAFE_NEW.Zona;
                ANAGRAFE_NEW.Email = ANAGRAFE_NEW.Email == null ? ANA.mail : ANAGRAFE_NEW.Email;
                ANAGRAFE_NEW.Telefono = ANAGRAFE_NEW.Telefono == null ? ANA.tel : ANAGRAFE_NEW.Telefono;
                ANAGRAFE_NEW.PartitaIVA = ANAGRAFE_NEW.PartitaIVA == null ? ANA.piva : ANAGRAFE_NEW.PartitaIVA;
                ANAGRAFE_NEW.CodiceFiscale = ANAGRAFE_NEW.CodiceFiscale == null ? ANA.cf : ANAGRAFE_NEW.CodiceFiscale;
                ANAGRAFE_NEW.Pagamento = ANAGRAFE_NEW.Pagamento == null ? ANA.termini_pagamento : ANAGRAFE_NEW.Pagamento;
                ANAGRAFE_NEW.CodiceEsenzione = ANAGRAFE_NEW.CodiceEsenzione == null ? ANA.val_iva_default : ANAGRAFE_NEW.CodiceEsenzione;

                LIST_ANAGRAFE.Add(ANAGRAFE_NEW);
            }

            return LIST_ANAGRAFE;
        }


        /// <summary>
        /// Splits the notes on '\n' only, so with "\r\n" line endings each value keeps a trailing
        /// '\r'. A later tag with the same name overwrites an earlier one.
        /// </summary>
        private static ANAGRAFE AnagrafeFromNote(string note)
        {
            ANAGRAFE Ana_Out = new ANAGRAFE { };
            string[] notArr;
            notArr = note.Split('\n');
            string ProprietyNuovo;
            string ValueNuovo;
            foreach (string prop in notArr)
            {
                if (prop.StartsWith("["))

                {
                    int CharPos = prop.IndexOf(']');
                    // The first check needs ']' at index 2 or later, so the name has at least one
                    // character. The second check needs at least one character after ']'. For
                    // example, "[Giro]A12" passes, while "[]x" and a bare "[Giro]" are skipped.
                    if (CharPos > 1 && ((prop.Length > CharPos + 1)))
                    {
                        // For "[Giro]A12", CharPos is 5, so the name is Substring(1, 4) = "Giro"
                        // and the value is "A12".
                        ProprietyNuovo = prop.Substring(1, CharPos - 1);
                        ValueNuovo = prop.Substring(CharPos + 1);
                        try
                        {
                            switch (ProprietyNuovo)
                            {
                                case "Sequenza":
                                    // Convert.ToInt16 accepts only integer text in the range
                                    // -32768 to 32767. On any failure the empty catch leaves
                                    // Sequenza at 0.
                                    Ana_Out.Sequenza = Convert.ToInt16(ValueNuovo);
                                    break;
                                case "TipoOmaggio":
                                    Ana_Out.TipoOmaggio = Convert.ToInt16(ValueNuovo);
                                    break;
                                // Every other tag goes through the indexer. A tag with no matching
                                // string property, such as the device tag, throws here and is
                                // silently dropped by the catch.
                                default: Ana_Out[ProprietyNuovo] = ValueNuovo;
                                    break;
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }

            return Ana_Out;
        }

    }
}
