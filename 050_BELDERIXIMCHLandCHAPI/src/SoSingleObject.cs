using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>Class for Single Object.</summary>
	[FeatureItem(FEATURE_CLASS_NAME)]
	public class SoSingleObject : FeatureItem
  {
    #region Constructors

    /// <summary>
    /// Wraps an existing feature without checking its class; use IsValidFeature first when the
    /// source of the feature is not known.
    /// </summary>
    public SoSingleObject(Feature feature)
      : base(feature)
    {}

    #endregion

    #region Feature class names

    /// <summary>The name of the class to which a <see cref="SoSingleObject"/> belongs.</summary>
    public const string FEATURE_CLASS_NAME = "LM_SO_SINGLE_OBJECT";

    public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";
    public const string ATTRIBUTE_FID_BU_BUILDING = "FID_BU_BUILDING";
    public const string ATTRIBUTE_ID_APPROVAL = "ID_APPROVAL";
    public const string ATTRIBUTE_ID_QUALITY = "ID_QUALITY";
    public const string ATTRIBUTE_ID_TYPE = "ID_TYPE";
    public const string ATTRIBUTE_UFID = "UFID";
    #endregion

    #region Properties

    /// <summary>Gets or sets FID_AD_MUTPERIMETER.</summary>
    [FeatureAttribute(ATTRIBUTE_FID_AD_MUTPERIMETER)]
		[AttributeValidationRule("LM_SO_SINGLE_OBJECT", "FID_AD_MUTPERIMETER")]
		public long? AdMutperimeterFID
		{
			get
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
				// Every nullable property follows the same rule: a database NULL maps to null, any
				// stored value is read as a long.
				if (a.IsDBNull)
				{
					return null;
				}
				return a.ValueLong;
			}
			set
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
				// Setting null stores a database NULL and so detaches the referenced record.
				a.Value = value;
			}
		}
    /// <summary>Gets or sets FID_BU_BUILDING.</summary>
    [FeatureAttribute(ATTRIBUTE_FID_BU_BUILDING)]
		[AttributeValidationRule("LM_SO_SINGLE_OBJECT", "FID_BU_BUILDING")]
		public long? BuBuildingFID
		{
			get
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_FID_BU_BUILDING];
				if (a.IsDBNull)
				{
					return null;
				}
				return a.ValueLong;
			}
			set
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_FID_BU_BUILDING];
				a.Value = value;
			}
		}
    /// <summary>Gets or sets ID_APPROVAL.</summary>
    [FeatureAttribute(ATTRIBUTE_ID_APPROVAL)]
		[AttributeValidationRule("LM_SO_SINGLE_OBJECT", "ID_APPROVAL")]
		public long? ApprovalID
		{
			get
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_APPROVAL];
				if (a.IsDBNull)
				{
					return null;
				}
				return a.ValueLong;
			}
			set
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_APPROVAL];
				a.Value = value;
			}
		}
    /// <summary>Gets or sets ID_QUALITY.</summary>
    [FeatureAttribute(ATTRIBUTE_ID_QUALITY)]
		[AttributeValidationRule("LM_SO_SINGLE_OBJECT", "ID_QUALITY")]
		public long? QualityID
		{
			get
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_QUALITY];
				if (a.IsDBNull)
				{
					return null;
				}
				return a.ValueLong;
			}
			set
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_QUALITY];
				a.Value = value;
			}
		}
    /// <summary>Gets or sets ID_TYPE.</summary>
    [FeatureAttribute(ATTRIBUTE_ID_TYPE)]
		[AttributeValidationRule("LM_SO_SINGLE_OBJECT", "ID_TYPE")]
		public long? TypeID
		{
			get
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_TYPE];
				if (a.IsDBNull)
				{
					return null;
				}
				return a.ValueLong;
			}
			set
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_TYPE];
				a.Value = value;
			}
		}
    /// <summary>Gets or sets UFID.</summary>
    [FeatureAttribute(ATTRIBUTE_UFID)]
		[AttributeValidationRule("LM_SO_SINGLE_OBJECT", "UFID")]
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
		/// <para>Gets the connected (related) <see cref="SoLineElement"/> items.</para><para>The related features are connected by the"fid"
		///  of <see cref="SoSingleObject"/> to the"fid_so_single_object"
		///  of <see cref="SoLineElement"/>.</para>
		/// </summary>
		[ChildRelation("LM_SO_LINE_ELEMENT", "FID", "FID", RelationType.OneToMany)]
		public FeatureItemCollection<SoLineElement> GetSoLineElements()
		{
			// Children are found by matching their FID_SO_SINGLE_OBJECT column to this object's
			// FID, not by the attribute arguments on the relation.
			FeatureItemCollection<SoLineElement> children =
        Get<SoLineElement, FeatureItemCollection<SoLineElement>>(Connection, "LM_SO_LINE_ELEMENT", "FID_SO_SINGLE_OBJECT", FID);

			return children;
		}
    /// <summary>Gets the number of connected (related) <see cref="SoLineElement"/> items.</summary>
    public long GetSoLineElementsCount()
    {
      // Builds a filter such as "FID_SO_SINGLE_OBJECT" = 42 for FID 42; the column name is quoted,
      // the number is inserted as is, and only the count is fetched.
      return Connection.FeatureClasses["LM_SO_LINE_ELEMENT"].GetFeatureCount(string.Format(@"""{0}"" = {1}", "FID_SO_SINGLE_OBJECT", FID));
    }

		/// <summary>
		/// <para>Gets the connected (related) <see cref="SoObjectName"/> items.</para><para>The related features are connected by the"fid"
		///  of <see cref="SoSingleObject"/> to the"fid_so_single_object"
		///  of <see cref="SoObjectName"/>.</para>
		/// </summary>
		[ChildRelation("LM_SO_OBJECT_NAME", "FID", "FID", RelationType.OneToMany)]
		public FeatureItemCollection<SoObjectName> GetSoObjectNames()
		{
			// Object names point back to this object through their FID_SO_SINGLE_OBJECT column.
			FeatureItemCollection<SoObjectName> children =
        Get<SoObjectName, FeatureItemCollection<SoObjectName>>(Connection, "LM_SO_OBJECT_NAME", "FID_SO_SINGLE_OBJECT", FID);

			return children;
		}
    /// <summary>Gets the number of connected (related) <see cref="SoObjectName"/> items.</summary>
    public long GetSoObjectNamesCount()
    {
      // Counts rows without loading them; same filter shape as the line element count.
      return Connection.FeatureClasses["LM_SO_OBJECT_NAME"].GetFeatureCount(string.Format(@"""{0}"" = {1}", "FID_SO_SINGLE_OBJECT", FID));
    }

		/// <summary>
		/// <para>Gets the connected (related) <see cref="SoObjectNumber"/> items.</para><para>The related features are connected by the"fid"
		///  of <see cref="SoSingleObject"/> to the"fid_so_single_object"
		///  of <see cref="SoObjectNumber"/>.</para>
		/// </summary>
		[ChildRelation("LM_SO_OBJECT_NUMBER", "FID", "FID", RelationType.OneToMany)]
		public FeatureItemCollection<SoObjectNumber> GetSoObjectNumbers()
		{
			// Object numbers point back to this object through their FID_SO_SINGLE_OBJECT column.
			FeatureItemCollection<SoObjectNumber> children =
        Get<SoObjectNumber, FeatureItemCollection<SoObjectNumber>>(Connection, "LM_SO_OBJECT_NUMBER", "FID_SO_SINGLE_OBJECT", FID);

			return children;
		}
    /// <summary>Gets the number of connected (related) <see cref="SoObjectNumber"/> items.</summary>
    public long GetSoObjectNumbersCount()
    {
      // Counts rows without loading them; same filter shape as the line element count.
      return Connection.FeatureClasses["LM_SO_OBJECT_NUMBER"].GetFeatureCount(string.Format(@"""{0}"" = {1}", "FID_SO_SINGLE_OBJECT", FID));
    }

		/// <summary>
		/// <para>Gets the connected (related) <see cref="SoPointElement"/> items.</para><para>The related features are connected by the"fid"
		///  of <see cref="SoSingleObject"/> to the"fid_so_single_object"
		///  of <see cref="SoPointElement"/>.</para>
		/// </summary>
		[ChildRelation(SoPointElement.FEATURE_CLASS_NAME, "FID", "FID", RelationType.OneToMany)]
		public FeatureItemCollection<SoPointElement> GetSoPointElements()
		{
			// Uses the constants from SoPointElement so that renaming the class or its foreign key
			// column there also changes this query.
			FeatureItemCollection<SoPointElement> children =
        Get<SoPointElement, FeatureItemCollection<SoPointElement>>(Connection, SoPointElement.FEATURE_CLASS_NAME, SoPointElement.ATTRIBUTE_FID_SO_SINGLE_OBJECT, FID);

			return children;
		}
    /// <summary>Gets the number of connected (related) <see cref="SoPointElement"/> items.</summary>
    public long GetSoPointElementsCount()
    {
      // Filter is built from the same constants as the query above, so count and collection always
      // use the same column.
      return Connection.FeatureClasses[SoPointElement.FEATURE_CLASS_NAME].GetFeatureCount(string.Format(@"""{0}"" = {1}", SoPointElement.ATTRIBUTE_FID_SO_SINGLE_OBJECT, FID));
    }
		/// <summary>
		/// <para>Gets the connected (related) <see cref="AdMutperimeter"/> item.</para><para>The related feature is connected by the"fid_ad_mutperimeter_fkey"
		///  of <see cref="SoSingleObject"/> to the"fid"
		///  of <see cref="AdMutperimeter"/>.</para>
		/// </summary>
		[ParentRelation("LM_AD_MUTPERIMETER", "FID", "FID_AD_MUTPERIMETER")]
		public AdMutperimeter GetAdMutperimeter()
		{
			// No stored perimeter identifier means no parent; null is returned without a query.
			if (AdMutperimeterFID == null)
			{
				return null;
			}
			return Get<AdMutperimeter>(Connection, "LM_AD_MUTPERIMETER", AdMutperimeterFID.Value);
		}
		/// <summary>
		/// <para>Gets the connected (related) <see cref="BuBuilding"/> item.</para><para>The related feature is connected by the"fid_bu_building_fkey"
		///  of <see cref="SoSingleObject"/> to the"fid"
		///  of <see cref="BuBuilding"/>.</para>
		/// </summary>
		[ParentRelation("LM_BU_BUILDING", "FID", "FID_BU_BUILDING")]
		public BuBuilding GetBuBuilding()
		{
			// No stored building identifier means no parent; null is returned without a query.
			if (BuBuildingFID == null)
			{
				return null;
			}
			return Get<BuBuilding>(Connection, "LM_BU_BUILDING", BuBuildingFID.Value);
		}

		/// <summary>
		/// <para>Gets the connected (related) <see cref="SoSurfaceElement"/> items.</para><para>The related features are connected by the"fid"
		///  of <see cref="SoSingleObject"/> to the"fid_so_single_object"
		///  of <see cref="SoSurfaceElement"/>.</para>
		/// </summary>
		[ChildRelation("LM_SO_SURFACE_ELEMENT", "FID", "FID", RelationType.OneToMany)]
		public FeatureItemCollection<SoSurfaceElement> GetSoSurfaceElements()
		{
			// Surface elements point back to this object through their FID_SO_SINGLE_OBJECT
			// column.
			FeatureItemCollection<SoSurfaceElement> children =
        Get<SoSurfaceElement, FeatureItemCollection<SoSurfaceElement>>(Connection, "LM_SO_SURFACE_ELEMENT", "FID_SO_SINGLE_OBJECT", FID);

			return children;
		}
    /// <summary>Gets the number of connected (related) <see cref="SoSurfaceElement"/> items.</summary>
    public long GetSoSurfaceElementsCount()
    {
      // Counts rows without loading them; same filter shape as the line element count.
      return Connection.FeatureClasses["LM_SO_SURFACE_ELEMENT"].GetFeatureCount(string.Format(@"""{0}"" = {1}", "FID_SO_SINGLE_OBJECT", FID));
    }

		/// <summary>
		/// <para>Gets the connected (related) <see cref="SoSymbol"/> items.</para><para>The related features are connected by the"fid"
		///  of <see cref="SoSingleObject"/> to the"fid_so_single_object"
		///  of <see cref="SoSymbol"/>.</para>
		/// </summary>
		[ChildRelation("LM_SO_SYMBOL", "FID", "FID", RelationType.OneToMany)]
		public FeatureItemCollection<SoSymbol> GetSoSymbols()
		{
			// Symbols point back to this object through their FID_SO_SINGLE_OBJECT column.
			FeatureItemCollection<SoSymbol> children =
        Get<SoSymbol, FeatureItemCollection<SoSymbol>>(Connection, "LM_SO_SYMBOL", "FID_SO_SINGLE_OBJECT", FID);

			return children;
		}
    /// <summary>Gets the number of connected (related) <see cref="SoSymbol"/> items.</summary>
    public long GetSoSymbolsCount()
    {
      // Counts rows without loading them; same filter shape as the line element count.
      return Connection.FeatureClasses["LM_SO_SYMBOL"].GetFeatureCount(string.Format(@"""{0}"" = {1}", "FID_SO_SINGLE_OBJECT", FID));
    }

		/// <summary>
		/// <para>Gets the connected (related) <see cref="SoSingleObjectLabel"/> items.</para><para>The related features are connected by the"fid"
		///  of <see cref="SoSingleObject"/> to the"fid_parent"
		///  of <see cref="SoSingleObjectLabel"/>.</para>
		/// </summary>
		[ChildRelation(SoSingleObjectLabel.FEATURE_CLASS_NAME, "FID_PARENT", "FID", RelationType.OneToMany)]
		public FeatureItemCollection<SoSingleObjectLabel> GetSoSingleObjectLabels()
		{
			// Labels link back through FID_PARENT, not FID_SO_SINGLE_OBJECT like the other
			// children.
			FeatureItemCollection<SoSingleObjectLabel> children =
        Get<SoSingleObjectLabel, FeatureItemCollection<SoSingleObjectLabel>>(Connection, SoSingleObjectLabel.FEATURE_CLASS_NAME, "FID_PARENT", FID);

			return children;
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
        Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
      }

      return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
    }

    /// <summary>Creates a new <see cref="SoSingleObject"/>.
    /// </summary>
    /// <param name="connection">The connection.</param>
    /// <returns>The newly created <see cref="SoSingleObject"/>.</returns>
    public static SoSingleObject CreateNew(TBConnection connection)
    {
      if (connection == null)
      {
        throw new ArgumentNullException("connection");
      }

      // A schema lacking LM_SO_SINGLE_OBJECT fails here with FeatureClassNotFoundException.
      FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
      if (fc == null)
      {
        throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
      }

      // The new feature exists only in memory until the caller saves it; its links are all unset.
      Feature feature = fc.CreateFeature();

      return new SoSingleObject(feature);
    }

    /// <summary>Gets the <see cref="SoSingleObject"/> with the specified feature identifier.</summary>
    /// <param name="connection">The connection.</param>
    /// <param name="fid">The feature identifier.</param>
    /// <returns>If there is a Feature with the specified feature identifier then a <see cref="SoSingleObject"/> is returned;
    ///	otherwise the return value is <c>null</c>.
    /// </returns>
    public static SoSingleObject Get(TBConnection connection, long fid)
		{
			// No null checks here, unlike CreateNew; a missing identifier returns null.
			FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			Feature row = fc.GetFeature(fid);
			if (row == null)
			{
				return null;
			}
			return new SoSingleObject(row);
		}
		public static FeatureItemCollection<SoSingleObject> Get(TBConnection connection, long[] fids)
		{
			return Get<SoSingleObject, FeatureItemCollection<SoSingleObject>>(connection, FEATURE_CLASS_NAME, fids);
		}
    #endregion

    #region Statics

    private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(SoSingleObject));

    #endregion
  }
}
