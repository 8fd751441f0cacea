namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public class DataSection {
        
        private object[] itemsField;

        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_ABWASSER_2020_LV95.SIA405_Abwasser_LK", typeof(SIA405_ABWASSER_2020_LV95SIA405_Abwasser_LK))]
        [System.Xml.Serialization.XmlElementAttribute("SIA405_Base_Abwasser_LV95.Administration", typeof(SIA405_Base_Abwasser_LV95Administration))]
        [System.Xml.Serialization.XmlElementAttribute("VSA_KEK_2020_LV95.KEK", typeof(VSA_KEK_2020_LV95KEK))]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.interlis.ch/INTERLIS2.3")]
    public class OidSpace {
        
        private string nAMEField;
        
        private string oIDDOMAINField;
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string NAME {
            get {
                return this.nAMEField;
            }
            set {
                this.nAMEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string OIDDOMAIN {
            get {
                return this.oIDDOMAINField;
            }
            set {
                this.oIDDOMAINField = value;
            }
        }
    }
}
