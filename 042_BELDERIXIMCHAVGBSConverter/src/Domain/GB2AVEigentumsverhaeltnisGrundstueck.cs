namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.Eigentumsverhaeltnis.Grundstueck", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVEigentumsverhaeltnisGrundstueck {
        
        private GB2AVGrundstuecksArtGB artField;

        private bool artFieldSpecified;

        private GB2AVEigentumsverhaeltnisGrundstueckNummer nummerField;
        
        public void SetArt(GB2AVGrundstuecksArtGB? grundstuecksArtGb) {
            this.artFieldSpecified = grundstuecksArtGb != null;
            this.artField = grundstuecksArtGb.GetValueOrDefault();
        }

        public GB2AVGrundstuecksArtGB Art {
            get {
                return this.artField;
            }
            set {
                this.artField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ArtSpecified {
            get {
                return this.artFieldSpecified;
            }
            set {
                this.artFieldSpecified = value;
            }
        }
        
        public GB2AVEigentumsverhaeltnisGrundstueckNummer Nummer {
            get {
                return this.nummerField;
            }
            set {
                this.nummerField = value;
            }
        }
    }
}
