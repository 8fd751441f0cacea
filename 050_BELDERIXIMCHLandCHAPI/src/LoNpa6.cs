using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;

namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// FeatureItem representing features from Featureclass <see cref="FEATURE_CLASS_NAME">LM_LO_NPA6</see>.
	/// </summary>
	[FeatureItem(FEATURE_CLASS_NAME)]
	public class LoNpa6 : PolygonFeatureItem
	{
		#region Featureclass name constant

		/// <summary>
		/// Name of the feature class e.g. LM_LO_NPA6
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_LO_NPA6";

		#endregion

		#region Attribute name constants

		/// <summary>
		///Name of attribute "ADDITIONAL_NUMBER" in FeatureClass <see cref="FEATURE_CLASS_NAME">LM_LO_NPA6</see>
		/// </summary>
		public const string ATTRIBUTE_ADDITIONAL_NUMBER = "ADDITIONAL_NUMBER";

		/// <summary>
		///Name of attribute "CHANGING" in FeatureClass <see cref="FEATURE_CLASS_NAME">LM_LO_NPA6</see>
		/// </summary>
		public const string ATTRIBUTE_CHANGING = "CHANGING";

		/// <summary>
		///Name of attribute "FID_AD_MUTPERIMETER" in FeatureClass <see cref="FEATURE_CLASS_NAME">LM_LO_NPA6</see>
		/// </summary>
		public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";

		/// <summary>
		///Name of attribute "FID_LO_LOCALITY" in FeatureClass <see cref="FEATURE_CLASS_NAME">LM_LO_NPA6</see>
		/// </summary>
		public const string ATTRIBUTE_FID_LO_LOCALITY = "FID_LO_LOCALITY";

		/// <summary>
		///Name of attribute "ID_STATE" in FeatureClass <see cref="FEATURE_CLASS_NAME">LM_LO_NPA6</see>
		/// </summary>
		public const string ATTRIBUTE_ID_STATE = "ID_STATE";

		/// <summary>
		///Name of attribute "NPA" in FeatureClass <see cref="FEATURE_CLASS_NAME">LM_LO_NPA6</see>
		/// </summary>
		public const string ATTRIBUTE_NPA = "NPA";

		/// <summary>
		///Name of attribute "UFID" in FeatureClass <see cref="FEATURE_CLASS_NAME">LM_LO_NPA6</see>
		/// </summary>
		public const string ATTRIBUTE_UFID = "UFID";

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new <see cref="LoNpa6"/>.
		/// </summary>
		/// <param name="feature">The Feature to be used for the initialization of the FeatureItem.</param>
		public LoNpa6(Feature feature) : base(feature) { }
		#endregion


		#region Attributes

		/// <summary>
		/// Accesses database field ADDITIONAL_NUMBER
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_ADDITIONAL_NUMBER)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ADDITIONAL_NUMBER)]
		public double? AdditionalNumber
		{
			get
			{
				// A database NULL is returned as null rather than read through ValueDouble, so
				// callers can tell an empty field from zero.
				var value = Feature.Attributes[ATTRIBUTE_ADDITIONAL_NUMBER];
				if (value.IsDBNull)
					return null;
				return value.ValueDouble;
			}
			set
			{
				var attribute = Feature.Attributes[ATTRIBUTE_ADDITIONAL_NUMBER];
				// Assigning null writes a database NULL; the value is stored on the feature and
				// goes to the database only when the feature is saved by the caller.
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Accesses database field CHANGING
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_CHANGING)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_CHANGING)]
		public double? Changing
		{
			get
			{
				// NULL maps to null here as well; a stored zero comes back as 0, not null.
				var value = Feature.Attributes[ATTRIBUTE_CHANGING];
				if (value.IsDBNull)
					return null;
				return value.ValueDouble;
			}
			set
			{
				var attribute = Feature.Attributes[ATTRIBUTE_CHANGING];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Accesses database field FID_AD_MUTPERIMETER
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_FID_AD_MUTPERIMETER)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_AD_MUTPERIMETER)]
		public long? AdMutperimeterFID
		{
			get
			{
				// This is the foreign key to LM_AD_MUTPERIMETER used by GetAdMutperimeter;
				// changing it changes which parent that method returns.
				var value = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
				if (value.IsDBNull)
					return null;
				return value.ValueLong;
			}
			set
			{
				var attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Accesses database field FID_LO_LOCALITY
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_FID_LO_LOCALITY)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_LO_LOCALITY)]
		public long? LoLocalityFID
		{
			get
			{
				// This is the foreign key to LM_LO_LOCALITY used by GetLoLocality.
				var value = Feature.Attributes[ATTRIBUTE_FID_LO_LOCALITY];
				if (value.IsDBNull)
					return null;
				return value.ValueLong;
			}
			set
			{
				var attribute = Feature.Attributes[ATTRIBUTE_FID_LO_LOCALITY];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Accesses database field ID_STATE
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_STATE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_STATE)]
		public long? StateID
		{
			get
			{
				var value = Feature.Attributes[ATTRIBUTE_ID_STATE];
				if (value.IsDBNull)
					return null;
				return value.ValueLong;
			}
			set
			{
				var attribute = Feature.Attributes[ATTRIBUTE_ID_STATE];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Accesses database field NPA
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_NPA)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_NPA)]
		public double? Npa
		{
			get
			{
				// NPA is held as a double, so a postal code read here keeps no leading zeros and
				// must be formatted by the caller if text is needed.
				var value = Feature.Attributes[ATTRIBUTE_NPA];
				if (value.IsDBNull)
					return null;
				return value.ValueDouble;
			}
			set
			{
				var attribute = Feature.Attributes[ATTRIBUTE_NPA];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Accesses database field UFID
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_UFID)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
		public long? UFID
		{
			get
			{
				var value = Feature.Attributes[ATTRIBUTE_UFID];
				if (value.IsDBNull)
					return null;
				return value.ValueLong;
			}
			set
			{
				var attribute = Feature.Attributes[ATTRIBUTE_UFID];
				attribute.Value = value;
			}
		}

		#endregion

		#region Parent relations

		/// <summary>
		/// Gets the related parent feature of <see cref="AdMutperimeter"/>.
		/// </summary>
		/// <returns>The related <see cref="AdMutperimeter"/> or <c>null</c> if there none.</returns>
		[ParentRelation("LM_AD_MUTPERIMETER", "FID", "FID_AD_MUTPERIMETER")]
		public AdMutperimeter GetAdMutperimeter()
		{
			// Without a stored key there is nothing to look up, so null is returned before any
			// database query is made.
			if (!AdMutperimeterFID.HasValue)
				return null;
			// The lookup goes through this item's own connection; it returns null when no parent
			// row has that FID.
			return Get<AdMutperimeter>(Connection, "LM_AD_MUTPERIMETER", AdMutperimeterFID.Value);
		}

		/// <summary>
		/// Gets the related parent feature of <see cref="LoLocality"/>.
		/// </summary>
		/// <returns>The related <see cref="LoLocality"/> or <c>null</c> if there none.</returns>
		[ParentRelation("LM_LO_LOCALITY", "FID", "FID_LO_LOCALITY")]
		public LoLocality GetLoLocality()
		{
			// A NULL key yields null at once, with no query.
			if (!LoLocalityFID.HasValue)
				return null;
			return Get<LoLocality>(Connection, "LM_LO_LOCALITY", LoLocalityFID.Value);
		}

		#endregion

		#region Feature class related methods

		/// <summary>
		/// Checks if the given <see cref="FeatureClass"/> is valid to initialize a <see cref="LoNpa6"/>.
		/// </summary>
		/// <param name="featureClass">The <see cref="FeatureClass"/> to check.</param>
		/// <returns><see cref="true"/> if the <see cref="FeatureClass"/> is valid, otherwise <see cref="false"/></returns>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A null class is reported as invalid instead of throwing, so the base class can treat
			// it like any mismatch.
			if (featureClass == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			// The guard avoids building the format arguments when debug logging is off.
			if (Log.IsDebugEnabled)
				Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			// Names are compared ignoring case, so "lm_lo_npa6" is accepted as well as
			// "LM_LO_NPA6".
			return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Checks if the given <see cref="Feature"/> is valid to initialize a <see cref="LoNpa6"/>.
		/// </summary>
		/// <param name="feature">The <see cref="Feature"/> to check.</param>
		/// <returns><see cref="true"/> if the <see cref="Feature"/> is valid, otherwise <see cref="false"/></returns>
		public static bool IsValidFeature(Feature feature)
		{
			// A null feature is logged and rejected rather than throwing.
			if (feature == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			if (Log.IsDebugEnabled)
				Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
			// Only the class name is checked; a feature with a null FeatureClass would throw here.
			return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		#endregion

		#region Create and get methods

		/// <summary>
		/// Creates a new <see cref="LoNpa6"/> in database and return a <see cref="LoNpa6"/> representing the new database object.
		/// </summary>
		/// <param name="connection">The connection to be used to create the new <see cref="LoNpa6"/>.</param>
		/// <returns>The new created <see cref="LoNpa6"/>.</returns>
		public static LoNpa6 CreateNew(TBConnection connection)
		{
			// The connection is checked here, unlike in Get, so a null connection fails with a
			// clear argument error.
			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			// A schema without this feature class fails with a named exception instead of a null
			// reference later on.
			if (featureClass == null)
				throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

			// The new feature starts with its fields unset; the caller fills the attributes and
			// stores it.
			Feature newFeature = featureClass.CreateFeature();

			return new LoNpa6(newFeature);
		}

		/// <summary>
		/// Gets a <see cref="LoNpa6"/> by a given FID.
		/// </summary>
		/// <param name="connection">The connection to be used.</param>
		/// <param name="fid">The FID of the feature to get.</param>
		/// <returns>A <see cref="LoNpa6"/> or null.</returns>
		public static LoNpa6 Get(TBConnection connection, long fid)
		{
			// No null checks are made here, so a null connection or a missing feature class throws
			// rather than returning null.
			var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			var feature = featureClass.GetFeature(fid);
			// An FID with no matching row gives null, not an exception.
			if (feature == null)
				return null;
			return new LoNpa6(feature);
		}

		/// <summary>
		/// Gets a <see cref="FeatureItemCollection{LoNpa6}"/> representing the <see cref="LoNpa6"/> with the given FIDs.
		/// </summary>
		/// <param name="connection">TBConnection to be used</param>
		/// <param name="fids">The FIDs of the features to get</param>
		/// <returns>A <see cref="FeatureItemCollection{LoNpa6}"/>.</returns>
		public static FeatureItemCollection<LoNpa6> Get(TBConnection connection, long[] fids)
		{
			// The shared base helper loads all requested FIDs of this class in one call.
			return Get<LoNpa6, FeatureItemCollection<LoNpa6>>(connection, FEATURE_CLASS_NAME, fids);
		}

		#endregion

		/// <summary>
		/// One logger is shared by all instances and by the static validation methods.
		/// </summary>
		private static readonly ILog Log = LogManager.GetLogger(typeof(LoNpa6));
	}
}
