using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>Class for Single Object Point Element.</summary>
	[FeatureItem(FEATURE_CLASS_NAME)]
	public class SoPointElement : PointFeatureItem
  {
    #region Constructors

    /// <summary>
    /// Wraps an existing feature without checking its class; use IsValidFeature first when the
    /// source of the feature is not known.
    /// </summary>
    public SoPointElement(Feature feature)
      : base(feature)
    {}

    #endregion

    #region Feature class names

    /// <summary>The name of the class to which a <see cref="SoPointElement"/> belongs.</summary>
    public const string FEATURE_CLASS_NAME = "LM_SO_POINT_ELEMENT";

    public const string ATTRIBUTE_FID_SO_SINGLE_OBJECT = "FID_SO_SINGLE_OBJECT";
    public const string ATTRIBUTE_ID_SYMBOLSIZE = "ID_SYMBOLSIZE";
    public const string ATTRIBUTE_UFID = "UFID";
    #endregion

    #region Properties

    /// <summary>Gets or sets FID_SO_SINGLE_OBJECT.</summary>
    [FeatureAttribute(ATTRIBUTE_FID_SO_SINGLE_OBJECT)]
		[AttributeValidationRule("LM_SO_POINT_ELEMENT", "FID_SO_SINGLE_OBJECT")]
		public long? SoSingleObjectFID
		{
			get
			{
				// A database NULL is returned as null rather than read through ValueLong, so an
				// unlinked point element reports no parent instead of a number.
				Attribute a = Feature.Attributes[ATTRIBUTE_FID_SO_SINGLE_OBJECT];
				if (a.IsDBNull)
				{
					return null;
				}
				return a.ValueLong;
			}
			set
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_FID_SO_SINGLE_OBJECT];
				// Assigning null clears the link; the value is written to the feature attribute
				// and still has to be saved by the caller.
				a.Value = value;
			}
		}
    /// <summary>Gets or sets ID_SYMBOLSIZE.</summary>
    [FeatureAttribute(ATTRIBUTE_ID_SYMBOLSIZE)]
		[AttributeValidationRule("LM_SO_POINT_ELEMENT", "ID_SYMBOLSIZE")]
		public long? SymbolsizeID
		{
			get
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_SYMBOLSIZE];
				if (a.IsDBNull)
				{
					return null;
				}
				return a.ValueLong;
			}
			set
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_SYMBOLSIZE];
				a.Value = value;
			}
		}
    /// <summary>Gets or sets UFID.</summary>
    [FeatureAttribute(ATTRIBUTE_UFID)]
		[AttributeValidationRule("LM_SO_POINT_ELEMENT", "UFID")]
		public long? UFID
		{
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
		/// <summary>
		/// <para>Gets the connected (related) <see cref="SoSingleObject"/> item.</para><para>The related feature is connected by the"fid_so_single_object_fkey"
		///  of <see cref="SoPointElement"/> to the"fid_so_single_object"
		///  of <see cref="SoSingleObject"/>.</para>
		/// </summary>
		[ParentRelation("LM_SO_SINGLE_OBJECT", "FID", "FID_SO_SINGLE_OBJECT")]
		public SoSingleObject GetSoSingleObject()
		{
			// Without a stored parent identifier there is nothing to look up, so the method
			// returns null and issues no query.
			if (SoSingleObjectFID == null)
			{
				return null;
			}
			// Returns whatever the generic lookup yields for this identifier, which may be null
			// when the parent row no longer exists.
			return Get<SoSingleObject>(Connection, SoSingleObject.FEATURE_CLASS_NAME, SoSingleObjectFID.Value);
		}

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

      // Class names are compared ignoring case, so "lm_so_point_element" also matches.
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
        // Reads feature.FeatureClass for logging only when debug output is on, keeping the common
        // path free of string formatting.
        Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
      }

      return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
    }

    /// <summary>Creates a new <see cref="SoPointElement"/>.
    /// </summary>
    /// <param name="connection">The connection.</param>
    /// <returns>The newly created <see cref="SoPointElement"/>.</returns>
    public static SoPointElement CreateNew(TBConnection connection)
    {
      if (connection == null)
      {
        throw new ArgumentNullException("connection");
      }

      // The class is resolved by name on every call, so a schema without LM_SO_POINT_ELEMENT fails
      // here with FeatureClassNotFoundException rather than later.
      FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
      if (fc == null)
      {
        throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
      }

      // The new feature is only created in memory here; attributes such as SoSingleObjectFID are
      // unset until the caller assigns them.
      Feature feature = fc.CreateFeature();

      return new SoPointElement(feature);
    }

    /// <summary>Gets the <see cref="SoPointElement"/> with the specified feature identifier.</summary>
    /// <param name="connection">The connection.</param>
    /// <param name="fid">The feature identifier.</param>
    /// <returns>If there is a Feature with the specified feature identifier then a <see cref="SoPointElement"/> is returned;
    ///	otherwise the return value is <c>null</c>.
    /// </returns>
    public static SoPointElement Get(TBConnection connection, long fid)
		{
			// Unlike CreateNew this overload does not check connection or the class lookup for
			// null.
			FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			Feature row = fc.GetFeature(fid);
			if (row == null)
			{
				// A missing identifier yields null rather than an exception.
				return null;
			}
			return new SoPointElement(row);
		}
		public static FeatureItemCollection<SoPointElement> Get(TBConnection connection, long[] fids)
		{
			// Bulk lookup by identifier array through the shared base helper for this class name.
			return Get<SoPointElement, FeatureItemCollection<SoPointElement>>(connection, FEATURE_CLASS_NAME, fids);
		}
    #endregion

    #region Statics

    private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(SoPointElement));

    #endregion
  }
}
