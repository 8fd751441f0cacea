using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.AVGBS.Serialization;

/// <remarks/>
[XmlType(
    TypeName = "GB2AV.Grundstuecksbeschrieb",
    Namespace = "http://www.interlis.ch/INTERLIS2.2"
)]
[Serializable()]
[GeneratedCode("xsd", "2.0.50727.1432")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
public class GB2AVGrundstuecksbeschrieb
{
    private object[] _itemsField;
    private string _bIDField;
    private string _tOPICSField;
    private string _kINDField;
    private string _sTARTSTATEField;
    private string _eNDSTATEField;

    /// <remarks/>
    [XmlElement("GB2AV.Grundstuecksbeschrieb.AVBemerkung", typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkung))]
    [XmlElement("GB2AV.Grundstuecksbeschrieb.AVBemerkungGrundstueck", typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAVBemerkungGrundstueck))]
    [XmlElement("GB2AV.Grundstuecksbeschrieb.Anteil", typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebAnteil))]
    [XmlElement("GB2AV.Grundstuecksbeschrieb.Flaeche", typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebFlaeche))]
    [XmlElement("GB2AV.Grundstuecksbeschrieb.Gebaeude", typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGebaeude))]
    [XmlElement("GB2AV.Grundstuecksbeschrieb.GrundstueckGebaeude", typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebGrundstueckGebaeude))]
    [XmlElement("GB2AV.Grundstuecksbeschrieb.Liegenschaft", typeof(GB2AVGrundstuecksbeschriebGB2AVGrundstuecksbeschriebLiegenschaft))]
    public object[] Items
    {
        get { return _itemsField; }
        set { _itemsField = value; }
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
    public string TOPICS
    {
        get { return _tOPICSField; }
        set { _tOPICSField = value; }
    }

    /// <remarks/>
    [XmlAttribute()]
    public string KIND
    {
        get { return _kINDField; }
        set { _kINDField = value; }
    }

    /// <remarks/>
    [XmlAttribute()]
    public string STARTSTATE
    {
        get { return _sTARTSTATEField; }
        set { _sTARTSTATEField = value; }
    }

    /// <remarks/>
    [XmlAttribute()]
    public string ENDSTATE
    {
        get { return _eNDSTATEField; }
        set { _eNDSTATEField = value; }
    }
}
