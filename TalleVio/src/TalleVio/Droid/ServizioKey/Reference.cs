namespace TalleVio.Droid.ServizioKey {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class STDT_Stampanti {
        
        private string cODICEField;
        
        private string descrizioneField;
        
        private string init_codeField;
        
        private string final_codeField;
        
        /// <remarks/>
        public string CODICE {
            get {
                return this.cODICEField;
            }
            set {
                this.cODICEField = value;
            }
        }
        
        /// <remarks/>
        public string descrizione {
            get {
                return this.descrizioneField;
            }
            set {
                this.descrizioneField = value;
            }
        }
        
        /// <remarks/>
        public string init_code {
            get {
                return this.init_codeField;
            }
            set {
                this.init_codeField = value;
            }
        }
        
        /// <remarks/>
        public string final_code {
            get {
                return this.final_codeField;
            }
            set {
                this.final_codeField = value;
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
        
        private string applicativoField;
        
        private string iMEIField;
        
        private string fileNameField;
        
        private long lengthField;
        
        private bool lengthFieldSpecified;
        
        private byte[] fileBytesField;
        
        /// <remarks/>
        public string Applicativo {
            get {
                return this.applicativoField;
            }
            set {
                this.applicativoField = value;
            }
        }
        
        /// <remarks/>
        public string IMEI {
            get {
                return this.iMEIField;
            }
            set {
                this.iMEIField = value;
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
        public long Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LengthSpecified {
            get {
                return this.lengthFieldSpecified;
            }
            set {
                this.lengthFieldSpecified = value;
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
    public partial class ResultOperation {
        
        private bool erroreField;
        
        private string messaggioField;
        
        /// <remarks/>
        public bool errore {
            get {
                return this.erroreField;
            }
            set {
                this.erroreField = value;
            }
        }
        
        /// <remarks/>
        public string messaggio {
            get {
                return this.messaggioField;
            }
            set {
                this.messaggioField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public partial class SendEmailRequest {
        
        private string applicativoField;
        
        private string iMEIField;
        
        private string destinatarioField;
        
        private string oggettoField;
        
        private string corpoField;
        
        /// <remarks/>
        public string Applicativo {
            get {
                return this.applicativoField;
            }
            set {
                this.applicativoField = value;
            }
        }
        
        /// <remarks/>
        public string IMEI {
            get {
                return this.iMEIField;
            }
            set {
                this.iMEIField = value;
            }
        }
        
        /// <remarks/>
        public string Destinatario {
            get {
                return this.destinatarioField;
            }
            set {
                this.destinatarioField = value;
            }
        }
        
        /// <remarks/>
        public string Oggetto {
            get {
                return this.oggettoField;
            }
            set {
                this.oggettoField = value;
            }
        }
        
        /// <remarks/>
        public string Corpo {
            get {
                return this.corpoField;
            }
            set {
                this.corpoField = value;
            }
        }
    }
}
