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
    TypeName = "GB2AV.Eigentumsverhaeltnis.RechtPerson",
    Namespace = "http://www.interlis.ch/INTERLIS2.2"
)]
[Serializable()]
[GeneratedCode("xsd", "2.0.50727.1432")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
public class GB2AVEigentumsverhaeltnisRechtPerson
{
    private string _anteilZaehlerField;
    private string _anteilNennerField;
    private string _bemerkungenField;
    private GB2AVEigentumsverhaeltnisRechtPersonBetroffenesGrundstueck _betroffenesGrundstueckField;
    private GB2AVEigentumsverhaeltnisRechtPersonArt _artField;
    private bool _artFieldSpecified;
    private GB2AVEigentumsverhaeltnisRechtPersonBerechtigter _berechtigterField;

    /// <remarks/>
    [XmlElement(DataType = "integer")]
    public string AnteilZaehler
    {
        get { return _anteilZaehlerField; }
        set { _anteilZaehlerField = value; }
    }

    /// <remarks/>
    [XmlElement(DataType = "integer")]
    public string AnteilNenner
    {
        get { return _anteilNennerField; }
        set { _anteilNennerField = value; }
    }

    /// <remarks/>
    public string Bemerkungen
    {
        get { return _bemerkungenField; }
        set { _bemerkungenField = value; }
    }

    /// <remarks/>
    public GB2AVEigentumsverhaeltnisRechtPersonBetroffenesGrundstueck betroffenesGrundstueck
    {
        get { return _betroffenesGrundstueckField; }
        set { _betroffenesGrundstueckField = value; }
    }

    /// <remarks/>
    public GB2AVEigentumsverhaeltnisRechtPersonArt Art
    {
        get { return _artField; }
        set { _artField = value; }
    }

    /// <remarks/>
    [XmlIgnore()]
    public bool ArtSpecified
    {
        get { return _artFieldSpecified; }
        set { _artFieldSpecified = value; }
    }

    /// <remarks/>
    public GB2AVEigentumsverhaeltnisRechtPersonBerechtigter Berechtigter
    {
        get { return _berechtigterField; }
        set { _berechtigterField = value; }
    }
}
