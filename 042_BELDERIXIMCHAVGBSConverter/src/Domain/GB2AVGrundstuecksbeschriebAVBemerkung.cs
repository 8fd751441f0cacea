namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.Grundstuecksbeschrieb.AVBemerkung", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVGrundstuecksbeschriebAVBemerkung
    {

        private GB2AVGrundstuecksbeschriebAVBemerkungArt artField;

        private string andereArtField;

        private string bemerkungField;

        public bool IsPropertyDescription => true;

        public string GetTID()
        {
            return ((GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkung)this).TID;
        }

        public int GetArtIndex()
        {
            return (int)Art;
        }

        public void SetArtIndex(int artIndex)
        {
            Art = (GB2AVGrundstuecksbeschriebAVBemerkungArt)artIndex;
        }

        /// <remarks/>
        public GB2AVGrundstuecksbeschriebAVBemerkungArt Art
        {
            get
            {
                return this.artField;
            }
            set
            {
                this.artField = value;
            }
        }

        /// <remarks/>
        public string AndereArt
        {
            get
            {
                return this.andereArtField;
            }
            set
            {
                this.andereArtField = value;
            }
        }

        /// <remarks/>
        public string Bemerkung
        {
            get
            {
                return this.bemerkungField;
            }
            set
            {
                this.bemerkungField = value;
            }
        }
    }
}
