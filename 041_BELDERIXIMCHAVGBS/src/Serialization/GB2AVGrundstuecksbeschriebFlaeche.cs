using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BELDERIX.IM.CH.AVGBS.Serialization;

/// <remarks/>
[XmlType(
    TypeName = "GB2AV.Grundstuecksbeschrieb.Flaeche",
    Namespace = "http://www.interlis.ch/INTERLIS2.2"
)]
[Serializable()]
[GeneratedCode("xsd", "2.0.50727.1432")]
[DebuggerStepThrough()]
[DesignerCategory("code")]
public class GB2AVGrundstuecksbeschriebFlaeche
{
    private double _flaechenmassField;
    private bool _flaechenmassFieldSpecified;
    private GB2AVGrundstuecksArtAV _grundstueckArtField;
    private bool _grundstueckArtFieldSpecified;
    private string _kantonaleUnterArtField;
    private GB2AVGrundstuecksbeschriebFlaecheGemeinde _gemeindeField;
    private GB2AVGrundstuecksbeschriebFlaecheLetzteVollzogeneMutation _letzteVollzogeneMutationField;
    private GB2AVGrundstuecksbeschriebFlaecheNummer _nummerField;
    private GB2AVGBPlan[] _gBPlaeneField;
    private GB2AVFlurname[] _flurnamenField;

    /// <remarks/>
    public double Flaechenmass
    {
        get { return _flaechenmassField; }
        set { _flaechenmassField = value; }
    }

    /// <remarks/>
    [XmlIgnore()]
    public bool FlaechenmassSpecified
    {
        get { return _flaechenmassFieldSpecified; }
        set { _flaechenmassFieldSpecified = value; }
    }

    /// <remarks/>
    public GB2AVGrundstuecksArtAV GrundstueckArt
    {
        get { return _grundstueckArtField; }
        set { _grundstueckArtField = value; }
    }

    /// <remarks/>
    [XmlIgnore()]
    public bool GrundstueckArtSpecified
    {
        get { return _grundstueckArtFieldSpecified; }
        set { _grundstueckArtFieldSpecified = value; }
    }

    /// <remarks/>
    public string KantonaleUnterArt
    {
        get { return _kantonaleUnterArtField; }
        set { _kantonaleUnterArtField = value; }
    }

    /// <remarks/>
    public GB2AVGrundstuecksbeschriebFlaecheGemeinde Gemeinde
    {
        get { return _gemeindeField; }
        set { _gemeindeField = value; }
    }

    /// <remarks/>
    public GB2AVGrundstuecksbeschriebFlaecheLetzteVollzogeneMutation letzteVollzogeneMutation
    {
        get { return _letzteVollzogeneMutationField; }
        set { _letzteVollzogeneMutationField = value; }
    }

    /// <remarks/>
    public GB2AVGrundstuecksbeschriebFlaecheNummer Nummer
    {
        get { return _nummerField; }
        set { _nummerField = value; }
    }

    /// <remarks/>
    [XmlArrayItem(IsNullable = false)]
    public GB2AVGBPlan[] GBPlaene
    {
        get { return _gBPlaeneField; }
        set { _gBPlaeneField = value; }
    }

    /// <remarks/>
    [XmlArrayItem(IsNullable = false)]
    public GB2AVFlurname[] Flurnamen
    {
        get { return _flurnamenField; }
        set { _flurnamenField = value; }
    }
}
