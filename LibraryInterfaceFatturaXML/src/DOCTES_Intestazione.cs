/*
 * Carries a document's header data as one flat bag of auto-properties with no constructor,
 * behaviour or validation. Most fields are strings, even discounts, flags and coordinates, so
 * callers must parse and check them. Unset strings read as null, numbers as zero and the Boolean
 * as false.
 */
using LibraryInterfaceFatturaXML;
using System;

namespace LibraryInterfaceFatturaXML
{
    public class DOCTES_Intestazione
    {
        public int ID_DOCUMENTO { get; set; }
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
        /// <summary>
        /// Sconto1 to Sconto3 are strings, not decimals, so their numeric format is left entirely
        /// to whoever fills and reads them.
        /// </summary>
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
        public string DocumentoAbituale { get; set; }
        public string TipoValorizzazioneDDT { get; set; }
        public string GestioneCessionario { get; set; }
        /// <summary>
        /// These flag-like settings are strings, unlike NonControllaFidoSeIncasso, so their
        /// accepted values are not fixed here.
        /// </summary>
        public string ModificaPrezziAbilitata { get; set; }
        public string ModificaScontiAbilitata { get; set; }
        public string StampaPezzi { get; set; }
        public string ptREFERENZE { get; set; }
        /// <summary>
        /// pt1CL_LIST to pt7CL_LIST are seven separate string slots, not a collection, so adding
        /// another needs a new property.
        /// </summary>
        public string pt1CL_LIST { get; set; }
        public string pt2CL_LIST { get; set; }
        public string pt3CL_LIST { get; set; }
        public string pt4CL_LIST { get; set; }
        public string pt5CL_LIST { get; set; }
        public string pt6CL_LIST { get; set; }
        public string pt7CL_LIST { get; set; }
        public int TipoOmaggio { get; set; }
        public string CodiceAlias { get; set; }
        public decimal MonteOmaggio { get; set; }
        public string uid_fatture_cloud { get; set; }
        public decimal ImportoFidoMassimo { get; set; }
        public int NumeroMassimoPartiteAperte { get; set; }
        public int NumeroMassimoGiorniScoperto { get; set; }
        /// <summary>
        /// Defaults to false when never set.
        /// </summary>
        public Boolean NonControllaFidoSeIncasso { get; set; }
        public string GruppoClienteCanvas { get; set; }
        public decimal MarginalitaMinima { get; set; }
        public int GGRitardoPagamenti { get; set; }
        public decimal SaldoPunti { get; set; }
        /// <summary>
        /// Latitudine and Longitudine are stored as strings, so no numeric range or format is
        /// enforced.
        /// </summary>
        public string Latitudine { get; set; }
        public string Longitudine { get; set; }
        /// <summary>
        /// The three SDI fields are independent strings, and nothing here requires any of them to
        /// be filled.
        /// </summary>
        public string CodiceDestinatarioSDI { get; set; }
        public string PecSDI { get; set; }
        public string FormatoTrasmissioneSDI { get; set; }
    }
}
