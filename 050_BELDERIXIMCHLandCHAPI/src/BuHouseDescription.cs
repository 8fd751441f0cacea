/*
 * Wraps a feature of class LM_BU_HOUSE_DESCRIPTION that holds a text, a language id and a UFID,
 * and ties it to a house entrance through FID_BU_HOUSE_ENTRANCE. Each property reads and writes
 * Feature.Attributes directly and turns DBNull into null, so the wrapped Feature is the only
 * state. GetBuHouseEntrance follows the entrance key to load the parent BuHouseEntrance. CreateNew
 * and the two Get overloads are the ways to make or load instances, and both validation methods
 * accept only features whose class name matches without regard to case.
 */
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data;
using log4net;

namespace BELDERIX.IM.CH.LandCH.API
{
	[FeatureItem("LM_BU_HOUSE_DESCRIPTION")]
	public class BuHouseDescription : FeatureItem
	{
		/// <summary>
		/// The FeatureItem tag, the validation checks and the lookups all depend on this name
		/// matching the database class.
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_BU_HOUSE_DESCRIPTION";
		private static readonly ILog Log = LogManager.GetLogger(typeof(BuHouseDescription));

		/// <summary>
		/// This is the column name of the foreign key to LM_BU_HOUSE_ENTRANCE, and
		/// GetBuHouseEntrance depends on it.
		/// </summary>
		public const string ATTRIBUTE_FID_BU_HOUSE_ENTRANCE = "FID_BU_HOUSE_ENTRANCE";
		public const string ATTRIBUTE_ID_LANGUAGE = "ID_LANGUAGE";
		public const string ATTRIBUTE_TEXT = "TEXT";
		public const string ATTRIBUTE_UFID = "UFID";

		public BuHouseDescription(Feature feature)
			: base(feature)
		{
		}

		[FeatureAttribute(ATTRIBUTE_FID_BU_HOUSE_ENTRANCE)]
		[Autodesk.Map.IM.Data.DataValidation.AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_BU_HOUSE_ENTRANCE)]
		public long? BuHouseEntranceFID
		{
			// A null result means the description is not linked to any entrance yet.
			get
			{
				Autodesk.Map.IM.Data.Attribute id = Feature.Attributes[ATTRIBUTE_FID_BU_HOUSE_ENTRANCE];
				if (id.IsDBNull)
				{
					return null;
				}
				return id.ValueLong;
			}
			set
			{
				Autodesk.Map.IM.Data.Attribute id = Feature.Attributes[ATTRIBUTE_FID_BU_HOUSE_ENTRANCE];
				id.Value = value;
			}
		}

		[FeatureAttribute(ATTRIBUTE_ID_LANGUAGE)]
		[Autodesk.Map.IM.Data.DataValidation.AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_LANGUAGE)]
		public long? LanguageID
		{
			// The language is stored as a numeric id, and this property exposes the id only, never
			// a resolved language.
			get
			{
				Autodesk.Map.IM.Data.Attribute id = Feature.Attributes[ATTRIBUTE_ID_LANGUAGE];
				if (id.IsDBNull)
				{
					return null;
				}
				return id.ValueLong;
			}
			set
			{
				Autodesk.Map.IM.Data.Attribute id = Feature.Attributes[ATTRIBUTE_ID_LANGUAGE];
				id.Value = value;
			}
		}

		[FeatureAttribute(ATTRIBUTE_TEXT)]
		[Autodesk.Map.IM.Data.DataValidation.AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TEXT)]
		public string Text
		{
			// The text uses ValueString rather than ValueLong, and an empty column still comes
			// back as null rather than an empty string.
			get
			{
				Autodesk.Map.IM.Data.Attribute id = Feature.Attributes[ATTRIBUTE_TEXT];
				if (id.IsDBNull)
				{
					return null;
				}
				return id.ValueString;
			}
			set
			{
				Autodesk.Map.IM.Data.Attribute id = Feature.Attributes[ATTRIBUTE_TEXT];
				id.Value = value;
			}
		}

		[FeatureAttribute(ATTRIBUTE_UFID)]
		[Autodesk.Map.IM.Data.DataValidation.AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
		public long? UFID
		{
			// The UFID follows the same null mapping as the other numeric keys.
			get
			{
				Autodesk.Map.IM.Data.Attribute id = Feature.Attributes[ATTRIBUTE_UFID];
				if (id.IsDBNull)
				{
					return null;
				}
				return id.ValueLong;
			}
			set
			{
				Autodesk.Map.IM.Data.Attribute id = Feature.Attributes[ATTRIBUTE_UFID];
				id.Value = value;
			}
		}

        /// <summary>
        /// The relation pairs the entrance's FID with FID_BU_HOUSE_ENTRANCE. A missing key returns
        /// null early, so the base Get only ever receives a real FID.
        /// </summary>
        [ParentRelation("LM_BU_HOUSE_ENTRANCE", "FID", "FID_BU_HOUSE_ENTRANCE")]
		public BuHouseEntrance GetBuHouseEntrance()
		{
			if (!BuHouseEntranceFID.HasValue)
			{
				return null;
			}
			return Get<BuHouseEntrance>(Connection, "LM_BU_HOUSE_ENTRANCE", BuHouseEntranceFID.Value);
		}

		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			if (featureClass == null)
			{
				// A null class is logged and counted as invalid rather than raising an exception.
				Log.Debug("argument is null");
				return false;
			}

			if (Log.IsDebugEnabled)
				Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

			// For example, "lm_bu_house_description" matches, but a class with any other name is
			// rejected.
			return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, System.StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Lets a caller test a raw Feature before wrapping it; a null feature is logged and gives
		/// false.
		/// </summary>
		public static bool IsValidFeature(Feature feature)
		{
			if (feature == null)
			{
				Log.Debug("argument is null");
				return false;
			}

			if (Log.IsDebugEnabled)
				Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

			return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, System.StringComparison.InvariantCultureIgnoreCase);
		}

        /// <summary>
        /// Fails fast on a null connection, and throws FeatureClassNotFoundException when the
        /// connection has no LM_BU_HOUSE_DESCRIPTION class.
        /// </summary>
        public static BuHouseDescription CreateNew(TBConnection connection)
        {
            if (connection == null)
            {
                throw new System.ArgumentNullException("connection");
            }
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
			{
				throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            Feature feature = fc.CreateFeature();
            return new BuHouseDescription(feature);
        }


        /// <summary>
        /// Returns null when GetFeature finds no feature for the FID.
        /// </summary>
        public static BuHouseDescription Get(TBConnection connection, long fid)
		{
			FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			Feature feature = fc.GetFeature(fid);
            if (feature == null)
            {
                return null;
            }
            return new BuHouseDescription(feature);
		}

        /// <summary>
        /// The batch variant hands the FIDs to the generic base helper, which returns them as a
        /// typed collection.
        /// </summary>
        public static FeatureItemCollection<BuHouseDescription> Get(TBConnection connection, long[] fids)
        {
            return Get<BuHouseDescription, FeatureItemCollection<BuHouseDescription>>(connection, FEATURE_CLASS_NAME, fids);
        }
    }
}
