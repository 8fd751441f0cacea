/*
 * Wraps a feature of the LM_SO_SURFACE_ELEMENT_L line-string class in a typed object. Its
 * properties read and write the ID_LINETYPE and UFID attributes of the wrapped Feature, turning
 * database nulls into null. The static factories either create a new feature through the
 * connection's class of that name or look up existing features by FID. IsValidFeature and
 * IsValidFeatureClass check that a feature or class carries that name. No state is kept besides
 * the wrapped feature and one logger shared by every instance.
 */
namespace BELDERIX.IM.CH.LandCH.API
{
  using Autodesk.Map.IM.Data;
  using Autodesk.Map.IM.Modules.Common.API;
  using System;
  using Attribute = Autodesk.Map.IM.Data.Attribute;

  /// <summary>
  /// Liniengeometrien Tabelle mit mindestens einem Eintrag pro SO_S_ELEMENT [-]
  /// Objektart: LM_SO_SURFACE_ELEMENT_L
  /// Geometrietyp: Line String
  /// </summary>
  [Autodesk.Map.IM.Modules.Common.API.FeatureItemAttribute("LM_SO_SURFACE_ELEMENT_L")]
  public class SoSurfaceElementLine : LineStringFeatureItem
  {
    /// <summary>
    /// This matches the name in FeatureItemAttribute. It is the key used in
    /// connection.FeatureClasses and the value both validity checks compare against, so the two
    /// must change together.
    /// </summary>
    public const string FEATURE_CLASS_NAME = "LM_SO_SURFACE_ELEMENT_L";
    public const string ATTRIBUTE_ID_LINETYPE = "ID_LINETYPE";
    public const string ATTRIBUTE_UFID = "UFID";
    private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(SoSurfaceElementLine));

    public SoSurfaceElementLine(Feature feature) : base(feature) { }

    /// <summary>
    /// Referenz-ID der Linientypen
    /// </summary>
    [Autodesk.Map.IM.Modules.Common.API.FeatureAttributeAttribute("ID_LINETYPE")]
    [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_SO_SURFACE_ELEMENT_L", "ID_LINETYPE")]
    public Int64? LinetypeID
    {
      // Assigning null here passes a null object to Attribute.Value. What that stores is up to the
      // attribute, not this class.
      set { Feature.Attributes[ATTRIBUTE_ID_LINETYPE].Value = value; }
      get
      {
        Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_LINETYPE];
        // IsDBNull is tested first, so a database null comes back as null instead of being read
        // through ValueLong.
        return attribute.IsDBNull ? (Int64?)null : attribute.ValueLong;
      }
    }

    /// <summary>
    /// Eindeutige Objektidentität [-]
    /// </summary>
    [Autodesk.Map.IM.Modules.Common.API.FeatureAttributeAttribute("UFID")]
    [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_SO_SURFACE_ELEMENT_L", "UFID")]
    public Int64? UFID
    {
      set { Feature.Attributes[ATTRIBUTE_UFID].Value = value; }
      get
      {
        Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
        return attribute.IsDBNull ? (Int64?)null : attribute.ValueLong;
      }
    }


    protected override bool IsValidFeatureClass(FeatureClass featureClass)
    {
      if (featureClass == null) { Log.Debug("argument is null"); return false; }
      // The IsDebugEnabled guard skips the string formatting when debug logging is off.
      if (Log.IsDebugEnabled) { Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name); }
      // Because the comparison is InvariantCultureIgnoreCase, a class named
      // "lm_so_surface_element_l" also passes.
      return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
    }

    public static bool IsValidFeature(Feature feature)
    {
      if (feature == null) { Log.Debug("argument is null"); return false; }
      if (Log.IsDebugEnabled) { Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass); }
      return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
    }

    public static SoSurfaceElementLine CreateNew(TBConnection connection)
    {
      if (connection == null) { throw new ArgumentNullException("connection"); }
      FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
      // If the connection has no class of this name, the method throws
      // FeatureClassNotFoundException instead of returning null.
      if (fc == null) { throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME); }
      Feature feature = fc.CreateFeature();
      return new SoSurfaceElementLine(feature);
    }

    public static SoSurfaceElementLine Get(TBConnection connection, long fid)
    {
      FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
      Feature feature = fc.GetFeature(fid);
      // An FID with no matching feature yields null rather than an exception, so callers must
      // check the result.
      if (feature == null)
        return null;

      return new SoSurfaceElementLine(feature);
    }

    public static FeatureItemCollection<SoSurfaceElementLine> Get(TBConnection connection, long[] fids)
    {
      // The batch lookup is handed to the generic FeatureItem.Get, keyed by this class name and
      // the given FIDs.
      return FeatureItem.Get<SoSurfaceElementLine, FeatureItemCollection<SoSurfaceElementLine>>(connection, FEATURE_CLASS_NAME, fids);
    }
  }
}
