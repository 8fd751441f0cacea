namespace BELDERIX.IM.CH.AVGBS.Converter.Domain {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.Vollzugsgegenstaende", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVVollzugsgegenstaende {
        
        private GB2AVVollzugsgegenstaendeGB2AVVollzugsgegenstaendeVollzugsgegenstand[] itemsField;
        
        private string bIDField;
        
        private string tOPICSField;
        
        private string kINDField;
        
        private string sTARTSTATEField;
        
        private string eNDSTATEField;

        public void AddInterlisaxis(GB2AVVollzugsgegenstaendeGB2AVVollzugsgegenstaendeVollzugsgegenstand toAddVollzugsgegenstand)
        {
            this.itemsField = this.itemsField.AddItem(toAddVollzugsgegenstand);
        }
        
        public void AddInterlisaxis(System.Collections.Generic.IEnumerable<GB2AVVollzugsgegenstaendeGB2AVVollzugsgegenstaendeVollzugsgegenstand> toAddVollzugsgegenstandRange)
        {
            this.itemsField = this.itemsField.AddItem(toAddVollzugsgegenstandRange);
        }
        
        public void RemoveInterlisaxis(GB2AVVollzugsgegenstaendeGB2AVVollzugsgegenstaendeVollzugsgegenstand toRemoveVollzugsgegenstand)
        {
            this.itemsField = this.itemsField.RemoveItem(toRemoveVollzugsgegenstand);
        }
        
        public void RemoveInterlisaxis(System.Collections.Generic.IEnumerable<GB2AVVollzugsgegenstaendeGB2AVVollzugsgegenstaendeVollzugsgegenstand> toRemoveVollzugsgegenstandRange)
        {
            this.itemsField = this.itemsField.RemoveItem(toRemoveVollzugsgegenstandRange);
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("GB2AV.Vollzugsgegenstaende.Vollzugsgegenstand")]
        public GB2AVVollzugsgegenstaendeGB2AVVollzugsgegenstaendeVollzugsgegenstand[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID {
            get {
                return this.bIDField;
            }
            set {
                this.bIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string TOPICS {
            get {
                return this.tOPICSField;
            }
            set {
                this.tOPICSField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string KIND {
            get {
                return this.kINDField;
            }
            set {
                this.kINDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string STARTSTATE {
            get {
                return this.sTARTSTATEField;
            }
            set {
                this.sTARTSTATEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ENDSTATE {
            get {
                return this.eNDSTATEField;
            }
            set {
                this.eNDSTATEField = value;
            }
        }
    }
}
