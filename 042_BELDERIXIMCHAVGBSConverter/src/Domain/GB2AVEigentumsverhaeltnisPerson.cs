namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="GB2AV.Eigentumsverhaeltnis.Person", Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVEigentumsverhaeltnisPerson {
        
        private GB2AVEigentumsverhaeltnisPersonArt artField;

        private bool artFieldSpecified;

        private string nameField;

        private string vornameField;

        private string strasseField;

        private string hausnummerField;

        private string gebaeudeBezeichnungField;

        private string ortsteilField;

        private string pLZField;

        private string ortschaftField;

        private string landField;

        private string geburtsjahrField;

        private string geburtsmonatField;

        private string geburtstagField;

        private string zusatzinformationEmpfaengerField;

        private string postDienstleistungField;

        private GB2AVEigentumsverhaeltnisPersonGeschlecht geschlechtField;

        private bool geschlechtFieldSpecified;

        private string sitzField;

        private string ePIDField;

        private string uIDField;

        public void SetArt(GB2AVEigentumsverhaeltnisPersonArt? eigentumsverhaeltnisPersonArt) {
          this.artFieldSpecified = eigentumsverhaeltnisPersonArt != null;
          this.artField = eigentumsverhaeltnisPersonArt.GetValueOrDefault();
        }
        
        public void SetGeschlecht(GB2AVEigentumsverhaeltnisPersonGeschlecht? geschlecht) {
            this.geschlechtFieldSpecified = geschlecht != null;
            this.geschlechtField = geschlecht.GetValueOrDefault();
        }
        
        public GB2AVEigentumsverhaeltnisPersonArt Art {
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
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string Vorname {
            get {
                return this.vornameField;
            }
            set {
                this.vornameField = value;
            }
        }
        
        public string Strasse {
            get {
                return this.strasseField;
            }
            set {
                this.strasseField = value;
            }
        }
        
        public string Hausnummer {
            get {
                return this.hausnummerField;
            }
            set {
                this.hausnummerField = value;
            }
        }
        
        public string GebaeudeBezeichnung {
            get {
                return this.gebaeudeBezeichnungField;
            }
            set {
                this.gebaeudeBezeichnungField = value;
            }
        }
        
        public string Ortsteil {
            get {
                return this.ortsteilField;
            }
            set {
                this.ortsteilField = value;
            }
        }
        
        public string PLZ {
            get {
                return this.pLZField;
            }
            set {
                this.pLZField = value;
            }
        }
        
        public string Ortschaft {
            get {
                return this.ortschaftField;
            }
            set {
                this.ortschaftField = value;
            }
        }
        
        public string Land {
            get {
                return this.landField;
            }
            set {
                this.landField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Geburtsjahr {
            get {
                return this.geburtsjahrField;
            }
            set {
                this.geburtsjahrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Geburtsmonat {
            get {
                return this.geburtsmonatField;
            }
            set {
                this.geburtsmonatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string Geburtstag {
            get {
                return this.geburtstagField;
            }
            set {
                this.geburtstagField = value;
            }
        }
        
        public string ZusatzinformationEmpfaenger {
            get {
                return this.zusatzinformationEmpfaengerField;
            }
            set {
                this.zusatzinformationEmpfaengerField = value;
            }
        }
        
        public string PostDienstleistung {
            get {
                return this.postDienstleistungField;
            }
            set {
                this.postDienstleistungField = value;
            }
        }
        
        public GB2AVEigentumsverhaeltnisPersonGeschlecht Geschlecht {
            get {
                return this.geschlechtField;
            }
            set {
                this.geschlechtField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GeschlechtSpecified {
            get {
                return this.geschlechtFieldSpecified;
            }
            set {
                this.geschlechtFieldSpecified = value;
            }
        }
        
        public string Sitz {
            get {
                return this.sitzField;
            }
            set {
                this.sitzField = value;
            }
        }
        
        public string EPID {
            get {
                return this.ePIDField;
            }
            set {
                this.ePIDField = value;
            }
        }
        
        public string UID {
            get {
                return this.uIDField;
            }
            set {
                this.uIDField = value;
            }
        }
    }
}
