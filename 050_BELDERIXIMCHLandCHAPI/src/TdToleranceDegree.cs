/*
 * Wraps a non-spatial LM_TD_TOLERANCEDEGREE feature and exposes a date, a string and three
 * nullable Int64 attributes, each mapped from a database null to null. Two relation methods link
 * it to other tables. GetNdNumberDomain follows FID_IDENTND up to an LM_ND_NUMBER_DOMAIN parent.
 * GetTdTolerancedegreeLabels loads the LM_TD_TOLERANCEDEGREE_TBL label features whose FID_PARENT
 * equals this feature's FID. The static members validate by class name, ignoring case, create new
 * features through the connection, and load existing ones by FID.
 */
namespace BELDERIX.IM.CH.LandCH.API
{
  using System;
  using Autodesk.Map.IM.Data;
  using Autodesk.Map.IM.Modules.Common.API;
  using Attribute = Autodesk.Map.IM.Data.Attribute;

  /// <summary>
  /// Daten einer in einem Toleranzstufenplan ausgewiesenen Grenzpunktnummer [-]
  /// Objektart: LM_TD_TOLERANCEDEGREE
  /// Geometrietyp: Kein Geometrie-Attribut (NoSpatial)
  /// </summary>
  [Autodesk.Map.IM.Modules.Common.API.FeatureItemAttribute("LM_TD_TOLERANCEDEGREE")]
  public class TdToleranceDegree : FeatureItem
  {
    public const string FEATURE_CLASS_NAME = "LM_TD_TOLERANCEDEGREE";
    public const string ATTRIBUTE_DATE_LEGALIZED = "DATE_LEGALIZED";
    /// <summary>
    /// This attribute holds the FID of the parent LM_ND_NUMBER_DOMAIN feature and is read by
    /// GetNdNumberDomain.
    /// </summary>
    public const string ATTRIBUTE_FID_IDENTND = "FID_IDENTND";
    public const string ATTRIBUTE_ID_TYPE = "ID_TYPE";
    public const string ATTRIBUTE_IDENTIFICATION = "IDENTIFICATION";
    public const string ATTRIBUTE_UFID = "UFID";
    private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(TdToleranceDegree));

    public TdToleranceDegree(Feature feature) : base(feature) { }

    /// <summary>
    /// Zeitpunkt Änderung in (Entwurf GBBES-Planänderung) [-]
    /// </summary>
    [Autodesk.Map.IM.Modules.Common.API.FeatureAttributeAttribute("DATE_LEGALIZED")]
    [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_TD_TOLERANCEDEGREE", "DATE_LEGALIZED")]
    public DateTime? DateLegalized
    {
      set { Feature.Attributes[ATTRIBUTE_DATE_LEGALIZED].Value = value; }
      get
      {
        Attribute attribute = Feature.Attributes[ATTRIBUTE_DATE_LEGALIZED];
        // Unlike the Int64 properties, this getter reads ValueDateTime, and a database null still
        // comes back as null.
        return attribute.IsDBNull ? (DateTime?)null : attribute.ValueDateTime;
      }
    }

    /// <summary>
    /// Externer Fremdschlüssel (foreign key) [-]
    /// </summary>
    [Autodesk.Map.IM.Modules.Common.API.FeatureAttributeAttribute("FID_IDENTND")]
    [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_TD_TOLERANCEDEGREE", "FID_IDENTND")]
    public Int64? IdentndFID
    {
      set { Feature.Attributes[ATTRIBUTE_FID_IDENTND].Value = value; }
      get
      {
        Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
        return attribute.IsDBNull ? (Int64?)null : attribute.ValueLong;
      }
    }

    /// <summary>
    /// Art der Grenzdarstellung 0: nicht umschrieben, 1: umschrieben [-]
    /// </summary>
    [Autodesk.Map.IM.Modules.Common.API.FeatureAttributeAttribute("ID_TYPE")]
    [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_TD_TOLERANCEDEGREE", "ID_TYPE")]
    public Int64? TypeID
    {
      // The setter stores any Int64 value it gets. The 0/1 meaning given in the summary is not
      // checked here.
      set { Feature.Attributes[ATTRIBUTE_ID_TYPE].Value = value; }
      get
      {
        Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_TYPE];
        return attribute.IsDBNull ? (Int64?)null : attribute.ValueLong;
      }
    }

    /// <summary>
    /// Grenzpunktnummer [-]
    /// </summary>
    [Autodesk.Map.IM.Modules.Common.API.FeatureAttributeAttribute("IDENTIFICATION")]
    [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_TD_TOLERANCEDEGREE", "IDENTIFICATION")]
    public string Identification
    {
      set { Feature.Attributes[ATTRIBUTE_IDENTIFICATION].Value = value; }
      get
      {
        Attribute attribute = Feature.Attributes[ATTRIBUTE_IDENTIFICATION];
        // A database null is returned as null, not as an empty string, so callers can tell an
        // unset number from an empty one.
        return attribute.IsDBNull ? null : attribute.ValueString;
      }
    }

    /// <summary>
    /// Eindeutige Identität [-]
    /// </summary>
    [Autodesk.Map.IM.Modules.Common.API.FeatureAttributeAttribute("UFID")]
    [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_TD_TOLERANCEDEGREE", "UFID")]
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
    /// The attribute maps the parent's FID column to this feature's FID_IDENTND.
    /// </summary>
    [Autodesk.Map.IM.Modules.Common.API.ParentRelationAttribute("LM_ND_NUMBER_DOMAIN", "FID", "FID_IDENTND")]
    public NdNumberDomain GetNdNumberDomain()
    {
      // When FID_IDENTND is unset, the method returns null without a query.
      if (!IdentndFID.HasValue)
      {
        return null;
      }
      // The parent is loaded from LM_ND_NUMBER_DOMAIN by the stored FID through the instance's
      // Connection.
      return FeatureItem.Get<NdNumberDomain>(Connection, "LM_ND_NUMBER_DOMAIN", IdentndFID.Value);
    }

    /// <summary>
    /// The attribute declares a one-to-one optional child relation: the child's FID_PARENT is
    /// matched to this feature's FID.
    /// </summary>
    [Autodesk.Map.IM.Modules.Common.API.ChildRelationAttribute("LM_TD_TOLERANCEDEGREE_TBL", "FID_PARENT", "FID", RelationType.oneToOneOptional)]
    public FeatureItemCollection<TdTolerancedegreeLabel> GetTdTolerancedegreeLabels()
    {
      // The query selects rows of LM_TD_TOLERANCEDEGREE_TBL whose FID_PARENT equals this feature's
      // FID, and the method returns them as a collection regardless of how many there are. For
      // example, a tolerance degree with FID 7 returns the label features whose FID_PARENT is 7.
      FeatureItemCollection<TdTolerancedegreeLabel> items = FeatureItem.Get<TdTolerancedegreeLabel, FeatureItemCollection<TdTolerancedegreeLabel>>(Connection, "LM_TD_TOLERANCEDEGREE_TBL", "FID_PARENT", FID);
      return items;
    }


    protected override bool IsValidFeatureClass(FeatureClass featureClass)
    {
      if (featureClass == null) { Log.Debug("argument is null"); return false; }
      if (Log.IsDebugEnabled) { Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name); }
      // The comparison ignores case under the invariant culture.
      return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
    }

    public static bool IsValidFeature(Feature feature)
    {
      if (feature == null) { Log.Debug("argument is null"); return false; }
      if (Log.IsDebugEnabled) { Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass); }
      return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
    }

    public static TdToleranceDegree CreateNew(TBConnection connection)
    {
      if (connection == null) { throw new ArgumentNullException("connection"); }
      FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
      // A connection lacking LM_TD_TOLERANCEDEGREE raises FeatureClassNotFoundException.
      if (fc == null) { throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME); }
      Feature feature = fc.CreateFeature();
      return new TdToleranceDegree(feature);
    }

    public static TdToleranceDegree Get(TBConnection connection, long fid)
    {
      FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
      Feature feature = fc.GetFeature(fid);
      if (feature == null)
        return null;

      return new TdToleranceDegree(feature);
    }

    public static FeatureItemCollection<TdToleranceDegree> Get(TBConnection connection, long[] fids)
    {
      // Batch loading is left to the generic FeatureItem.Get with this class name.
      return FeatureItem.Get<TdToleranceDegree, FeatureItemCollection<TdToleranceDegree>>(connection, FEATURE_CLASS_NAME, fids);
    }
  }
}
