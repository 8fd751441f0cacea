/*
 * Wraps a label feature of the LM_TD_TOLERANCEDEGREE_TBL class and exposes its font size, text
 * style and UFID attributes as nullable Int64 values, with database nulls mapped to null.
 * TdToleranceDegree.GetTdTolerancedegreeLabels loads instances of this class by matching their
 * FID_PARENT to a tolerance degree's FID. The static members check a feature or class name against
 * LM_TD_TOLERANCEDEGREE_TBL, ignoring case. They also create a new label feature through the
 * connection and load existing ones by FID.
 */
namespace BELDERIX.IM.CH.LandCH.API
{
  using Autodesk.Map.IM.Data;
  using Autodesk.Map.IM.Modules.Common.API;
  using System;
  using Attribute = Autodesk.Map.IM.Data.Attribute;

  /// <summary>
  /// Achsparalleler Beschriftungstext zur Grenzpunktnummer im TOponor 
  /// Objektart: LM_TD_TOLERANCEDEGREE_TBL
  /// Geometrietyp: Point
  /// </summary>
  [Autodesk.Map.IM.Modules.Common.API.FeatureItemAttribute("LM_TD_TOLERANCEDEGREE_TBL")]
  public class TdTolerancedegreeLabel : LabelFeatureItem
  {
    /// <summary>
    /// This name is also passed as a literal in TdToleranceDegree.GetTdTolerancedegreeLabels, so
    /// renaming the class means changing both places.
    /// </summary>
    public const string FEATURE_CLASS_NAME = "LM_TD_TOLERANCEDEGREE_TBL";
    /// <summary>
    /// This attribute holds a reference ID into a font-size table. FontsizeID exposes it unchanged.
    /// </summary>
    public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
    public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
    public const string ATTRIBUTE_UFID = "UFID";
    private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(TdTolerancedegreeLabel));

    public TdTolerancedegreeLabel(Feature feature) : base(feature) { }

    /// <summary>
    /// Referenz-ID der Schriftgrößen [-]
    /// </summary>
    [Autodesk.Map.IM.Modules.Common.API.FeatureAttributeAttribute("ID_FONTSIZE")]
    [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_TD_TOLERANCEDEGREE_TBL", "ID_FONTSIZE")]
    public Int64? FontsizeID
    {
      set { Feature.Attributes[ATTRIBUTE_ID_FONTSIZE].Value = value; }
      get
      {
        Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
        // A database null returns null before ValueLong is read.
        return attribute.IsDBNull ? (Int64?)null : attribute.ValueLong;
      }
    }

    /// <summary>
    /// Referenz-ID für Textstile [-]
    /// </summary>
    [Autodesk.Map.IM.Modules.Common.API.FeatureAttributeAttribute("ID_TEXTSTYLE")]
    [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_TD_TOLERANCEDEGREE_TBL", "ID_TEXTSTYLE")]
    public Int64? TextstyleID
    {
      set { Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE].Value = value; }
      get
      {
        Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
        // As with the font size, an unset text style comes back as null.
        return attribute.IsDBNull ? (Int64?)null : attribute.ValueLong;
      }
    }

    /// <summary>
    /// Eindeutige Identität [-]
    /// </summary>
    [Autodesk.Map.IM.Modules.Common.API.FeatureAttributeAttribute("UFID")]
    [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_TD_TOLERANCEDEGREE_TBL", "UFID")]
    public Int64? Ufid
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
      if (Log.IsDebugEnabled) { Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name); }
      // The comparison ignores case under the invariant culture, so "LM_td_tolerancedegree_tbl"
      // matches.
      return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
    }

    public static bool IsValidFeature(Feature feature)
    {
      if (feature == null) { Log.Debug("argument is null"); return false; }
      // The log line formats the FeatureClass object, while the check below compares its Name.
      if (Log.IsDebugEnabled) { Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass); }
      return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
    }

    public static TdTolerancedegreeLabel CreateNew(TBConnection connection)
    {
      if (connection == null) { throw new ArgumentNullException("connection"); }
      FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
      // A connection without this class throws FeatureClassNotFoundException before CreateFeature
      // is reached.
      if (fc == null) { throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME); }
      Feature feature = fc.CreateFeature();
      // The new feature is wrapped as is. Nothing here links it to a tolerance degree, so callers
      // must set that link themselves.
      return new TdTolerancedegreeLabel(feature);
    }

    public static TdTolerancedegreeLabel Get(TBConnection connection, long fid)
    {
      FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
      Feature feature = fc.GetFeature(fid);
      if (feature == null)
        return null;

      return new TdTolerancedegreeLabel(feature);
    }

    public static FeatureItemCollection<TdTolerancedegreeLabel> Get(TBConnection connection, long[] fids)
    {
      // Batch loading by FID array is delegated to the generic FeatureItem.Get.
      return FeatureItem.Get<TdTolerancedegreeLabel, FeatureItemCollection<TdTolerancedegreeLabel>>(connection, FEATURE_CLASS_NAME, fids);
    }
  }
}
