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
public class GB2AVGrundstuecksbeschriebLiegenschaftLetzteVollzogeneMutation
{
    private GB2AVMutationsNummer _gB2AVMutationsNummerField;

    /// <remarks/>
    [XmlElement("GB2AV.MutationsNummer")]
    public GB2AVMutationsNummer GB2AVMutationsNummer
    {
        get { return _gB2AVMutationsNummerField; }
        set { _gB2AVMutationsNummerField = value; }
    }
}
