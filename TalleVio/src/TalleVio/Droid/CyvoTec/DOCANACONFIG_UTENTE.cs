namespace TalleVio.Droid.CyvoTec {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class DOCANACONFIG_UTENTE {
        
        private string tipoDocumentoField;
        
        private string codiceDocumentoField;
        
        private bool generaEsposizioneField;
        
        private bool invioDocumentoDirettoField;
        
        private bool bloccoEmissioneField;
        
        private bool stampaField;
        
        private string stampaModuloField;
        
        private bool stampaModuloPersonalizzatoField;
        
        private string stampaNomeModuloCustomField;
        
        private string stampaModuloNumeroRigheTXTField;
        
        private bool stampaNoteClienteNelCorpoField;
        
        private string stampaTipoIntestazioneField;
        
        private int stampaNumeroCopieField;
        
        private int stampaNumeroCopieContoCessioneField;
        
        private bool stampaRichiestaConfermaField;
        
        private bool stampaRichiestaFirmaField;
        
        private bool stampaRichiestaFirmaNominativoField;
        
        private string stampaNomeFileOutputCustomField;
        
        private string stampaCodiceReportAccodamentoField;
        
        private bool stampaSoloReportAccodamentoField;
        
        private bool stampaMandaCopiaEmailField;
        
        private string stampaMandaCopiaEmailDestinatariField;
        
        private string stampaMandaCopiaEmailOggettoField;
        
        private string stampaMandaCopiaEmailCorpoField;
        
        private bool emailField;
        
        private string emailModuloField;
        
        private bool emailModuloPersonalizzatoField;
        
        private string emailNomeModuloCustomField;
        
        private string emailModuloNumeroRigheTXTField;
        
        private bool emailNoteClienteNelCorpoField;
        
        private string emailTipoIntestazioneField;
        
        private bool emailRichiestaConfermaField;
        
        private bool emailRichiestaFirmaField;
        
        private bool emailRichiestaFirmaNominativoField;
        
        private string emailCodiceReportAccodamentoField;
        
        private bool emailSoloReportAccodamentoField;
        
        private string emailDestinatariField;
        
        private string emailOggettoField;
        
        private string emailCorpoField;
        
        private string emailNomeFileOutputCustomField;
        
        private bool stampaRispostePrePostDocumentoNelCorpoField;
        
        private bool stampaScontoInRigaDocumentoField;
        
        private bool stampaPrezzoInRigaDocumentoField;
        
        private bool emailRispostePrePostDocumentoNelCorpoField;
        
        private bool emailScontoInRigaDocumentoField;

        private bool emailPrezzoInRigaDocumentoField;

        /// <remarks/>
        public string TipoDocumento {
            get {
                return this.tipoDocumentoField;
            }
            set {
                this.tipoDocumentoField = value;
            }
        }
        
        /// <remarks/>
        public string CodiceDocumento {
            get {
                return this.codiceDocumentoField;
            }
            set {
                this.codiceDocumentoField = value;
            }
        }
        
        /// <remarks/>
        public bool GeneraEsposizione {
            get {
                return this.generaEsposizioneField;
            }
            set {
                this.generaEsposizioneField = value;
            }
        }
        
        /// <remarks/>
        public bool InvioDocumentoDiretto {
            get {
                return this.invioDocumentoDirettoField;
            }
            set {
                this.invioDocumentoDirettoField = value;
            }
        }
        
        /// <remarks/>
        public bool BloccoEmissione {
            get {
                return this.bloccoEmissioneField;
            }
            set {
                this.bloccoEmissioneField = value;
            }
        }
        
        /// <remarks/>
        public bool Stampa {
            get {
                return this.stampaField;
            }
            set {
                this.stampaField = value;
            }
        }
        
        /// <remarks/>
        public string StampaModulo {
            get {
                return this.stampaModuloField;
            }
            set {
                this.stampaModuloField = value;
            }
        }
        
        /// <remarks/>
        public bool StampaModuloPersonalizzato {
            get {
                return this.stampaModuloPersonalizzatoField;
            }
            set {
                this.stampaModuloPersonalizzatoField = value;
            }
        }
        
        /// <remarks/>
        public string StampaNomeModuloCustom {
            get {
                return this.stampaNomeModuloCustomField;
            }
            set {
                this.stampaNomeModuloCustomField = value;
            }
        }
        
        /// <remarks/>
        public string StampaModuloNumeroRigheTXT {
            get {
                return this.stampaModuloNumeroRigheTXTField;
            }
            set {
                this.stampaModuloNumeroRigheTXTField = value;
            }
        }
        
        /// <remarks/>
        public bool StampaNoteClienteNelCorpo {
            get {
                return this.stampaNoteClienteNelCorpoField;
            }
            set {
                this.stampaNoteClienteNelCorpoField = value;
            }
        }
        
        /// <remarks/>
        public string StampaTipoIntestazione {
            get {
                return this.stampaTipoIntestazioneField;
            }
            set {
                this.stampaTipoIntestazioneField = value;
            }
        }
        
        /// <remarks/>
        public int StampaNumeroCopie {
            get {
                return this.stampaNumeroCopieField;
            }
            set {
                this.stampaNumeroCopieField = value;
            }
        }
        
        /// <remarks/>
        public int StampaNumeroCopieContoCessione {
            get {
                return this.stampaNumeroCopieContoCessioneField;
            }
            set {
                this.stampaNumeroCopieContoCessioneField = value;
            }
        }
        
        /// <remarks/>
        public bool StampaRichiestaConferma {
            get {
                return this.stampaRichiestaConfermaField;
            }
            set {
                this.stampaRichiestaConfermaField = value;
            }
        }
        
        /// <remarks/>
        public bool StampaRichiestaFirma {
            get {
                return this.stampaRichiestaFirmaField;
            }
            set {
                this.stampaRichiestaFirmaField = value;
            }
        }
        
        /// <remarks/>
        public bool StampaRichiestaFirmaNominativo {
            get {
                return this.stampaRichiestaFirmaNominativoField;
            }
            set {
                this.stampaRichiestaFirmaNominativoField = value;
            }
        }
        
        /// <remarks/>
        public string StampaNomeFileOutputCustom {
            get {
                return this.stampaNomeFileOutputCustomField;
            }
            set {
                this.stampaNomeFileOutputCustomField = value;
            }
        }
        
        /// <remarks/>
        public string StampaCodiceReportAccodamento {
            get {
                return this.stampaCodiceReportAccodamentoField;
            }
            set {
                this.stampaCodiceReportAccodamentoField = value;
            }
        }
        
        /// <remarks/>
        public bool StampaSoloReportAccodamento {
            get {
                return this.stampaSoloReportAccodamentoField;
            }
            set {
                this.stampaSoloReportAccodamentoField = value;
            }
        }
        
        /// <remarks/>
        public bool StampaMandaCopiaEmail {
            get {
                return this.stampaMandaCopiaEmailField;
            }
            set {
                this.stampaMandaCopiaEmailField = value;
            }
        }
        
        /// <remarks/>
        public string StampaMandaCopiaEmailDestinatari {
            get {
                return this.stampaMandaCopiaEmailDestinatariField;
            }
            set {
                this.stampaMandaCopiaEmailDestinatariField = value;
            }
        }
        
        /// <remarks/>
        public string StampaMandaCopiaEmailOggetto {
            get {
                return this.stampaMandaCopiaEmailOggettoField;
            }
            set {
                this.stampaMandaCopiaEmailOggettoField = value;
            }
        }
        
        /// <remarks/>
        public string StampaMandaCopiaEmailCorpo {
            get {
                return this.stampaMandaCopiaEmailCorpoField;
            }
            set {
                this.stampaMandaCopiaEmailCorpoField = value;
            }
        }
        
        /// <remarks/>
        public bool Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        /// <remarks/>
        public string EmailModulo {
            get {
                return this.emailModuloField;
            }
            set {
                this.emailModuloField = value;
            }
        }
        
        /// <remarks/>
        public bool EmailModuloPersonalizzato {
            get {
                return this.emailModuloPersonalizzatoField;
            }
            set {
                this.emailModuloPersonalizzatoField = value;
            }
        }
        
        /// <remarks/>
        public string EmailNomeModuloCustom {
            get {
                return this.emailNomeModuloCustomField;
            }
            set {
                this.emailNomeModuloCustomField = value;
            }
        }
        
        /// <remarks/>
        public string EmailModuloNumeroRigheTXT {
            get {
                return this.emailModuloNumeroRigheTXTField;
            }
            set {
                this.emailModuloNumeroRigheTXTField = value;
            }
        }
        
        /// <remarks/>
        public bool EmailNoteClienteNelCorpo {
            get {
                return this.emailNoteClienteNelCorpoField;
            }
            set {
                this.emailNoteClienteNelCorpoField = value;
            }
        }
        
        /// <remarks/>
        public string EmailTipoIntestazione {
            get {
                return this.emailTipoIntestazioneField;
            }
            set {
                this.emailTipoIntestazioneField = value;
            }
        }
        
        /// <remarks/>
        public bool EmailRichiestaConferma {
            get {
                return this.emailRichiestaConfermaField;
            }
            set {
                this.emailRichiestaConfermaField = value;
            }
        }
        
        /// <remarks/>
        public bool EmailRichiestaFirma {
            get {
                return this.emailRichiestaFirmaField;
            }
            set {
                this.emailRichiestaFirmaField = value;
            }
        }
        
        /// <remarks/>
        public bool EmailRichiestaFirmaNominativo {
            get {
                return this.emailRichiestaFirmaNominativoField;
            }
            set {
                this.emailRichiestaFirmaNominativoField = value;
            }
        }
        
        /// <remarks/>
        public string EmailCodiceReportAccodamento {
            get {
                return this.emailCodiceReportAccodamentoField;
            }
            set {
                this.emailCodiceReportAccodamentoField = value;
            }
        }
        
        /// <remarks/>
        public bool EmailSoloReportAccodamento {
            get {
                return this.emailSoloReportAccodamentoField;
            }
            set {
                this.emailSoloReportAccodamentoField = value;
            }
        }
        
        /// <remarks/>
        public string EmailDestinatari {
            get {
                return this.emailDestinatariField;
            }
            set {
                this.emailDestinatariField = value;
            }
        }
        
        /// <remarks/>
        public string EmailOggetto {
            get {
                return this.emailOggettoField;
            }
            set {
                this.emailOggettoField = value;
            }
        }
        
        /// <remarks/>
        public string EmailCorpo {
            get {
                return this.emailCorpoField;
            }
            set {
                this.emailCorpoField = value;
            }
        }
        
        /// <remarks/>
        public string EmailNomeFileOutputCustom {
            get {
                return this.emailNomeFileOutputCustomField;
            }
            set {
                this.emailNomeFileOutputCustomField = value;
            }
        }

        /// <remarks/>
        public bool StampaRispostePrePostDocumentoNelCorpo
        {
            get
            {
                return this.stampaRispostePrePostDocumentoNelCorpoField;
            }
            set
            {
                this.stampaRispostePrePostDocumentoNelCorpoField = value;
            }
        }

        /// <remarks/>
        public bool StampaScontoInRigaDocumento
        {
            get
            {
                return this.stampaScontoInRigaDocumentoField;
            }
            set
            {
                this.stampaScontoInRigaDocumentoField = value;
            }
        }

        /// <remarks/>
        public bool StampaPrezzoInRigaDocumento
        {
            get
            {
                return this.stampaPrezzoInRigaDocumentoField;
            }
            set
            {
                this.stampaPrezzoInRigaDocumentoField = value;
            }
        }

        /// <remarks/>
        public bool EmailRispostePrePostDocumentoNelCorpo
        {
            get
            {
                return this.emailRispostePrePostDocumentoNelCorpoField;
            }
            set
            {
                this.emailRispostePrePostDocumentoNelCorpoField = value;
            }
        }

        /// <remarks/>
        public bool EmailScontoInRigaDocumento
        {
            get
            {
                return this.emailScontoInRigaDocumentoField;
            }
            set
            {
                this.emailScontoInRigaDocumentoField = value;
            }
        }

        /// <remarks/>
        public bool EmailPrezzoInRigaDocumento
        {
            get
            {
                return this.emailPrezzoInRigaDocumentoField;
            }
            set
            {
                this.emailPrezzoInRigaDocumentoField = value;
            }
        }
    }
}
