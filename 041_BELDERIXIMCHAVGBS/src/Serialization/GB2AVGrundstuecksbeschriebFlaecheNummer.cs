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
public class GB2AVGrundstuecksbeschriebFlaecheNummer
{
    private GB2AVGrundstueckNummer _gB2AVGrundstueckNummerField;

    /// <remarks/>
    [XmlElement("GB2AV.GrundstueckNummer")]
    public GB2AVGrundstueckNummer GB2AVGrundstueckNummer
    {
        get { return _gB2AVGrundstueckNummerField; }
        set { _gB2AVGrundstueckNummerField = value; }
    }
}
