namespace TalleVio.Droid.ZIService {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class DittaRequest {
        
        private string codiceDittaField;
        
        /// <remarks/>
        public string CodiceDitta {
            get {
                return this.codiceDittaField;
            }
            set {
                this.codiceDittaField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class UtenteRequest {
        
        private string codiceDittaField;
        
        private string utenteField;
        
        private string mailField;
        
        /// <remarks/>
        public string CodiceDitta {
            get {
                return this.codiceDittaField;
            }
            set {
                this.codiceDittaField = value;
            }
        }
        
        /// <remarks/>
        public string Utente {
            get {
                return this.utenteField;
            }
            set {
                this.utenteField = value;
            }
        }
        
        /// <remarks/>
        public string Mail {
            get {
                return this.mailField;
            }
            set {
                this.mailField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class UtenteStringRequest {
        
        private string codiceDittaField;
        
        private string utenteField;
        
        private string mailField;
        
        private string inputStringField;
        
        /// <remarks/>
        public string CodiceDitta {
            get {
                return this.codiceDittaField;
            }
            set {
                this.codiceDittaField = value;
            }
        }
        
        /// <remarks/>
        public string Utente {
            get {
                return this.utenteField;
            }
            set {
                this.utenteField = value;
            }
        }
        
        /// <remarks/>
        public string Mail {
            get {
                return this.mailField;
            }
            set {
                this.mailField = value;
            }
        }
        
        /// <remarks/>
        public string InputString {
            get {
                return this.inputStringField;
            }
            set {
                this.inputStringField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class PutGeoLocStore {
        
        private string codiceDittaField;
        
        private string utenteField;
        
        private string mailField;
        
        private string indirizzoField;
        
        private string latitudineField;
        
        private string longitudineField;
        
        /// <remarks/>
        public string CodiceDitta {
            get {
                return this.codiceDittaField;
            }
            set {
                this.codiceDittaField = value;
            }
        }
        
        /// <remarks/>
        public string Utente {
            get {
                return this.utenteField;
            }
            set {
                this.utenteField = value;
            }
        }
        
        /// <remarks/>
        public string Mail {
            get {
                return this.mailField;
            }
            set {
                this.mailField = value;
            }
        }
        
        /// <remarks/>
        public string Indirizzo {
            get {
                return this.indirizzoField;
            }
            set {
                this.indirizzoField = value;
            }
        }
        
        /// <remarks/>
        public string Latitudine {
            get {
                return this.latitudineField;
            }
            set {
                this.latitudineField = value;
            }
        }
        
        /// <remarks/>
        public string Longitudine {
            get {
                return this.longitudineField;
            }
            set {
                this.longitudineField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class PutMonitorRequest {
        
        private string codiceDittaField;
        
        private string utenteField;
        
        private string mailField;
        
        private string imeiField;
        
        private string xMLContentField;
        
        /// <remarks/>
        public string CodiceDitta {
            get {
                return this.codiceDittaField;
            }
            set {
                this.codiceDittaField = value;
            }
        }
        
        /// <remarks/>
        public string Utente {
            get {
                return this.utenteField;
            }
            set {
                this.utenteField = value;
            }
        }
        
        /// <remarks/>
        public string Mail {
            get {
                return this.mailField;
            }
            set {
                this.mailField = value;
            }
        }
        
        /// <remarks/>
        public string Imei {
            get {
                return this.imeiField;
            }
            set {
                this.imeiField = value;
            }
        }
        
        /// <remarks/>
        public string XMLContent {
            get {
                return this.xMLContentField;
            }
            set {
                this.xMLContentField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class DataOutput_String {
        
        private string erroreField;
        
        private string returnValueField;
        
        /// <remarks/>
        public string errore {
            get {
                return this.erroreField;
            }
            set {
                this.erroreField = value;
            }
        }
        
        /// <remarks/>
        public string returnValue {
            get {
                return this.returnValueField;
            }
            set {
                this.returnValueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class DataOutput_DateTime {
        
        private string erroreField;
        
        private System.DateTime returnValueField;
        
        /// <remarks/>
        public string errore {
            get {
                return this.erroreField;
            }
            set {
                this.erroreField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime returnValue {
            get {
                return this.returnValueField;
            }
            set {
                this.returnValueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class RemoteFileInfo {
        
        private string erroreField;
        
        private byte[] fileBytesField;
        
        /// <remarks/>
        public string errore {
            get {
                return this.erroreField;
            }
            set {
                this.erroreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")]
        public byte[] FileBytes {
            get {
                return this.fileBytesField;
            }
            set {
                this.fileBytesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class DataInput_Get_XML_StampeMaster {
        
        private STAMPE_MASTER tipoStampeField;
        
        private bool tipoStampeFieldSpecified;
        
        /// <remarks/>
        public STAMPE_MASTER TipoStampe {
            get {
                return this.tipoStampeField;
            }
            set {
                this.tipoStampeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TipoStampeSpecified {
            get {
                return this.tipoStampeFieldSpecified;
            }
            set {
                this.tipoStampeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum STAMPE_MASTER {
        
        /// <remarks/>
        MODULI,
        
        /// <remarks/>
        REPORT,
        
        /// <remarks/>
        ARCHIVI,
        
        /// <remarks/>
        REPORT_ARCHIVI,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class DownloadRequest {
        
        private string fileNameField;
        
        /// <remarks/>
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class DownloadRequestPersonalizzato {
        
        private string codiceDittaField;
        
        private string fileNameField;
        
        private STAMPE_PERS tipoField;
        
        private bool tipoFieldSpecified;
        
        /// <remarks/>
        public string CodiceDitta {
            get {
                return this.codiceDittaField;
            }
            set {
                this.codiceDittaField = value;
            }
        }
        
        /// <remarks/>
        public string FileName {
            get {
                return this.fileNameField;
            }
            set {
                this.fileNameField = value;
            }
        }
        
        /// <remarks/>
        public STAMPE_PERS Tipo {
            get {
                return this.tipoField;
            }
            set {
                this.tipoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TipoSpecified {
            get {
                return this.tipoFieldSpecified;
            }
            set {
                this.tipoFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum STAMPE_PERS {
        
        /// <remarks/>
        MODULI,
        
        /// <remarks/>
        REPORT,
    }
}
