using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.AVGBS.Serialization;

/// <remarks/>
[XmlType(
    AnonymousType = true,
    Namespace = "http://www.interlis.ch/INTERLIS2.2"
)]
[Serializable()]
[GeneratedCode("xsd", "2.0.50727.1432")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
public class GB2AVEigentumsverhaeltnisRechtPersonBetroffenesGrundstueck
{
    private string _rEFField;
    private string _eXTREFField;
    private string _bIDField;
    private string _oRDER_POSField;

    /// <remarks/>
    [XmlAttribute()]
    public string REF
    {
        get { return _rEFField; }
        set { _rEFField = value; }
    }

    /// <remarks/>
    [XmlAttribute()]
    public string EXTREF
    {
        get { return _eXTREFField; }
        set { _eXTREFField = value; }
    }

    /// <remarks/>
    [XmlAttribute()]
    public string BID
    {
        get { return _bIDField; }
        set { _bIDField = value; }
    }

    /// <remarks/>
    [XmlAttribute(DataType = "positiveInteger")]
    public string ORDER_POS
    {
        get { return _oRDER_POSField; }
        set { _oRDER_POSField = value; }
    }
}
