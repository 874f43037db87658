/*
 * Holds the row types that IService's Download methods return as lists, each row starting with a
 * utente string. They carry key-value settings, per-document print and email settings, report
 * settings, per-function report settings and JSON settings per document. They are property bags
 * without logic, so unset members keep the type defaults: strings null, bools false, ints zero.
 */
namespace ZI.DL.Models
{
    /// <summary>
    /// Local copies of the configuration rows downloaded for a user (utente is the encrypted user).
    /// </summary>
    public class CONFIG
    {
        public string utente { get; set; }
        public string Chiave { get; set; }
        public string Valore { get; set; }
    }

    /// <summary>
    /// Print and email settings for a TipoDocumento and CodiceDocumento. The Stampa properties are
    /// mirrored by Email properties with the same suffixes, except that copy counts exist only for
    /// printing.
    /// </summary>
    public class DOCANACONFIG
    {
        public string utente { get; set; }
        public string TipoDocumento { get; set; }
        public string CodiceDocumento { get; set; }
        public bool GeneraEsposizione { get; set; }
        public bool Stampa { get; set; }
        public string StampaModulo { get; set; }
        public bool StampaModuloPersonalizzato { get; set; }
        /// <summary>
        /// Holds the row count as text, unlike the int copy counts below.
        /// </summary>
        public string StampaModuloNumeroRigheTXT { get; set; }
        public bool StampaNoteClienteNelCorpo { get; set; }
        public string StampaTipoIntestazione { get; set; }
        /// <summary>
        /// StampaNumeroCopieContoCessione is a separate count from StampaNumeroCopie.
        /// </summary>
        public int StampaNumeroCopie { get; set; }
        public int StampaNumeroCopieContoCessione { get; set; }
        public bool StampaRichiestaConferma { get; set; }
        public bool StampaRichiestaFirma { get; set; }
        public bool StampaRichiestaFirmaNominativo { get; set; }
        public string StampaNomeFileOutputCustom { get; set; }
        public string StampaCodiceReportAccodamento { get; set; }
        public bool StampaSoloReportAccodamento { get; set; }
        public bool StampaMandaCopiaEmail { get; set; }
        /// <summary>
        /// Recipients, subject and body of the email copy sent after printing, as plain strings.
        /// </summary>
        public string StampaMandaCopiaEmailDestinatari { get; set; }
        public string StampaMandaCopiaEmailOggetto { get; set; }
        public string StampaMandaCopiaEmailCorpo { get; set; }
        public bool Email { get; set; }
        public string EmailModulo { get; set; }
        public bool EmailModuloPersonalizzato { get; set; }
        public string EmailModuloNumeroRigheTXT { get; set; }
        public bool EmailNoteClienteNelCorpo { get; set; }
        public string EmailTipoIntestazione { get; set; }
        public bool EmailRichiestaConferma { get; set; }
        public bool EmailRichiestaFirma { get; set; }
        public bool EmailRichiestaFirmaNominativo { get; set; }
        public string EmailNomeFileOutputCustom { get; set; }
        public string EmailCodiceReportAccodamento { get; set; }
        public bool EmailSoloReportAccodamento { get; set; }
        /// <summary>
        /// Recipients are one string, not a list.
        /// </summary>
        public string EmailDestinatari { get; set; }
        public string EmailOggetto { get; set; }
        public string EmailCorpo { get; set; }
        /// <summary>
        /// InvioDocumentoDiretto and BloccoEmissione are plain bools whose effect lies outside this
        /// type.
        /// </summary>
        public bool InvioDocumentoDiretto { get; set; }
        public bool BloccoEmissione { get; set; }
        public bool StampaRispostePrePostDocumentoNelCorpo { get; set; }
        public bool StampaScontoInRigaDocumento { get; set; }
        public bool StampaPrezzoInRigaDocumento { get; set; }
        public bool EmailRispostePrePostDocumentoNelCorpo { get; set; }
        public bool EmailScontoInRigaDocumento { get; set; }
        public bool EmailPrezzoInRigaDocumento { get; set; }
        /// <summary>
        /// Custom module names for printing and email are kept apart from StampaModulo and
        /// EmailModulo.
        /// </summary>
        public string StampaNomeModuloCustom { get; set; }
        public string EmailNomeModuloCustom { get; set; }
    }

    /// <summary>
    /// Settings for one CodiceReport within a CodiceArchivio.
    /// </summary>
    public class REPORTCONFIG
    {
        public string utente { get; set; }
        public string CodiceReport { get; set; }
        public string CodiceArchivio { get; set; }
        public bool ConIntestazione { get; set; }
        public bool Personalizzato { get; set; }
        public bool Obbligatorio { get; set; }
        public string NomeFileOutputCustom { get; set; }
    }

    /// <summary>
    /// Same report keys as REPORTCONFIG, tied to a CodiceFunzione, plus confirmation, signature,
    /// email and copy-count settings.
    /// </summary>
    public class FUNZIONI_REPORT_CONFIG
    {
        public string utente { get; set; }
        public string CodiceFunzione { get; set; }
        public string CodiceReport { get; set; }
        public string CodiceArchivio { get; set; }
        public bool ConIntestazione { get; set; }
        public bool Personalizzato { get; set; }
        public bool RichiestaConferma { get; set; }
        public bool RichiestaFirma { get; set; }
        public bool RichiestaFirmaNominativo { get; set; }
        public bool Email { get; set; }
        public string EmailDestinatari { get; set; }
        public string EmailOggetto { get; set; }
        public string EmailCorpo { get; set; }
        /// <summary>
        /// Copy count as an int; zero when not set.
        /// </summary>
        public int NumeroCopie { get; set; }
        public string NomeFileOutputCustom { get; set; }
    }

    /// <summary>
    /// Named Configurazione for a document type and code, with its content held as JSON text in
    /// Json.
    /// </summary>
    public class CONFIGURAZIONISUDOCUMENTIJSON
    {
        public string utente { get; set; }
        public string TipoDocumento { get; set; }
        public string CodiceDocumento { get; set; }
        public string Configurazione { get; set; }
        public string Json { get; set; }
    }
}
