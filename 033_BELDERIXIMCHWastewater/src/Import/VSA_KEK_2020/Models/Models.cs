using System;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.Models
{
    using System.Xml.Serialization;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.interlis.ch/INTERLIS2.3")]
[System.Xml.Serialization.XmlRootAttribute("TRANSFER", Namespace="http://www.interlis.ch/INTERLIS2.3", IsNullable=false)]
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
    
    public DataSection DATASECTION {
        get {
            return this.dATASECTIONField;
        }
        set {
            this.dATASECTIONField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.interlis.ch/INTERLIS2.3")]
public class HeaderSection {
    
    private Model[] mODELSField;
    
    private OidSpace[] oIDSPACESField;
    
    private string cOMMENTField;
    
    private decimal vERSIONField;
    
    private string sENDERField;
    
    public HeaderSection() {
        this.vERSIONField = 2.3M;
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("MODEL", IsNullable=false)]
    public Model[] MODELS {
        get {
            return this.mODELSField;
        }
        set {
            this.mODELSField = value;
        }
    }
    
    [System.Xml.Serialization.XmlArrayItemAttribute("OIDSPACE", IsNullable=false)]
    public OidSpace[] OIDSPACES {
        get {
            return this.oIDSPACESField;
        }
        set {
            this.oIDSPACESField = value;
        }
    }
    
    public string COMMENT {
        get {
            return this.cOMMENTField;
        }
        set {
            this.cOMMENTField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public decimal VERSION {
        get {
            return this.vERSIONField;
        }
        set {
            this.vERSIONField = value;
        }
    }
    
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

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.interlis.ch/INTERLIS2.3")]
public class Model {
    
    private string nAMEField;
    
    private string vERSIONField;
    
    private string uRIField;

    [System.Xml.Serialization.XmlAttributeAttribute(DataType="normalizedString")]
    public string NAME {
        get {
            return this.nAMEField;
        }
        set {
            this.nAMEField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute()]
    public string VERSION {
        get {
            return this.vERSIONField;
        }
        set {
            this.vERSIONField = value;
        }
    }
    
    [System.Xml.Serialization.XmlAttributeAttribute(DataType="anyURI")]
    public string URI {
        get {
            return this.uRIField;
        }
        set {
            this.uRIField = value;
        }
    }
}
}
