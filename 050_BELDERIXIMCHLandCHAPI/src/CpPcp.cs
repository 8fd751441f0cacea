/*
 * Wraps one feature of the LM_CP_PCP feature class in a typed object, so callers read and write
 * its columns as .NET properties instead of indexing Feature.Attributes by string. Each property
 * getter looks up its attribute through one of the column-name constants. It returns null when the
 * stored value is a database null, and otherwise reads the value through the typed accessor that
 * matches the property type; setters hand the value straight to the attribute. Two parent lookups
 * turn the FID_AD_MUTPERIMETER and FID_IDENTND keys into loaded objects, and one child lookup
 * gathers the LM_CP_PCP_TBL rows whose FID_PARENT equals this feature's FID. Static members create
 * a new feature, fetch existing ones by FID, and test whether a feature or feature class has this
 * class's name, ignoring case.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
  /// <summary>
  /// The class name given here and FEATURE_CLASS_NAME hold the same string; the constant is what
  /// the validation methods, CreateNew and the Get overloads actually use.
  /// </summary>
  [FeatureItem("LM_CP_PCP")]
  public class CpPcp :
      PointFeatureItem
  {
    /// <summary>
    /// Used by every AttributeValidationRule below, by both name checks and by the static
    /// factories, so it is the single place the feature class name is spelled out for code.
    /// </summary>
    public const string FEATURE_CLASS_NAME = "LM_CP_PCP";

    /// <summary>
    /// Each ATTRIBUTE_ constant feeds three places: the FeatureAttribute marker, the
    /// AttributeValidationRule marker and the Feature.Attributes lookup inside the property, so a
    /// column rename only needs the constant's value changed.
    /// </summary>
    public const string ATTRIBUTE_DATE_ALTIMETRY_CHANGED = "DATE_ALTIMETRY_CHANGED";

    public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";

    public const string ATTRIBUTE_FID_IDENTND = "FID_IDENTND";

    public const string ATTRIBUTE_ID_ACCESSIBILITY = "ID_ACCESSIBILITY";

    public const string ATTRIBUTE_ID_CATEGORY = "ID_CATEGORY";

    public const string ATTRIBUTE_ID_ORIGIN = "ID_ORIGIN";

    public const string ATTRIBUTE_ID_POINT_MARK = "ID_POINT_MARK";

    public const string ATTRIBUTE_ID_PROJECT = "ID_PROJECT";

    public const string ATTRIBUTE_ID_PROTECTION_TYPE = "ID_PROTECTION_TYPE";

    public const string ATTRIBUTE_MUTATION_NUMBER = "MUTATION_NUMBER";

    public const string ATTRIBUTE_NARRATIVE = "NARRATIVE";

    public const string ATTRIBUTE_PROTOCOLE = "PROTOCOLE";

    public const string ATTRIBUTE_SPECIAL_OLD_MARK = "SPECIAL_OLD_MARK";

    public const string ATTRIBUTE_TB_ACCURACY_HEIGHT = "TB_ACCURACY_HEIGHT";

    public const string ATTRIBUTE_TB_ACCURACY_POSITION = "TB_ACCURACY_POSITION";

    public const string ATTRIBUTE_TB_HEIGHT_RELIABLE = "TB_HEIGHT_RELIABLE";

    public const string ATTRIBUTE_TB_POINTNUMBER = "TB_POINTNUMBER";

    public const string ATTRIBUTE_TB_POSITION_RELIABLE = "TB_POSITION_RELIABLE";

    public const string ATTRIBUTE_TB_RELIABILITY_HEIGHT = "TB_RELIABILITY_HEIGHT";

    public const string ATTRIBUTE_TB_RELIABILITY_POSITION = "TB_RELIABILITY_POSITION";

    public const string ATTRIBUTE_UFID = "UFID";

    public const string ATTRIBUTE_VALUE = "VALUE";

    /// <summary>
    /// Shared by all instances; only the two validation methods write to it, and only at debug
    /// level.
    /// </summary>
    private static readonly ILog Log = LogManager.GetLogger(typeof (CpPcp));

    /// <summary>
    /// Does no checking of its own; CreateNew and Get only pass in features they obtained from the
    /// LM_CP_PCP class.
    /// </summary>
    public CpPcp(Feature feature)
      : base(feature)
    {
    }

    #region Properties

    /// <summary>
    /// Every property in this region follows the same shape: nullable in the getter, pass-through
    /// in the setter. A database null comes back as null rather than as a default such as
    /// DateTime.MinValue.
    /// </summary>
    [FeatureAttribute(ATTRIBUTE_DATE_ALTIMETRY_CHANGED)]
    [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DATE_ALTIMETRY_CHANGED)]
    public DateTime? DateAltimetryChanged
    {
      get
      {
        // The attribute is looked up on each call and nothing is cached, so the value always
        // reflects the feature's current state.
        Attribute a = Feature.Attributes[ATTRIBUTE_DATE_ALTIMETRY_CHANGED];
        // The IsDBNull test has to come before the typed read, because the nullable return is what
        // lets callers tell a missing value from a stored one.
        if (a.IsDBNull)
          return null;
        return a.ValueDateTime;
      }
      set
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_DATE_ALTIMETRY_CHANGED];
        // A null nullable arrives here as a null object; how the attribute stores that is left to
        // the framework.
        a.Value = value;
      }
    }

    /// <summary>
    /// Holds the key that GetAdMutperimeter uses to load the parent record.
    /// </summary>
    [FeatureAttribute(ATTRIBUTE_FID_AD_MUTPERIMETER)]
    [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_AD_MUTPERIMETER)]
    public long? AdMutperimeterFID
    {
      get
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
        if (a.IsDBNull)
          return null;
        return a.ValueLong;
      }
      set
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
        a.Value = value;
      }
    }

    /// <summary>
    /// Holds the key that GetNdNumberDomain uses to load the parent record.
    /// </summary>
    [FeatureAttribute(ATTRIBUTE_FID_IDENTND)]
    [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_IDENTND)]
    public long? IdentndFID
    {
      get
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
        if (a.IsDBNull)
          return null;
        return a.ValueLong;
      }
      set
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
        a.Value = value;
      }
    }

    /// <summary>
    /// Read through ValueLong like the other ID_ columns.
    /// </summary>
    [FeatureAttribute(ATTRIBUTE_ID_ACCESSIBILITY)]
    [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_ACCESSIBILITY)]
    public long? AccessibilityID
    {
      get
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_ID_ACCESSIBILITY];
        if (a.IsDBNull)
          return null;
        return a.ValueLong;
      }
      set
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_ID_ACCESSIBILITY];
        a.Value = value;
      }
    }

    [FeatureAttribute(ATTRIBUTE_ID_CATEGORY)]
    [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_CATEGORY)]
    public long? CategoryID
    {
      get
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_ID_CATEGORY];
        if (a.IsDBNull)
          return null;
        return a.ValueLong;
      }
      set
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_ID_CATEGORY];
        a.Value = value;
      }
    }

    [FeatureAttribute(ATTRIBUTE_ID_ORIGIN)]
    [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_ORIGIN)]
    public long? OriginID
    {
      get
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_ID_ORIGIN];
        if (a.IsDBNull)
          return null;
        return a.ValueLong;
      }
      set
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_ID_ORIGIN];
        a.Value = value;
      }
    }

    [FeatureAttribute(ATTRIBUTE_ID_POINT_MARK)]
    [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_POINT_MARK)]
    public long? PointMarkID
    {
      get
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_ID_POINT_MARK];
        if (a.IsDBNull)
          return null;
        return a.ValueLong;
      }
      set
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_ID_POINT_MARK];
        a.Value = value;
      }
    }

    [FeatureAttribute(ATTRIBUTE_ID_PROJECT)]
    [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_PROJECT)]
    public long? ProjectID
    {
      get
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_ID_PROJECT];
        if (a.IsDBNull)
          return null;
        return a.ValueLong;
      }
      set
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_ID_PROJECT];
        a.Value = value;
      }
    }

    [FeatureAttribute(ATTRIBUTE_ID_PROTECTION_TYPE)]
    [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_PROTECTION_TYPE)]
    public long? ProtectionTypeID
    {
      get
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_ID_PROTECTION_TYPE];
        if (a.IsDBNull)
          return null;
        return a.ValueLong;
      }
      set
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_ID_PROTECTION_TYPE];
        a.Value = value;
      }
    }

    /// <summary>
    /// String columns return null for a database null, while an empty stored string comes back as
    /// it is.
    /// </summary>
    [FeatureAttribute(ATTRIBUTE_MUTATION_NUMBER)]
    [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_MUTATION_NUMBER)]
    public string MutationNumber
    {
      get
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_MUTATION_NUMBER];
        if (a.IsDBNull)
          return null;
        return a.ValueString;
      }
      set
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_MUTATION_NUMBER];
        a.Value = value;
      }
    }

    [FeatureAttribute(ATTRIBUTE_NARRATIVE)]
    [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_NARRATIVE)]
    public string Narrative
    {
      get
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_NARRATIVE];
        if (a.IsDBNull)
          return null;
        return a.ValueString;
      }
      set
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_NARRATIVE];
        a.Value = value;
      }
    }

    /// <summary>
    /// Read through ValueDouble, so a stored 0 returns 0.0 and is not treated as missing.
    /// </summary>
    [FeatureAttribute(ATTRIBUTE_PROTOCOLE)]
    [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_PROTOCOLE)]
    public double? Protocole
    {
      get
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_PROTOCOLE];
        if (a.IsDBNull)
          return null;
        return a.ValueDouble;
      }
      set
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_PROTOCOLE];
        a.Value = value;
      }
    }

    [FeatureAttribute(ATTRIBUTE_SPECIAL_OLD_MARK)]
    [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_SPECIAL_OLD_MARK)]
    public double? SpecialOldMark
    {
      get
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_SPECIAL_OLD_MARK];
        if (a.IsDBNull)
          return null;
        return a.ValueDouble;
      }
      set
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_SPECIAL_OLD_MARK];
        a.Value = value;
      }
    }

    [FeatureAttribute(ATTRIBUTE_TB_ACCURACY_HEIGHT)]
    [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_ACCURACY_HEIGHT)]
    public double? TBAccuracyHeight
    {
      get
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_HEIGHT];
        if (a.IsDBNull)
          return null;
        return a.ValueDouble;
      }
      set
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_HEIGHT];
        a.Value = value;
      }
    }

    [FeatureAttribute(ATTRIBUTE_TB_ACCURACY_POSITION)]
    [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_ACCURACY_POSITION)]
    public double? TBAccuracyPosition
    {
      get
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_POSITION];
        if (a.IsDBNull)
          return null;
        return a.ValueDouble;
      }
      set
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_POSITION];
        a.Value = value;
      }
    }

    [FeatureAttribute(ATTRIBUTE_TB_HEIGHT_RELIABLE)]
    [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_HEIGHT_RELIABLE)]
    public double? TBHeightReliable
    {
      get
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_TB_HEIGHT_RELIABLE];
        if (a.IsDBNull)
          return null;
        return a.ValueDouble;
      }
      set
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_TB_HEIGHT_RELIABLE];
        a.Value = value;
      }
    }

    /// <summary>
    /// Unlike most TB_ columns, this one is stored and returned as a string, so point numbers keep
    /// any leading zeros or letters they were written with.
    /// </summary>
    [FeatureAttribute(ATTRIBUTE_TB_POINTNUMBER)]
    [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_POINTNUMBER)]
    public string TBPointnumber
    {
      get
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_TB_POINTNUMBER];
        if (a.IsDBNull)
          return null;
        return a.ValueString;
      }
      set
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_TB_POINTNUMBER];
        a.Value = value;
      }
    }

    [FeatureAttribute(ATTRIBUTE_TB_POSITION_RELIABLE)]
    [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_POSITION_RELIABLE)]
    public double? TBPositionReliable
    {
      get
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_TB_POSITION_RELIABLE];
        if (a.IsDBNull)
          return null;
        return a.ValueDouble;
      }
      set
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_TB_POSITION_RELIABLE];
        a.Value = value;
      }
    }

    [FeatureAttribute(ATTRIBUTE_TB_RELIABILITY_HEIGHT)]
    [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_RELIABILITY_HEIGHT)]
    public double? TBReliabilityHeight
    {
      get
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_HEIGHT];
        if (a.IsDBNull)
          return null;
        return a.ValueDouble;
      }
      set
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_HEIGHT];
        a.Value = value;
      }
    }

    [FeatureAttribute(ATTRIBUTE_TB_RELIABILITY_POSITION)]
    [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_RELIABILITY_POSITION)]
    public double? TBReliabilityPosition
    {
      get
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_POSITION];
        if (a.IsDBNull)
          return null;
        return a.ValueDouble;
      }
      set
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_POSITION];
        a.Value = value;
      }
    }

    /// <summary>
    /// UFID is read as a long like the FID columns, but no relation method uses it.
    /// </summary>
    [FeatureAttribute(ATTRIBUTE_UFID)]
    [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
    public long? UFID
    {
      get
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
        if (a.IsDBNull)
          return null;
        return a.ValueLong;
      }
      set
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
        a.Value = value;
      }
    }

    /// <summary>
    /// This property maps the VALUE column; it is not the feature itself.
    /// </summary>
    [FeatureAttribute(ATTRIBUTE_VALUE)]
    [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_VALUE)]
    public string Value
    {
      get
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_VALUE];
        if (a.IsDBNull)
          return null;
        return a.ValueString;
      }
      set
      {
        Attribute a = Feature.Attributes[ATTRIBUTE_VALUE];
        a.Value = value;
      }
    }

    /// <summary>
    /// Declares the join: LM_AD_MUTPERIMETER.FID equals this feature's FID_AD_MUTPERIMETER.
    /// </summary>
    [ParentRelation("LM_AD_MUTPERIMETER", "FID", "FID_AD_MUTPERIMETER")]
    public AdMutperimeter GetAdMutperimeter()
    {
      // The null test keeps the later .Value from throwing InvalidOperationException on an empty
      // nullable. AdMutperimeterFID is read twice, and each read goes back to the attribute.
      if (AdMutperimeterFID == null) return null;
      // Example: with FID_AD_MUTPERIMETER = 42, this loads the LM_AD_MUTPERIMETER feature whose
      // FID is 42.
      return Get<AdMutperimeter>(Connection, "LM_AD_MUTPERIMETER", AdMutperimeterFID.Value);
    }

    /// <summary>
    /// Same pattern as GetAdMutperimeter, joining LM_ND_NUMBER_DOMAIN.FID to this feature's
    /// FID_IDENTND.
    /// </summary>
    [ParentRelation("LM_ND_NUMBER_DOMAIN", "FID", "FID_IDENTND")]
    public NdNumberDomain GetNdNumberDomain()
    {
      // A database null in FID_IDENTND gives null here without any query.
      if (IdentndFID == null) return null;
      return Get<NdNumberDomain>(Connection, "LM_ND_NUMBER_DOMAIN", IdentndFID.Value);
    }

    /// <summary>
    /// One-to-many: any number of LM_CP_PCP_TBL rows can point back to this feature through
    /// FID_PARENT.
    /// </summary>
    [ChildRelation("LM_CP_PCP_TBL", "FID_PARENT", "FID", RelationType.OneToMany)]
    public FeatureItemCollection<CpPcpLabel> GetCpPcpLabels()
    {
      // Example: for a feature with FID 1001, this collects every LM_CP_PCP_TBL row whose
      // FID_PARENT is 1001. No null guard is needed because the feature's own FID is used.
      var v = Get<CpPcpLabel, FeatureItemCollection<CpPcpLabel>>(Connection, "LM_CP_PCP_TBL", "FID_PARENT", FID);
      return v;
    }
    #endregion

    /// <summary>
    /// Accepts a class only when its name matches FEATURE_CLASS_NAME ignoring case, so "lm_cp_pcp"
    /// passes and "LM_CP_PCP_TBL" does not.
    /// </summary>
    protected override bool IsValidFeatureClass(FeatureClass featureClass)
    {
      // A null class gives false rather than an exception.
      if (featureClass == null)
      {
        Log.Debug("argument is null");
        return false;
      }

      // The IsDebugEnabled guard skips building the format arguments when debug logging is off.
      if (Log.IsDebugEnabled)
        Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

      return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// Check if the feature passed into this method is valid for this feature
    /// </summary>
    /// <param name="feature">A feature from the IM framework</param>
    /// <returns>true, if the feature is a valid one for this feature type</returns>
    public static bool IsValidFeature(Feature feature)
    {
      // Null input gives false instead of throwing, so callers can filter mixed features without a
      // try block.
      if (feature == null)
      {
        Log.Debug("argument is null");
        return false;
      }

      if (Log.IsDebugEnabled)
        Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

      // Applies the same case-insensitive comparison as IsValidFeatureClass, but to the class the
      // feature belongs to.
      return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
    }

    /// <summary>
    /// Fails fast: a null connection throws ArgumentNullException, and a database without this
    /// class throws FeatureClassNotFoundException rather than returning null.
    /// </summary>
    public static CpPcp CreateNew(TBConnection connection)
    {
      if (connection == null)
        throw new ArgumentNullException("connection");

      // The indexer's result is checked for null below, which is the case CreateNew turns into
      // FeatureClassNotFoundException.
      FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
      if (fc == null)
        throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

      // The new feature is wrapped without setting any attribute; callers fill in the properties
      // afterwards.
      Feature f = fc.CreateFeature();
      return new CpPcp(f);
    }

    /// <summary>
    /// Returns null when GetFeature finds nothing for fid, so callers must check the result before
    /// using it.
    /// </summary>
    public static CpPcp Get(TBConnection connection, long fid)
    {
      FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
      Feature f = fc.GetFeature(fid);
      if (f == null)
        return null;

      return new CpPcp(f);
    }

    /// <summary>
    /// The batch form hands the class name and the whole fids array to the base class's generic
    /// Get, which builds the typed collection.
    /// </summary>
    public static FeatureItemCollection<CpPcp> Get(TBConnection connection, long[] fids)
    {
      return Get<CpPcp, FeatureItemCollection<CpPcp>>(connection, FEATURE_CLASS_NAME, fids);
    }
  }
}
