namespace TalleVio.Droid.ServizioZIReadWrite {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZI_DBServices")]
    public partial class DataInput_Dispositivo {
        
        private bool aPesoField;

        private bool aPesoFieldSpecified;

        private string attributiField;

        private bool bloccaPikAnomaloField;

        private bool bloccaPikAnomaloFieldSpecified;

        private string cd_AgenteField;

        private string cd_CGCausaleField;

        private string cd_CGContoField;

        private string cd_DOVettoreField;

        private string cd_DO_AbitualeField;

        private string cd_DO_Pik_AnomalieField;

        private string cd_DO_Pik_FromField;

        private string cd_DO_Pik_ToField;

        private string cd_MGField;

        private string cd_xZI_DispositivoField;

        private bool ckDispAttField;

        private bool ckDispAttFieldSpecified;

        private bool ckDtIncassoField;

        private bool ckDtIncassoFieldSpecified;

        private int ckExpScadenzeField;

        private bool ckExpScadenzeFieldSpecified;

        private bool ckGesCessField;

        private bool ckGesCessFieldSpecified;

        private bool ckGesPrzField;

        private bool ckGesPrzFieldSpecified;

        private bool ckGesScoField;

        private bool ckGesScoFieldSpecified;

        private bool ckRegConAntDDTField;

        private bool ckRegConAntDDTFieldSpecified;

        private string descrizioneField;

        private int expTipoScadenzaField;

        private bool expTipoScadenzaFieldSpecified;

        private int ggDaAggAllaDtExpPerValListinoField;

        private bool ggDaAggAllaDtExpPerValListinoFieldSpecified;

        private int ggDaDetAllaDtExpPerNoteAgenteField;

        private bool ggDaDetAllaDtExpPerNoteAgenteFieldSpecified;

        private int ggExpPickingField;

        private bool ggExpPickingFieldSpecified;

        private int ggProdFreqField;

        private bool ggProdFreqFieldSpecified;

        private string ggVisField;

        private bool goPikToModificaField;

        private bool goPikToModificaFieldSpecified;

        private decimal impAbbField;

        private bool impAbbFieldSpecified;

        private int indice_UM_Di_PickingField;

        private bool indice_UM_Di_PickingFieldSpecified;

        private bool inserimentoDirettoField;

        private bool inserimentoDirettoFieldSpecified;

        private bool nascondiRigheDopoCheckField;

        private bool nascondiRigheDopoCheckFieldSpecified;

        private bool richiestaLottoField;

        private bool richiestaLottoFieldSpecified;

        private int seqSuGgVisField;

        private bool seqSuGgVisFieldSpecified;

        private int shefLifeField;

        private bool shefLifeFieldSpecified;

        private bool spuntabileManualmenteField;

        private bool spuntabileManualmenteFieldSpecified;

        private string tipoPikField;

        private float tolleranzaField;

        private bool tolleranzaFieldSpecified;

        private string valDDTField;

        private string cd_doportoField;

        /// <remarks/>
        public bool APeso {
            get {
                return this.aPesoField;
            }
            set {
                this.aPesoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool APesoSpecified {
            get {
                return this.aPesoFieldSpecified;
            }
            set {
                this.aPesoFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Attributi {
            get {
                return this.attributiField;
            }
            set {
                this.attributiField = value;
            }
        }

        /// <remarks/>
        public bool BloccaPikAnomalo {
            get {
                return this.bloccaPikAnomaloField;
            }
            set {
                this.bloccaPikAnomaloField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BloccaPikAnomaloSpecified {
            get {
                return this.bloccaPikAnomaloFieldSpecified;
            }
            set {
                this.bloccaPikAnomaloFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Cd_Agente {
            get {
                return this.cd_AgenteField;
            }
            set {
                this.cd_AgenteField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Cd_CGCausale {
            get {
                return this.cd_CGCausaleField;
            }
            set {
                this.cd_CGCausaleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Cd_CGConto {
            get {
                return this.cd_CGContoField;
            }
            set {
                this.cd_CGContoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Cd_DOVettore {
            get {
                return this.cd_DOVettoreField;
            }
            set {
                this.cd_DOVettoreField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Cd_DO_Abituale {
            get {
                return this.cd_DO_AbitualeField;
            }
            set {
                this.cd_DO_AbitualeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Cd_DO_Pik_Anomalie {
            get {
                return this.cd_DO_Pik_AnomalieField;
            }
            set {
                this.cd_DO_Pik_AnomalieField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Cd_DO_Pik_From {
            get {
                return this.cd_DO_Pik_FromField;
            }
            set {
                this.cd_DO_Pik_FromField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Cd_DO_Pik_To {
            get {
                return this.cd_DO_Pik_ToField;
            }
            set {
                this.cd_DO_Pik_ToField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Cd_MG {
            get {
                return this.cd_MGField;
            }
            set {
                this.cd_MGField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Cd_xZI_Dispositivo {
            get {
                return this.cd_xZI_DispositivoField;
            }
            set {
                this.cd_xZI_DispositivoField = value;
            }
        }

        /// <remarks/>
        public bool CkDispAtt {
            get {
                return this.ckDispAttField;
            }
            set {
                this.ckDispAttField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CkDispAttSpecified {
            get {
                return this.ckDispAttFieldSpecified;
            }
            set {
                this.ckDispAttFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool CkDtIncasso {
            get {
                return this.ckDtIncassoField;
            }
            set {
                this.ckDtIncassoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CkDtIncassoSpecified {
            get {
                return this.ckDtIncassoFieldSpecified;
            }
            set {
                this.ckDtIncassoFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int CkExpScadenze {
            get {
                return this.ckExpScadenzeField;
            }
            set {
                this.ckExpScadenzeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CkExpScadenzeSpecified {
            get {
                return this.ckExpScadenzeFieldSpecified;
            }
            set {
                this.ckExpScadenzeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool CkGesCess {
            get {
                return this.ckGesCessField;
            }
            set {
                this.ckGesCessField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CkGesCessSpecified {
            get {
                return this.ckGesCessFieldSpecified;
            }
            set {
                this.ckGesCessFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool CkGesPrz {
            get {
                return this.ckGesPrzField;
            }
            set {
                this.ckGesPrzField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CkGesPrzSpecified {
            get {
                return this.ckGesPrzFieldSpecified;
            }
            set {
                this.ckGesPrzFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool CkGesSco {
            get {
                return this.ckGesScoField;
            }
            set {
                this.ckGesScoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CkGesScoSpecified {
            get {
                return this.ckGesScoFieldSpecified;
            }
            set {
                this.ckGesScoFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool CkRegConAntDDT {
            get {
                return this.ckRegConAntDDTField;
            }
            set {
                this.ckRegConAntDDTField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CkRegConAntDDTSpecified {
            get {
                return this.ckRegConAntDDTFieldSpecified;
            }
            set {
                this.ckRegConAntDDTFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Descrizione {
            get {
                return this.descrizioneField;
            }
            set {
                this.descrizioneField = value;
            }
        }

        /// <remarks/>
        public int ExpTipoScadenza {
            get {
                return this.expTipoScadenzaField;
            }
            set {
                this.expTipoScadenzaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpTipoScadenzaSpecified {
            get {
                return this.expTipoScadenzaFieldSpecified;
            }
            set {
                this.expTipoScadenzaFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int GgDaAggAllaDtExpPerValListino {
            get {
                return this.ggDaAggAllaDtExpPerValListinoField;
            }
            set {
                this.ggDaAggAllaDtExpPerValListinoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GgDaAggAllaDtExpPerValListinoSpecified {
            get {
                return this.ggDaAggAllaDtExpPerValListinoFieldSpecified;
            }
            set {
                this.ggDaAggAllaDtExpPerValListinoFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int GgDaDetAllaDtExpPerNoteAgente {
            get {
                return this.ggDaDetAllaDtExpPerNoteAgenteField;
            }
            set {
                this.ggDaDetAllaDtExpPerNoteAgenteField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GgDaDetAllaDtExpPerNoteAgenteSpecified {
            get {
                return this.ggDaDetAllaDtExpPerNoteAgenteFieldSpecified;
            }
            set {
                this.ggDaDetAllaDtExpPerNoteAgenteFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int GgExpPicking {
            get {
                return this.ggExpPickingField;
            }
            set {
                this.ggExpPickingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GgExpPickingSpecified {
            get {
                return this.ggExpPickingFieldSpecified;
            }
            set {
                this.ggExpPickingFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int GgProdFreq {
            get {
                return this.ggProdFreqField;
            }
            set {
                this.ggProdFreqField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GgProdFreqSpecified {
            get {
                return this.ggProdFreqFieldSpecified;
            }
            set {
                this.ggProdFreqFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GgVis {
            get {
                return this.ggVisField;
            }
            set {
                this.ggVisField = value;
            }
        }

        /// <remarks/>
        public bool GoPikToModifica {
            get {
                return this.goPikToModificaField;
            }
            set {
                this.goPikToModificaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GoPikToModificaSpecified {
            get {
                return this.goPikToModificaFieldSpecified;
            }
            set {
                this.goPikToModificaFieldSpecified = value;
            }
        }

        /// <remarks/>
        public decimal ImpAbb {
            get {
                return this.impAbbField;
            }
            set {
                this.impAbbField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ImpAbbSpecified {
            get {
                return this.impAbbFieldSpecified;
            }
            set {
                this.impAbbFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int Indice_UM_Di_Picking {
            get {
                return this.indice_UM_Di_PickingField;
            }
            set {
                this.indice_UM_Di_PickingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Indice_UM_Di_PickingSpecified {
            get {
                return this.indice_UM_Di_PickingFieldSpecified;
            }
            set {
                this.indice_UM_Di_PickingFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool InserimentoDiretto {
            get {
                return this.inserimentoDirettoField;
            }
            set {
                this.inserimentoDirettoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InserimentoDirettoSpecified {
            get {
                return this.inserimentoDirettoFieldSpecified;
            }
            set {
                this.inserimentoDirettoFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool NascondiRigheDopoCheck {
            get {
                return this.nascondiRigheDopoCheckField;
            }
            set {
                this.nascondiRigheDopoCheckField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NascondiRigheDopoCheckSpecified {
            get {
                return this.nascondiRigheDopoCheckFieldSpecified;
            }
            set {
                this.nascondiRigheDopoCheckFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool RichiestaLotto {
            get {
                return this.richiestaLottoField;
            }
            set {
                this.richiestaLottoField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RichiestaLottoSpecified {
            get {
                return this.richiestaLottoFieldSpecified;
            }
            set {
                this.richiestaLottoFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int SeqSuGgVis {
            get {
                return this.seqSuGgVisField;
            }
            set {
                this.seqSuGgVisField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SeqSuGgVisSpecified {
            get {
                return this.seqSuGgVisFieldSpecified;
            }
            set {
                this.seqSuGgVisFieldSpecified = value;
            }
        }

        /// <remarks/>
        public int ShefLife {
            get {
                return this.shefLifeField;
            }
            set {
                this.shefLifeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShefLifeSpecified {
            get {
                return this.shefLifeFieldSpecified;
            }
            set {
                this.shefLifeFieldSpecified = value;
            }
        }

        /// <remarks/>
        public bool SpuntabileManualmente {
            get {
                return this.spuntabileManualmenteField;
            }
            set {
                this.spuntabileManualmenteField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SpuntabileManualmenteSpecified {
            get {
                return this.spuntabileManualmenteFieldSpecified;
            }
            set {
                this.spuntabileManualmenteFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TipoPik {
            get {
                return this.tipoPikField;
            }
            set {
                this.tipoPikField = value;
            }
        }

        /// <remarks/>
        public float Tolleranza {
            get {
                return this.tolleranzaField;
            }
            set {
                this.tolleranzaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TolleranzaSpecified {
            get {
                return this.tolleranzaFieldSpecified;
            }
            set {
                this.tolleranzaFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ValDDT {
            get {
                return this.valDDTField;
            }
            set {
                this.valDDTField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string cd_doporto {
            get {
                return this.cd_doportoField;
            }
            set {
                this.cd_doportoField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZI_DBServices")]
    public partial class DataInput_InsertBinary_ToImport {
        
        private string base64_ContentField;

        private string codiceDispositivoField;

        private string extField;

        private string nomeFileField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Base64_Content {
            get {
                return this.base64_ContentField;
            }
            set {
                this.base64_ContentField = value;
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Ext {
            get {
                return this.extField;
            }
            set {
                this.extField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NomeFile {
            get {
                return this.nomeFileField;
            }
            set {
                this.nomeFileField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ZI_DBServices")]
    public partial class DataOutput_Bool {
        
        private string erroreField;

        private bool returnValueField;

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
        public bool returnValue {
            get {
                return this.returnValueField;
            }
            set {
                this.returnValueField = value;
            }
        }
    }
}
