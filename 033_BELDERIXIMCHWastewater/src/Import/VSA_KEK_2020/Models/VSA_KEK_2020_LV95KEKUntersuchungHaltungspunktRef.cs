namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.interlis.ch/INTERLIS2.3")]
    public class VSA_KEK_2020_LV95KEKUntersuchungHaltungspunktRef
    {
        private string rEFField;

        private string bIDField;

        private string oRDER_POSField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string REF
        {
            get
            {
                return rEFField;
            }
            set
            {
                rEFField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BID
        {
            get
            {
                return bIDField;
            }
            set
            {
                bIDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "positiveInteger")]
        public string ORDER_POS
        {
            get
            {
                return oRDER_POSField;
            }
            set
            {
                oRDER_POSField = value;
            }
        }
    }
}
