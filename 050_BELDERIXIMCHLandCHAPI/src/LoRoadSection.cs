using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;

namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// FeatureItem representing features from Featureclass <see cref="FEATURE_CLASS_NAME">LM_LO_ROAD_SECTION</see>.
	/// </summary>
	[FeatureItem(FEATURE_CLASS_NAME)]
	public class LoRoadSection : LineStringFeatureItem
	{
		#region Featureclass name constant

		/// <summary>
		/// Name of the feature class e.g. LM_LO_ROAD_SECTION
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_LO_ROAD_SECTION";

		#endregion

		#region Attribute name constants

		/// <summary>
		///Name of attribute "DISTANCE" in FeatureClass <see cref="FEATURE_CLASS_NAME">LM_LO_ROAD_SECTION</see>
		/// </summary>
		public const string ATTRIBUTE_DISTANCE = "DISTANCE";

		/// <summary>
		///Name of attribute "FID_LO_LOCATION" in FeatureClass <see cref="FEATURE_CLASS_NAME">LM_LO_ROAD_SECTION</see>
		/// </summary>
		public const string ATTRIBUTE_FID_LO_LOCATION = "FID_LO_LOCATION";

		/// <summary>
		///Name of attribute "IS_AXE" in FeatureClass <see cref="FEATURE_CLASS_NAME">LM_LO_ROAD_SECTION</see>
		/// </summary>
		public const string ATTRIBUTE_IS_AXE = "IS_AXE";

		/// <summary>
		///Name of attribute "ORDERING" in FeatureClass <see cref="FEATURE_CLASS_NAME">LM_LO_ROAD_SECTION</see>
		/// </summary>
		public const string ATTRIBUTE_ORDERING = "ORDERING";

		/// <summary>
		///Name of attribute "UFID" in FeatureClass <see cref="FEATURE_CLASS_NAME">LM_LO_ROAD_SECTION</see>
		/// </summary>
		public const string ATTRIBUTE_UFID = "UFID";

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new <see cref="LoRoadSection"/>.
		/// </summary>
		/// <param name="feature">The Feature to be used for the initialization of the FeatureItem.</param>
		public LoRoadSection(Feature feature) : base(feature) { }
		#endregion


		#region Attributes

		/// <summary>
		/// Accesses database field DISTANCE
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_DISTANCE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DISTANCE)]
		public double? Distance
		{
			get
			{
				// A NULL distance is returned as null, distinct from a distance of zero.
				var value = Feature.Attributes[ATTRIBUTE_DISTANCE];
				if (value.IsDBNull)
					return null;
				return value.ValueDouble;
			}
			set
			{
				var attribute = Feature.Attributes[ATTRIBUTE_DISTANCE];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Accesses database field FID_LO_LOCATION
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_FID_LO_LOCATION)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_LO_LOCATION)]
		public long? LoLocationFID
		{
			get
			{
				// This is the foreign key to LM_LO_LOCATION used by GetLoLocation.
				var value = Feature.Attributes[ATTRIBUTE_FID_LO_LOCATION];
				if (value.IsDBNull)
					return null;
				return value.ValueLong;
			}
			set
			{
				var attribute = Feature.Attributes[ATTRIBUTE_FID_LO_LOCATION];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Accesses database field IS_AXE
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_IS_AXE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_IS_AXE)]
		public double? IsAxe
		{
			get
			{
				// IS_AXE is held as a double, so a flag value is read as a number such as 0 or 1
				// rather than a bool.
				var value = Feature.Attributes[ATTRIBUTE_IS_AXE];
				if (value.IsDBNull)
					return null;
				return value.ValueDouble;
			}
			set
			{
				var attribute = Feature.Attributes[ATTRIBUTE_IS_AXE];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Accesses database field ORDERING
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_ORDERING)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ORDERING)]
		public double? Ordering
		{
			get
			{
				// ORDERING is a double; comparing sections by it must handle null, which stands
				// for a NULL field.
				var value = Feature.Attributes[ATTRIBUTE_ORDERING];
				if (value.IsDBNull)
					return null;
				return value.ValueDouble;
			}
			set
			{
				var attribute = Feature.Attributes[ATTRIBUTE_ORDERING];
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
		/// Gets the related parent feature of <see cref="LoLocation"/>.
		/// </summary>
		/// <returns>The related <see cref="LoLocation"/> or <c>null</c> if there none.</returns>
		[ParentRelation("LM_LO_LOCATION", "FID", "FID_LO_LOCATION")]
		public LoLocation GetLoLocation()
		{
			// A NULL location key gives null with no query.
			if (!LoLocationFID.HasValue)
				return null;
			return Get<LoLocation>(Connection, "LM_LO_LOCATION", LoLocationFID.Value);
		}

		#endregion

		#region Child relations

		/// <summary>
		/// Gets the features of Featureclass "LM_LO_TARGET_POINT" related to this <see cref="LoRoadSection"/>.
		/// </summary>
		/// <returns>A FeatureCollection containing <see cref="LoTargetPoint"/>.</returns>
		[ChildRelation("LM_LO_TARGET_POINT", "FID", "FID", RelationType.OneToMany)]
		public FeatureItemCollection<LoTargetPoint> GetLoTargetPoints()
		{
			// Children are matched on their FID_LO_ROAD_SECTION field against this section's FID,
			// not on the FID named in the relation attribute.
			var relatedFeatureItems = Get<LoTargetPoint, FeatureItemCollection<LoTargetPoint>>(Connection, "LM_LO_TARGET_POINT", "FID_LO_ROAD_SECTION", FID);
			return relatedFeatureItems;
		}

		/// <summary>
		/// Gets the number of features of Featureclass "LM_LO_TARGET_POINT" related to this <see cref="LoRoadSection"/>.
		/// </summary>
		/// <returns>The number of features of    Featureclass "LM_LO_TARGET_POINT" which are related to this feature.</returns>
		public long GetLoTargetPointsCount()
		{
			// This counts on the database side instead of loading the child features, so it stays
			// cheap for sections with many target points.
			var featureClass = Connection.FeatureClasses["LM_LO_TARGET_POINT"];
			// The filter is built as "FID_LO_ROAD_SECTION" = FID, e.g. "FID_LO_ROAD_SECTION" = 42
			// for FID 42; the field name is quoted and the number inserted as is.
			return featureClass.GetFeatureCount(String.Format("\"{0}\" = {1}", "FID_LO_ROAD_SECTION", FID));
		}

		#endregion

		#region Feature class related methods

		/// <summary>
		/// Checks if the given <see cref="FeatureClass"/> is valid to initialize a <see cref="LoRoadSection"/>.
		/// </summary>
		/// <param name="featureClass">The <see cref="FeatureClass"/> to check.</param>
		/// <returns><see cref="true"/> if the <see cref="FeatureClass"/> is valid, otherwise <see cref="false"/></returns>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A null class is logged and reported as invalid.
			if (featureClass == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			if (Log.IsDebugEnabled)
				Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			// Case is ignored, so any casing of LM_LO_ROAD_SECTION matches.
			return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Checks if the given <see cref="Feature"/> is valid to initialize a <see cref="LoRoadSection"/>.
		/// </summary>
		/// <param name="feature">The <see cref="Feature"/> to check.</param>
		/// <returns><see cref="true"/> if the <see cref="Feature"/> is valid, otherwise <see cref="false"/></returns>
		public static bool IsValidFeature(Feature feature)
		{
			// A null feature is rejected rather than throwing.
			if (feature == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			if (Log.IsDebugEnabled)
				Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
			// Only the class name is compared; a feature with a null FeatureClass would throw
			// here.
			return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		#endregion

		#region Create and get methods

		/// <summary>
		/// Creates a new <see cref="LoRoadSection"/> in database and return a <see cref="LoRoadSection"/> representing the new database object.
		/// </summary>
		/// <param name="connection">The connection to be used to create the new <see cref="LoRoadSection"/>.</param>
		/// <returns>The new created <see cref="LoRoadSection"/>.</returns>
		public static LoRoadSection CreateNew(TBConnection connection)
		{
			// The connection is checked here, unlike in Get.
			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			// A missing feature class is reported by name instead of failing on a null reference.
			if (featureClass == null)
				throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

			// The new section has no fields set yet; the caller fills and saves it.
			Feature newFeature = featureClass.CreateFeature();

			return new LoRoadSection(newFeature);
		}

		/// <summary>
		/// Gets a <see cref="LoRoadSection"/> by a given FID.
		/// </summary>
		/// <param name="connection">The connection to be used.</param>
		/// <param name="fid">The FID of the feature to get.</param>
		/// <returns>A <see cref="LoRoadSection"/> or null.</returns>
		public static LoRoadSection Get(TBConnection connection, long fid)
		{
			// No null checks, so a null connection or missing feature class throws.
			var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			var feature = featureClass.GetFeature(fid);
			// An unknown FID returns null.
			if (feature == null)
				return null;
			return new LoRoadSection(feature);
		}

		/// <summary>
		/// Gets a <see cref="FeatureItemCollection{LoRoadSection}"/> representing the <see cref="LoRoadSection"/> with the given FIDs.
		/// </summary>
		/// <param name="connection">TBConnection to be used</param>
		/// <param name="fids">The FIDs of the features to get</param>
		/// <returns>A <see cref="FeatureItemCollection{LoRoadSection}"/>.</returns>
		public static FeatureItemCollection<LoRoadSection> Get(TBConnection connection, long[] fids)
		{
			// The requested FIDs are loaded through the shared base helper.
			return Get<LoRoadSection, FeatureItemCollection<LoRoadSection>>(connection, FEATURE_CLASS_NAME, fids);
		}

		#endregion

		private static readonly ILog Log = LogManager.GetLogger(typeof(LoRoadSection));
	}
}
