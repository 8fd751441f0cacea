namespace BELDERIX.IM.CH.AVGBS.Converter.Domain {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.interlis.ch/INTERLIS2.2")]
    public class ArcPoint {
        
        private double c1Field;
        
        private double c2Field;

        private double c3Field;

        private bool c3FieldSpecified;

        private double a1Field;
        
        private double a2Field;
        
        private double rField;

        private bool rFieldSpecified;
        
        public void SetC3(double? newValue) {
          this.c3FieldSpecified = newValue != null;
          this.c3Field = newValue.GetValueOrDefault();
        }
        
        public void SetR(double? newValue) {
          this.rFieldSpecified = newValue != null;
          this.rField = newValue.GetValueOrDefault();
        }

        public double C1 {
            get {
                return this.c1Field;
            }
            set {
                this.c1Field = value;
            }
        }
        
        public double C2 {
            get {
                return this.c2Field;
            }
            set {
                this.c2Field = value;
            }
        }
        
        public double C3 {
            get {
                return this.c3Field;
            }
            set {
                this.c3Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool C3Specified {
            get {
                return this.c3FieldSpecified;
            }
            set {
                this.c3FieldSpecified = value;
            }
        }

        public double A1 {
            get {
                return this.a1Field;
            }
            set {
                this.a1Field = value;
            }
        }
        
        public double A2 {
            get {
                return this.a2Field;
            }
            set {
                this.a2Field = value;
            }
        }
        
        public double R {
            get {
                return this.rField;
            }
            set {
                this.rField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RSpecified {
            get {
                return this.rFieldSpecified;
            }
            set {
                this.rFieldSpecified = value;
            }
        }
    }
}
