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
public class GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil : GB2AVGrundstuecksbeschriebAnteil
{
    private string _tIDField;
    private string _bIDField;
    private string _oPERATIONField;

    /// <remarks/>
    [XmlAttribute()]
    public string TID
    {
        get { return _tIDField; }
        set { _tIDField = value; }
    }

    /// <remarks/>
    [XmlAttribute()]
    public string BID
    {
        get { return _bIDField; }
        set { _bIDField = value; }
    }

    /// <remarks/>
    [XmlAttribute()]
    public string OPERATION
    {
        get { return _oPERATIONField; }
        set { _oPERATIONField = value; }
    }
}
