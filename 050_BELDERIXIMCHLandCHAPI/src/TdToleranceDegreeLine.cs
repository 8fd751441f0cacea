/*
 * Wraps a line-string feature of the LM_TD_TOLERANCEDEGREE_L class, whose only own attribute is
 * UFID, read as a nullable Int64 with database nulls mapped to null. IsValidFeatureClass and
 * IsValidFeature accept only a class or feature named LM_TD_TOLERANCEDEGREE_L, ignoring case.
 * CreateNew adds a new feature to that class through the connection. The two Get overloads load
 * existing features by one FID or an array of FIDs.
 */
namespace BELDERIX.IM.CH.LandCH.API
{
  using Autodesk.Map.IM.Data;
  using Autodesk.Map.IM.Modules.Common.API;
  using System;
  using Attribute = Autodesk.Map.IM.Data.Attribute;

  /// <summary>
  /// Leitlinie zur Festlegung der Grenzpunktnummern [-]
  /// Objektart: LM_TD_TOLERANCEDEGREE_L
  /// Geometrietyp: Line String
  /// </summary>
  [Autodesk.Map.IM.Modules.Common.API.FeatureItemAttribute("LM_TD_TOLERANCEDEGREE_L")]
  public class TdToleranceDegreeLine : LineStringFeatureItem
  {
    /// <summary>
    /// The class name appears again in FeatureItemAttribute. Both must stay equal, because this
    /// constant drives validation, creation and lookup.
    /// </summary>
    public const string FEATURE_CLASS_NAME = "LM_TD_TOLERANCEDEGREE_L";
    public const string ATTRIBUTE_UFID = "UFID";
    private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(TdToleranceDegreeLine));

    public TdToleranceDegreeLine(Feature feature) : base(feature) { }

    /// <summary>
    /// Eindeutige Identität [-]
    /// </summary>
    [Autodesk.Map.IM.Modules.Common.API.FeatureAttributeAttribute("UFID")]
    [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_TD_TOLERANCEDEGREE_L", "UFID")]
    public Int64? UFID
    {
      set { Feature.Attributes[ATTRIBUTE_UFID].Value = value; }
      get
      {
        Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
        // The IsDBNull check comes first so a database null returns null rather than a value read
        // through ValueLong.
        return attribute.IsDBNull ? (Int64?)null : attribute.ValueLong;
      }
    }


    protected override bool IsValidFeatureClass(FeatureClass featureClass)
    {
      if (featureClass == null) { Log.Debug("argument is null"); return false; }
      if (Log.IsDebugEnabled) { Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name); }
      // Case is ignored, so "lm_td_tolerancedegree_l" also passes.
      return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
    }

    public static bool IsValidFeature(Feature feature)
    {
      if (feature == null) { Log.Debug("argument is null"); return false; }
      if (Log.IsDebugEnabled) { Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass); }
      return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
    }

    public static TdToleranceDegreeLine CreateNew(TBConnection connection)
    {
      if (connection == null) { throw new ArgumentNullException("connection"); }
      FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
      // If the connection has no such class, FeatureClassNotFoundException is thrown.
      if (fc == null) { throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME); }
      Feature feature = fc.CreateFeature();
      return new TdToleranceDegreeLine(feature);
    }

    public static TdToleranceDegreeLine Get(TBConnection connection, long fid)
    {
      FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
      Feature feature = fc.GetFeature(fid);
      if (feature == null)
        return null;

      return new TdToleranceDegreeLine(feature);
    }

    public static FeatureItemCollection<TdToleranceDegreeLine> Get(TBConnection connection, long[] fids)
    {
      // The FIDs array goes unchanged to the generic batch lookup.
      return FeatureItem.Get<TdToleranceDegreeLine, FeatureItemCollection<TdToleranceDegreeLine>>(connection, FEATURE_CLASS_NAME, fids);
    }
  }
}
