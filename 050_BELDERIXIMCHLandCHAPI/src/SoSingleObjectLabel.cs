using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>Class for LabelingSingleObjectLabels.</summary>
	[FeatureItem(FEATURE_CLASS_NAME)]
	public class SoSingleObjectLabel : LabelFeatureItem
  {
    #region Constructors

    /// <summary>
    /// Wraps an existing feature without checking its class; use IsValidFeature first when the
    /// source of the feature is not known.
    /// </summary>
    public SoSingleObjectLabel(Feature feature)
      : base(feature)
    {}

    #endregion

    #region Feature class names

    /// <summary>The name of the class to which a <see cref="SoSingleObjectLabel"/> belongs.</summary>
    public const string FEATURE_CLASS_NAME = "LM_SO_SINGLE_OBJECT_TBL";

    public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
    public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
    public const string ATTRIBUTE_UFID = "UFID";
    #endregion

    #region Properties

    /// <summary>Gets or sets ID_FONTSIZE.</summary>
    [FeatureAttribute(ATTRIBUTE_ID_FONTSIZE)]
		[AttributeValidationRule("LM_SO_SINGLE_OBJECT_TBL", "ID_FONTSIZE")]
		public long? FontsizeID
		{
			get
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
				// A database NULL is returned as null instead of being read through ValueLong.
				if (a.IsDBNull)
				{
					return null;
				}
				return a.ValueLong;
			}
			set
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
				// Setting null stores a database NULL; the change persists only when the feature
				// is saved.
				a.Value = value;
			}
		}
    /// <summary>Gets or sets ID_TEXTSTYLE.</summary>
    [FeatureAttribute(ATTRIBUTE_ID_TEXTSTYLE)]
		[AttributeValidationRule("LM_SO_SINGLE_OBJECT_TBL", "ID_TEXTSTYLE")]
		public long? TextstyleID
		{
			get
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
				if (a.IsDBNull)
				{
					return null;
				}
				return a.ValueLong;
			}
			set
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
				a.Value = value;
			}
		}
    /// <summary>Gets or sets UFID.</summary>
    [FeatureAttribute(ATTRIBUTE_UFID)]
		[AttributeValidationRule("LM_SO_SINGLE_OBJECT_TBL", "UFID")]
		public long? Ufid
		{
			// Named Ufid here, whereas the other two classes call the same column UFID.
			get
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
				if (a.IsDBNull)
				{
					return null;
				}
				return a.ValueLong;
			}
			set
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
				a.Value = value;
			}
		}
    #endregion

    #region Relations

    #endregion

    #region Static methods

    /// <summary>Validates that a feature class belongs to this feature item.</summary>
    /// <param name="featureClass">The feature class.</param>
    /// <returns>If the feature class supports this feature item then <c>true</c> is returned; otherwise <c>false</c>.</returns>
    protected override bool IsValidFeatureClass(FeatureClass featureClass)
    {
      if (featureClass == null)
      {
        Log.Debug("argument is null");
        return false;
      }

      if (Log.IsDebugEnabled)
      {
        Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
      }

      // Class names are compared ignoring case.
      return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
    }

    /// <summary>Validates that a feature belongs to this feature item.</summary>
    /// <param name="feature">A feature.</param>
    /// <returns>If the feature supports this feature item then <c>true</c> is returned; otherwise <c>false</c>.</returns>
    public static new bool IsValidFeature(Feature feature)
    {
      if (feature == null)
      {
        Log.Debug("argument is null");
        return false;
      }
      if (Log.IsDebugEnabled)
      {
        // Formatting runs only when debug output is on.
        Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
      }

      return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
    }

    /// <summary>Creates a new <see cref="SoSingleObjectLabel"/>.
    /// </summary>
    /// <param name="connection">The connection.</param>
    /// <returns>The newly created <see cref="SoSingleObjectLabel"/>.</returns>
    public static SoSingleObjectLabel CreateNew(TBConnection connection)
    {
      if (connection == null)
      {
        throw new ArgumentNullException("connection");
      }

      // A schema lacking LM_SO_SINGLE_OBJECT_TBL fails here with FeatureClassNotFoundException.
      FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
      if (fc == null)
      {
        throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
      }

      // The label is created without a parent; FID_PARENT must be set by the caller to link it to
      // a single object.
      Feature feature = fc.CreateFeature();

      return new SoSingleObjectLabel(feature);
    }

    /// <summary>Gets the <see cref="SoSingleObjectLabel"/> with the specified feature identifier.</summary>
    /// <param name="connection">The connection.</param>
    /// <param name="fid">The feature identifier.</param>
    /// <returns>If there is a Feature with the specified feature identifier then a <see cref="SoSingleObjectLabel"/> is returned;
    ///	otherwise the return value is <c>null</c>.
    /// </returns>
    public static SoSingleObjectLabel Get(TBConnection connection, long fid)
		{
			// No null checks here, unlike CreateNew; a missing identifier returns null.
			FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			Feature row = fc.GetFeature(fid);
			if (row == null)
			{
				return null;
			}
			return new SoSingleObjectLabel(row);
		}
		public static FeatureItemCollection<SoSingleObjectLabel> Get(TBConnection connection, long[] fids)
		{
			return Get<SoSingleObjectLabel, FeatureItemCollection<SoSingleObjectLabel>>(connection, FEATURE_CLASS_NAME, fids);
		}

    #endregion

    #region Statics

    /// <summary>
    /// Logger shared by all instances and the static validators of this class.
    /// </summary>
    private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof(SoSingleObjectLabel));

    #endregion
  }
}
