using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.AVGBS.Serialization;

/// <remarks/>
[XmlType(
    TypeName = "GB2AV.Eigentumsverhaeltnis.GemeinschaftTeilhaber",
    Namespace = "http://www.interlis.ch/INTERLIS2.2"
)]
[Serializable()]
[GeneratedCode("xsd", "2.0.50727.1432")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
public class GB2AVEigentumsverhaeltnisGemeinschaftTeilhaber
{
    private RoleType _gemeinschaftField;
    private RoleType _teilhaberField;

    /// <remarks/>
    public RoleType Gemeinschaft
    {
        get { return _gemeinschaftField; }
        set { _gemeinschaftField = value; }
    }

    /// <remarks/>
    public RoleType Teilhaber
    {
        get { return _teilhaberField; }
        set { _teilhaberField = value; }
    }
}
