/*
 * Wraps a point feature of the LM_SO_SYMBOL class and exposes three nullable Int64 attributes:
 * FID_SO_SINGLE_OBJECT, ID_PLAN_CATEGORY and UFID. Each getter maps a database null to null.
 * GetSoSingleObject follows FID_SO_SINGLE_OBJECT to the parent LM_SO_SINGLE_OBJECT feature. The
 * static members validate features and classes by name, ignoring case. They also create a new
 * LM_SO_SYMBOL feature through the connection, or load existing ones by one FID or an array of
 * FIDs.
 */
namespace BELDERIX.IM.CH.LandCH.API
{
  using System;
  using Autodesk.Map.IM.Data;
  using Autodesk.Map.IM.Modules.Common.API;
  using Attribute = Autodesk.Map.IM.Data.Attribute;

  /// <summary>
  /// Symbolpositionen [-]
  /// Objektart: LM_SO_SYMBOL
  /// Geometrietyp: Point
  /// </summary>
  [Autodesk.Map.IM.Modules.Common.API.FeatureItemAttribute("LM_SO_SYMBOL")]
  public class SoSymbol : PointFeatureItem
  {
    public const string FEATURE_CLASS_NAME = "LM_SO_SYMBOL";
    /// <summary>
    /// This attribute holds the FID of the parent LM_SO_SINGLE_OBJECT feature. GetSoSingleObject
    /// reads it through SoSingleObjectFID.
    /// </summary>
    public const string ATTRIBUTE_FID_SO_SINGLE_OBJECT = "FID_SO_SINGLE_OBJECT";
    public const string ATTRIBUTE_ID_PLAN_CATEGORY = "ID_PLAN_CATEGORY";
    public const string ATTRIBUTE_UFID = "UFID";
    private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(SoSymbol));

    public SoSymbol(Feature feature) : base(feature) { }

    /// <summary>
    /// Referenz-ID mit LM_SO_SINGLE_OBJECT [-]
    /// </summary>
    [Autodesk.Map.IM.Modules.Common.API.FeatureAttributeAttribute("FID_SO_SINGLE_OBJECT")]
    [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_SO_SYMBOL", "FID_SO_SINGLE_OBJECT")]
    public Int64? SoSingleObjectFID
    {
      set { Feature.Attributes[ATTRIBUTE_FID_SO_SINGLE_OBJECT].Value = value; }
      get
      {
        Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_SO_SINGLE_OBJECT];
        // A database null becomes null, which tells GetSoSingleObject there is no parent to load.
        return attribute.IsDBNull ? (Int64?)null : attribute.ValueLong;
      }
    }

    /// <summary>
    /// Referenz-ID der Nutzungsarten [-]
    /// </summary>
    [Autodesk.Map.IM.Modules.Common.API.FeatureAttributeAttribute("ID_PLAN_CATEGORY")]
    [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_SO_SYMBOL", "ID_PLAN_CATEGORY")]
    public Int64? PlanCategoryID
    {
      set { Feature.Attributes[ATTRIBUTE_ID_PLAN_CATEGORY].Value = value; }
      get
      {
        Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_PLAN_CATEGORY];
        return attribute.IsDBNull ? (Int64?)null : attribute.ValueLong;
      }
    }

    /// <summary>
    /// Eindeutige Identität [-]
    /// </summary>
    [Autodesk.Map.IM.Modules.Common.API.FeatureAttributeAttribute("UFID")]
    [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_SO_SYMBOL", "UFID")]
    public Int64? UFID
    {
      set { Feature.Attributes[ATTRIBUTE_UFID].Value = value; }
      get
      {
        Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
        return attribute.IsDBNull ? (Int64?)null : attribute.ValueLong;
      }
    }

    /// <summary>
    /// The attribute declares the relation: the parent's FID column is matched to this feature's
    /// FID_SO_SINGLE_OBJECT.
    /// </summary>
    [Autodesk.Map.IM.Modules.Common.API.ParentRelationAttribute("LM_SO_SINGLE_OBJECT", "FID", "FID_SO_SINGLE_OBJECT")]
    public SoSingleObject GetSoSingleObject()
    {
      // With no parent FID set, the method returns null without querying the connection.
      if (!SoSingleObjectFID.HasValue)
      {
        return null;
      }
      // The parent is loaded from LM_SO_SINGLE_OBJECT using the instance's Connection and the
      // stored FID value. For example, an FID_SO_SINGLE_OBJECT of 42 loads the feature with FID
      // 42.
      return FeatureItem.Get<SoSingleObject>(Connection, "LM_SO_SINGLE_OBJECT", SoSingleObjectFID.Value);
    }


    protected override bool IsValidFeatureClass(FeatureClass featureClass)
    {
      if (featureClass == null) { Log.Debug("argument is null"); return false; }
      if (Log.IsDebugEnabled) { Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name); }
      // The name check ignores case under the invariant culture, so "Lm_So_Symbol" is accepted.
      return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
    }

    public static bool IsValidFeature(Feature feature)
    {
      if (feature == null) { Log.Debug("argument is null"); return false; }
      // The debug message formats the FeatureClass object itself, while the comparison below uses
      // its Name.
      if (Log.IsDebugEnabled) { Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass); }
      return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
    }

    public static SoSymbol CreateNew(TBConnection connection)
    {
      if (connection == null) { throw new ArgumentNullException("connection"); }
      FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
      // A connection without LM_SO_SYMBOL raises FeatureClassNotFoundException before any feature
      // is created.
      if (fc == null) { throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME); }
      Feature feature = fc.CreateFeature();
      // The new feature is wrapped directly. Its attributes are whatever CreateFeature gave it
      // until the setters are used.
      return new SoSymbol(feature);
    }

    public static SoSymbol Get(TBConnection connection, long fid)
    {
      FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
      Feature feature = fc.GetFeature(fid);
      if (feature == null)
        return null;

      return new SoSymbol(feature);
    }

    public static FeatureItemCollection<SoSymbol> Get(TBConnection connection, long[] fids)
    {
      // The FIDs array is passed unchanged to the generic batch lookup for LM_SO_SYMBOL.
      return FeatureItem.Get<SoSymbol, FeatureItemCollection<SoSymbol>>(connection, FEATURE_CLASS_NAME, fids);
    }
  }
}
