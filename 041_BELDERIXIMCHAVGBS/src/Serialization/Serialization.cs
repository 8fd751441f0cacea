namespace BELDERIX.IM.CH.AVGBS.Serialization {
    using System.Xml.Serialization;

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.interlis.ch/INTERLIS2.2")]
    [System.Xml.Serialization.XmlRootAttribute("TRANSFER", Namespace="http://www.interlis.ch/INTERLIS2.2", IsNullable=false)]
    public class Transfer {
        
        private HeaderSection hEADERSECTIONField;
        
        private DataSection dATASECTIONField;

        
        public HeaderSection HEADERSECTION {
            get {
                return this.hEADERSECTIONField;
            }
            set {
                this.hEADERSECTIONField = value;
            }
        }

        /// <remarks/>
        public DataSection DATASECTION {
            get {
                return this.dATASECTIONField;
            }
            set {
                this.dATASECTIONField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class HeaderSection {
        
        private Entries[] aLIASField;
        
        private object cOMMENTField;
        
        private decimal vERSIONField;
        
        private string sENDERField;

        public HeaderSection() {
            this.vERSIONField = 2.2M;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("ENTRIES", IsNullable=false)]
        public Entries[] ALIAS {
            get {
                return this.aLIASField;
            }
            set {
                this.aLIASField = value;
            }
        }
        
        public object COMMENT {
            get {
                return this.cOMMENTField;
            }
            set {
                this.cOMMENTField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal VERSION {
            get {
                return this.vERSIONField;
            }
            set {
                this.vERSIONField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string SENDER {
            get {
                return this.sENDERField;
            }
            set {
                this.sENDERField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class Entries {
        
        private object[] itemsField;
        
        private string fORField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("DELENTRY", typeof(Delentry))]
        [System.Xml.Serialization.XmlElementAttribute("TAGENTRY", typeof(Tagentry))]
        [System.Xml.Serialization.XmlElementAttribute("VALENTRY", typeof(Valentry))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string FOR {
            get {
                return this.fORField;
            }
            set {
                this.fORField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class Delentry {
        
        private string tAGField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TAG {
            get {
                return this.tAGField;
            }
            set {
                this.tAGField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.Grundstuecksbeschrieb.Grundstueck", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVGrundstuecksbeschriebGrundstueck {
        
        private double flaechenmassField;
        
        private bool flaechenmassFieldSpecified;
        
        private GB2AVGrundstuecksArtAV grundstueckArtField;
        
        private bool grundstueckArtFieldSpecified;
        
        private string kantonaleUnterArtField;
        
        private GB2AVGrundstuecksbeschriebGrundstueckGemeinde gemeindeField;
        
        private GB2AVGrundstuecksbeschriebGrundstueckLetzteVollzogeneMutation letzteVollzogeneMutationField;
        
        private GB2AVGrundstuecksbeschriebGrundstueckNummer nummerField;
        
        private GB2AVGBPlan[] gBPlaeneField;
        
        private GB2AVFlurname[] flurnamenField;
        
        /// <remarks/>
        public double Flaechenmass {
            get {
                return this.flaechenmassField;
            }
            set {
                this.flaechenmassField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FlaechenmassSpecified {
            get {
                return this.flaechenmassFieldSpecified;
            }
            set {
                this.flaechenmassFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public GB2AVGrundstuecksArtAV GrundstueckArt {
            get {
                return this.grundstueckArtField;
            }
            set {
                this.grundstueckArtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GrundstueckArtSpecified {
            get {
                return this.grundstueckArtFieldSpecified;
            }
            set {
                this.grundstueckArtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string KantonaleUnterArt {
            get {
                return this.kantonaleUnterArtField;
            }
            set {
                this.kantonaleUnterArtField = value;
            }
        }
        
        /// <remarks/>
        public GB2AVGrundstuecksbeschriebGrundstueckGemeinde Gemeinde {
            get {
                return this.gemeindeField;
            }
            set {
                this.gemeindeField = value;
            }
        }
        
        /// <remarks/>
        public GB2AVGrundstuecksbeschriebGrundstueckLetzteVollzogeneMutation letzteVollzogeneMutation {
            get {
                return this.letzteVollzogeneMutationField;
            }
            set {
                this.letzteVollzogeneMutationField = value;
            }
        }

        /// <remarks/>
        public GB2AVGrundstuecksbeschriebGrundstueckNummer Nummer {
            get {
                return this.nummerField;
            }
            set {
                this.nummerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public GB2AVGBPlan[] GBPlaene {
            get {
                return this.gBPlaeneField;
            }
            set {
                this.gBPlaeneField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public GB2AVFlurname[] Flurnamen {
            get {
                return this.flurnamenField;
            }
            set {
                this.flurnamenField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVGrundstuecksbeschriebGrundstueckGemeinde {
        
        private GB2AVGemeinde gB2AVGemeindeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Gemeinde")]
        public GB2AVGemeinde GB2AVGemeinde {
            get {
                return this.gB2AVGemeindeField;
            }
            set {
                this.gB2AVGemeindeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.Gemeinde", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVGemeinde {
        
        private string nameField;
        
        private string bFSNrField;
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string BFSNr {
            get {
                return this.bFSNrField;
            }
            set {
                this.bFSNrField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVGrundstuecksbeschriebGrundstueckLetzteVollzogeneMutation {
        
        private GB2AVMutationsNummer gB2AVMutationsNummerField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.MutationsNummer")]
        public GB2AVMutationsNummer GB2AVMutationsNummer {
            get {
                return this.gB2AVMutationsNummerField;
            }
            set {
                this.gB2AVMutationsNummerField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.MutationsNummer", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVMutationsNummer {
        
        private string nummerField;
        
        private string nBIdentField;
        
        /// <remarks/>
        public string Nummer {
            get {
                return this.nummerField;
            }
            set {
                this.nummerField = value;
            }
        }

        /// <remarks/>
        public string NBIdent {
            get {
                return this.nBIdentField;
            }
            set {
                this.nBIdentField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVGrundstuecksbeschriebGrundstueckNummer {
        
        private GB2AVGrundstueckNummer gB2AVGrundstueckNummerField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.GrundstueckNummer")]
        public GB2AVGrundstueckNummer GB2AVGrundstueckNummer {
            get {
                return this.gB2AVGrundstueckNummerField;
            }
            set {
                this.gB2AVGrundstueckNummerField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.GrundstueckNummer", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVGrundstueckNummer {
        
        private string eGRIDField;
        
        private string nummerField;
        
        private string nummerZusatzField;
        
        private string amtField;
        
        private string subKreisField;
        
        private string losField;
        
        /// <remarks/>
        public string EGRID {
            get {
                return this.eGRIDField;
            }
            set {
                this.eGRIDField = value;
            }
        }

        /// <remarks/>
        public string Nummer {
            get {
                return this.nummerField;
            }
            set {
                this.nummerField = value;
            }
        }
        
        /// <remarks/>
        public string NummerZusatz {
            get {
                return this.nummerZusatzField;
            }
            set {
                this.nummerZusatzField = value;
            }
        }
        
        /// <remarks/>
        public string Amt {
            get {
                return this.amtField;
            }
            set {
                this.amtField = value;
            }
        }
        
        /// <remarks/>
        public string SubKreis {
            get {
                return this.subKreisField;
            }
            set {
                this.subKreisField = value;
            }
        }
        
        /// <remarks/>
        public string Los {
            get {
                return this.losField;
            }
            set {
                this.losField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.GBPlan", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVGBPlan {
        
        private string nummerField;
        
        private string nBIdentField;
        
        /// <remarks/>
        public string Nummer {
            get {
                return this.nummerField;
            }
            set {
                this.nummerField = value;
            }
        }
        
        /// <remarks/>
        public string NBIdent {
            get {
                return this.nBIdentField;
            }
            set {
                this.nBIdentField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.Flurname", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVFlurname {
        
        private string nameField;
        
        /// <remarks/>
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.Eigentumsverhaeltnis.berechtigtesGrundstueckRecht", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVEigentumsverhaeltnisberechtigtesGrundstueckRecht {
    }
}
