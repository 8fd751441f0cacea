namespace BELDERIX.IM.CH.AVGBS.Converter.Domain
{
    using System.Xml.Serialization;

    /// <remarks />
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName = "GB2AV.Grundstuecksbeschrieb.Anteil", Namespace = "http://www.interlis.ch/INTERLIS2.2")]
    public class GB2AVGrundstuecksbeschriebAnteil {
	    
	    public void SetFlaechenmass(double? flaechenmass)
        {
		    this.flaechenmassFieldSpecified = flaechenmass.HasValue;
		    this.flaechenmassField = flaechenmass.GetValueOrDefault();
	    }
	
	    /// <remarks/>
    	
    	public RoleType flaeche {
    		get {
    			return this.flaecheField;
    		}
    		set {
    			this.flaecheField = value;
    		}
    	}
    	
    	/// <remarks/>
    	public RoleType liegt_auf {
    		get {
    			return this.liegt_aufField;
    		}
    		set {
    			this.liegt_aufField = value;
    		}
    	}
    	
    	/// <remarks/>
    	public double Flaechenmass {
    		get {
    			return this.flaechenmassField;
    		}
    		set {
    			this.flaechenmassField = value;
    		}
    	}

        /// <remarks />
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FlaechenmassSpecified
        {
            get
            {
                return this.flaechenmassFieldSpecified;
            }
            set
            {
                this.flaechenmassFieldSpecified = value;
            }
        }

        private RoleType flaecheField;

        private RoleType liegt_aufField;

        private double flaechenmassField;

        private bool flaechenmassFieldSpecified;
    }
}
