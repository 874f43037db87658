/*
 * Holds one record as settable properties without logic. Unset DateTime fields read as
 * DateTime.MinValue and decimals as zero, so callers must tell unset values from real ones.
 */
using System;

namespace LibraryInterfaceFatturaXML
{
    public class INCASSI
    {
        public string sezionale { get; set; } 
        public int ProgressivoIncasso { get; set; } 
        /// <summary>
        /// ID is decimal, while the other identifiers here are int.
        /// </summary>
        public decimal ID { get; set; } 
        public int NumeroRicevutaPagamento { get; set; } 
        public DateTime DataDocumento { get; set; } 
        public string NumeroDocumento { get; set; } 
        public DateTime DataIncasso { get; set; } 
        public string CodiceCliente { get; set; } 
        public decimal ImportoIncasso { get; set; } 
        public string CodiceDocumento { get; set; } 
        public string Descrizione { get; set; } 
        /// <summary>
        /// Assegno is an int, so nothing limits it to 0 or 1, and NumeroAssegno and ImportoAssegno
        /// are not tied to it here.
        /// </summary>
        public int Assegno { get; set; } 
        public string NumeroAssegno { get; set; } 
        public decimal ImportoAssegno { get; set; } 
        public DateTime DataValutaAssegno { get; set; } 
        public string TipoPagamento { get; set; } 
        public int IDDocumentoIncassoContestuale { get; set; } 
        public int id_documento_modificato { get; set; } 
        public decimal ImportoFattura { get; set; } 
        public decimal ImportoScadenza { get; set; } 
        public string ClienteDescrizione { get; set; } 
        public string TipoPagamentoDescrizione { get; set; } 
    }
}
