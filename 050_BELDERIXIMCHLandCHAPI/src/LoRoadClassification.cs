using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;

namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// FeatureItem representing features from Featureclass <see cref="FEATURE_CLASS_NAME">LM_LO_ROAD_CLASSIFICATION</see>.
	/// </summary>
	[FeatureItem(FEATURE_CLASS_NAME)]
	public class LoRoadClassification : PolygonFeatureItem
	{
		#region Featureclass name constant

		/// <summary>
		/// Name of the feature class e.g. LM_LO_ROAD_CLASSIFICATION
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_LO_ROAD_CLASSIFICATION";

		#endregion

		#region Attribute name constants

		/// <summary>
		///Name of attribute "FID_LO_LOCATION" in FeatureClass <see cref="FEATURE_CLASS_NAME">LM_LO_ROAD_CLASSIFICATION</see>
		/// </summary>
		public const string ATTRIBUTE_FID_LO_LOCATION = "FID_LO_LOCATION";

		/// <summary>
		///Name of attribute "ID_ROAD_CLASSIFICATION" in FeatureClass <see cref="FEATURE_CLASS_NAME">LM_LO_ROAD_CLASSIFICATION</see>
		/// </summary>
		public const string ATTRIBUTE_ID_ROAD_CLASSIFICATION = "ID_ROAD_CLASSIFICATION";

		/// <summary>
		///Name of attribute "UFID" in FeatureClass <see cref="FEATURE_CLASS_NAME">LM_LO_ROAD_CLASSIFICATION</see>
		/// </summary>
		public const string ATTRIBUTE_UFID = "UFID";

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new <see cref="LoRoadClassification"/>.
		/// </summary>
		/// <param name="feature">The Feature to be used for the initialization of the FeatureItem.</param>
		public LoRoadClassification(Feature feature) : base(feature) { }
		#endregion


		#region Attributes

		/// <summary>
		/// Accesses database field FID_LO_LOCATION
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_FID_LO_LOCATION)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_LO_LOCATION)]
		public long? LoLocationFID
		{
			get
			{
				// This is the foreign key to LM_LO_LOCATION read by GetLoLocation.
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
		/// Accesses database field ID_ROAD_CLASSIFICATION
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_ROAD_CLASSIFICATION)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_ROAD_CLASSIFICATION)]
		public long? RoadClassificationID
		{
			get
			{
				// A NULL classification ID comes back as null, so callers must not assume every
				// polygon is classified.
				var value = Feature.Attributes[ATTRIBUTE_ID_ROAD_CLASSIFICATION];
				if (value.IsDBNull)
					return null;
				return value.ValueLong;
			}
			set
			{
				var attribute = Feature.Attributes[ATTRIBUTE_ID_ROAD_CLASSIFICATION];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Accesses database field UFID
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_UFID)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
		public long? Ufid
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
			// A NULL location key returns null without touching the database.
			if (!LoLocationFID.HasValue)
				return null;
			// Returns null when no location row has the stored FID.
			return Get<LoLocation>(Connection, "LM_LO_LOCATION", LoLocationFID.Value);
		}

		#endregion

		#region Feature class related methods

		/// <summary>
		/// Checks if the given <see cref="FeatureClass"/> is valid to initialize a <see cref="LoRoadClassification"/>.
		/// </summary>
		/// <param name="featureClass">The <see cref="FeatureClass"/> to check.</param>
		/// <returns><see cref="true"/> if the <see cref="FeatureClass"/> is valid, otherwise <see cref="false"/></returns>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A null class is reported as invalid rather than throwing.
			if (featureClass == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			// The guard skips formatting the message when debug logging is off.
			if (Log.IsDebugEnabled)
				Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			// The comparison ignores case, so any casing of LM_LO_ROAD_CLASSIFICATION is accepted.
			return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Checks if the given <see cref="Feature"/> is valid to initialize a <see cref="LoRoadClassification"/>.
		/// </summary>
		/// <param name="feature">The <see cref="Feature"/> to check.</param>
		/// <returns><see cref="true"/> if the <see cref="Feature"/> is valid, otherwise <see cref="false"/></returns>
		public static bool IsValidFeature(Feature feature)
		{
			// A null feature is logged and rejected instead of throwing.
			if (feature == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			if (Log.IsDebugEnabled)
				Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
			// Only the class name decides validity; a feature without a FeatureClass would throw
			// here.
			return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		#endregion

		#region Create and get methods

		/// <summary>
		/// Creates a new <see cref="LoRoadClassification"/> in database and return a <see cref="LoRoadClassification"/> representing the new database object.
		/// </summary>
		/// <param name="connection">The connection to be used to create the new <see cref="LoRoadClassification"/>.</param>
		/// <returns>The new created <see cref="LoRoadClassification"/>.</returns>
		public static LoRoadClassification CreateNew(TBConnection connection)
		{
			// Unlike Get, this method checks the connection and raises a named argument error.
			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			// A missing feature class gives a named exception rather than a null reference on the
			// next line.
			if (featureClass == null)
				throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

			// The feature is created with empty fields; the caller sets them and saves it.
			Feature newFeature = featureClass.CreateFeature();

			return new LoRoadClassification(newFeature);
		}

		/// <summary>
		/// Gets a <see cref="LoRoadClassification"/> by a given FID.
		/// </summary>
		/// <param name="connection">The connection to be used.</param>
		/// <param name="fid">The FID of the feature to get.</param>
		/// <returns>A <see cref="LoRoadClassification"/> or null.</returns>
		public static LoRoadClassification Get(TBConnection connection, long fid)
		{
			// Neither the connection nor the feature class is checked, so either being null throws
			// here.
			var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			var feature = featureClass.GetFeature(fid);
			// An unknown FID yields null.
			if (feature == null)
				return null;
			return new LoRoadClassification(feature);
		}

		/// <summary>
		/// Gets a <see cref="FeatureItemCollection{LoRoadClassification}"/> representing the <see cref="LoRoadClassification"/> with the given FIDs.
		/// </summary>
		/// <param name="connection">TBConnection to be used</param>
		/// <param name="fids">The FIDs of the features to get</param>
		/// <returns>A <see cref="FeatureItemCollection{LoRoadClassification}"/>.</returns>
		public static FeatureItemCollection<LoRoadClassification> Get(TBConnection connection, long[] fids)
		{
			// All requested FIDs are fetched through the shared base helper.
			return Get<LoRoadClassification, FeatureItemCollection<LoRoadClassification>>(connection, FEATURE_CLASS_NAME, fids);
		}

		#endregion

		private static readonly ILog Log = LogManager.GetLogger(typeof(LoRoadClassification));
	}
}
