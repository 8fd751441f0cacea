using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.AVGBS.Serialization;

/// <remarks/>
[XmlType(
    TypeName = "GB2AV.Grundstuecksbeschrieb.AVBemerkung",
    Namespace = "http://www.interlis.ch/INTERLIS2.2"
)]
[Serializable()]
[GeneratedCode("xsd", "2.0.50727.1432")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
public class GB2AVGrundstuecksbeschriebAVBemerkung
{
    private GB2AVGrundstuecksbeschriebAVBemerkungArt _artField;
    private string _andereArtField;
    private string _bemerkungField;

    /// <remarks/>
    public GB2AVGrundstuecksbeschriebAVBemerkungArt Art
    {
        get { return _artField; }
        set { _artField = value; }
    }

    /// <remarks/>
    public string AndereArt
    {
        get { return _andereArtField; }
        set { _andereArtField = value; }
    }

    /// <remarks/>
    public string Bemerkung
    {
        get { return _bemerkungField; }
        set { _bemerkungField = value; }
    }
}
