namespace TalleVio.Droid.ServizioZIReadWrite {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZI_DBServices")]
    public partial class DataInput_Get_String_FromClass {
        
        private string classNameField;
        
        private string codiceDispositivoField;
        
        private string[] parametriAggiuntiviField;
        
        private bool returnXMLField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClassName {
            get {
                return this.classNameField;
            }
            set {
                this.classNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CodiceDispositivo {
            get {
                return this.codiceDispositivoField;
            }
            set {
                this.codiceDispositivoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public string[] ParametriAggiuntivi {
            get {
                return this.parametriAggiuntiviField;
            }
            set {
                this.parametriAggiuntiviField = value;
            }
        }
        
        /// <remarks/>
        public bool ReturnXML {
            get {
                return this.returnXMLField;
            }
            set {
                this.returnXMLField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZI_DBServices")]
    public partial class DataInput_Get_String_FromClassOfPicking {
        
        private string classNameField;
        
        private string codiceDispositivoField;
        
        private double iD_PIKINGField;
        
        private string[] parametriAggiuntiviField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClassName {
            get {
                return this.classNameField;
            }
            set {
                this.classNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CodiceDispositivo {
            get {
                return this.codiceDispositivoField;
            }
            set {
                this.codiceDispositivoField = value;
            }
        }
        
        /// <remarks/>
        public double ID_PIKING {
            get {
                return this.iD_PIKINGField;
            }
            set {
                this.iD_PIKINGField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public string[] ParametriAggiuntivi {
            get {
                return this.parametriAggiuntiviField;
            }
            set {
                this.parametriAggiuntiviField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZI_DBServices")]
    public partial class DataInput_InsertXML_ToImport {
        
        private string codiceDispositivoField;
        
        private string tipoField;
        
        private string xML_ContentField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CodiceDispositivo {
            get {
                return this.codiceDispositivoField;
            }
            set {
                this.codiceDispositivoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Tipo {
            get {
                return this.tipoField;
            }
            set {
                this.tipoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string XML_Content {
            get {
                return this.xML_ContentField;
            }
            set {
                this.xML_ContentField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZI_DBServices")]
    public partial class DataOutput_String {
        
        private string erroreField;
        
        private string returnValueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string errore {
            get {
                return this.erroreField;
            }
            set {
                this.erroreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string returnValue {
            get {
                return this.returnValueField;
            }
            set {
                this.returnValueField = value;
            }
        }
    }
}
