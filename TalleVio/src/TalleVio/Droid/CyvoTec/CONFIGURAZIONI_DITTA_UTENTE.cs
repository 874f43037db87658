namespace TalleVio.Droid.CyvoTec {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class CONFIGURAZIONI_DITTA_UTENTE {
        
        private CONFIGURAZIONE_DITTA_UTENTE[] configurazioniField;
        
        /// <remarks/>
        public CONFIGURAZIONE_DITTA_UTENTE[] Configurazioni {
            get {
                return this.configurazioniField;
            }
            set {
                this.configurazioniField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class CONFIGURAZIONE_DITTA_UTENTE {
        
        private string chiaveField;
        
        private string valoreField;
        
        /// <remarks/>
        public string Chiave {
            get {
                return this.chiaveField;
            }
            set {
                this.chiaveField = value;
            }
        }
        
        /// <remarks/>
        public string Valore {
            get {
                return this.valoreField;
            }
            set {
                this.valoreField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class REPORTCONFIG_UTENTE {
        
        private string codiceReportField;
        
        private string codiceArchivioField;
        
        private bool conIntestazioneField;
        
        private bool personalizzatoField;
        
        private bool obbligatorioField;
        
        private string nomeFileOutputCustomField;
        
        /// <remarks/>
        public string CodiceReport {
            get {
                return this.codiceReportField;
            }
            set {
                this.codiceReportField = value;
            }
        }
        
        /// <remarks/>
        public string CodiceArchivio {
            get {
                return this.codiceArchivioField;
            }
            set {
                this.codiceArchivioField = value;
            }
        }
        
        /// <remarks/>
        public bool ConIntestazione {
            get {
                return this.conIntestazioneField;
            }
            set {
                this.conIntestazioneField = value;
            }
        }
        
        /// <remarks/>
        public bool Personalizzato {
            get {
                return this.personalizzatoField;
            }
            set {
                this.personalizzatoField = value;
            }
        }
        
        /// <remarks/>
        public bool Obbligatorio {
            get {
                return this.obbligatorioField;
            }
            set {
                this.obbligatorioField = value;
            }
        }
        
        /// <remarks/>
        public string NomeFileOutputCustom {
            get {
                return this.nomeFileOutputCustomField;
            }
            set {
                this.nomeFileOutputCustomField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class FUNZIONIREPORTCONFIG_UTENTE {
        
        private string codiceFunzioneField;
        
        private string codiceReportField;
        
        private string codiceArchivioField;
        
        private bool conIntestazioneField;
        
        private bool personalizzatoField;
        
        private bool richiestaConfermaField;
        
        private bool richiestaFirmaField;
        
        private bool richiestaFirmaNominativoField;
        
        private bool emailField;
        
        private string emailDestinatariField;
        
        private string emailOggettoField;
        
        private string emailCorpoField;
        
        private int numeroCopieField;
        
        private string nomeFileOutputCustomField;
        
        /// <remarks/>
        public string CodiceFunzione {
            get {
                return this.codiceFunzioneField;
            }
            set {
                this.codiceFunzioneField = value;
            }
        }
        
        /// <remarks/>
        public string CodiceReport {
            get {
                return this.codiceReportField;
            }
            set {
                this.codiceReportField = value;
            }
        }
        
        /// <remarks/>
        public string CodiceArchivio {
            get {
                return this.codiceArchivioField;
            }
            set {
                this.codiceArchivioField = value;
            }
        }
        
        /// <remarks/>
        public bool ConIntestazione {
            get {
                return this.conIntestazioneField;
            }
            set {
                this.conIntestazioneField = value;
            }
        }
        
        /// <remarks/>
        public bool Personalizzato {
            get {
                return this.personalizzatoField;
            }
            set {
                this.personalizzatoField = value;
            }
        }
        
        /// <remarks/>
        public bool RichiestaConferma {
            get {
                return this.richiestaConfermaField;
            }
            set {
                this.richiestaConfermaField = value;
            }
        }
        
        /// <remarks/>
        public bool RichiestaFirma {
            get {
                return this.richiestaFirmaField;
            }
            set {
                this.richiestaFirmaField = value;
            }
        }
        
        /// <remarks/>
        public bool RichiestaFirmaNominativo {
            get {
                return this.richiestaFirmaNominativoField;
            }
            set {
                this.richiestaFirmaNominativoField = value;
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
        public int NumeroCopie {
            get {
                return this.numeroCopieField;
            }
            set {
                this.numeroCopieField = value;
            }
        }
        
        /// <remarks/>
        public string NomeFileOutputCustom {
            get {
                return this.nomeFileOutputCustomField;
            }
            set {
                this.nomeFileOutputCustomField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class CONFIGURAZIONISUDOCUMENTIJSON_UTENTE {
        
        private string tipoDocumentoField;
        
        private string codiceDocumentoField;
        
        private string configurazioneField;
        
        private string jsonField;
        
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
        public string Configurazione {
            get {
                return this.configurazioneField;
            }
            set {
                this.configurazioneField = value;
            }
        }
        
        /// <remarks/>
        public string json {
            get {
                return this.jsonField;
            }
            set {
                this.jsonField = value;
            }
        }
    }
}
