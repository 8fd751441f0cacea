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
public class GB2AVGrundstuecksbeschriebLiegenschaftGemeinde
{
    private GB2AVGemeinde _gB2AVGemeindeField;

    /// <remarks/>
    [XmlElement("GB2AV.Gemeinde")]
    public GB2AVGemeinde GB2AVGemeinde
    {
        get { return _gB2AVGemeindeField; }
        set { _gB2AVGemeindeField = value; }
    }
}
