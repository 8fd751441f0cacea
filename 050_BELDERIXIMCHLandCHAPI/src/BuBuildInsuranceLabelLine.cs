/*
 * Wraps a line-string feature of class LM_BU_BUILD_INSUR_TBL_L as a typed item whose parent key
 * and UFID are exposed as nullable longs, read and written straight through Feature.Attributes.
 * The parent key links the line to a BuBuildInsuranceLabel in LM_BU_BUILD_INSURANCE_TBL, which is
 * loaded on demand rather than cached. Static factories either create a new feature in the class
 * or load existing ones by FID. The two validation checks compare class names against
 * FEATURE_CLASS_NAME without regard to case.
 */
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data;
using log4net;
using Autodesk.Map.IM.Data.DataValidation;
using System;

namespace BELDERIX.IM.CH.LandCH.API
{
    [FeatureItem("LM_BU_BUILD_INSUR_TBL_L")]
    public class BuBuildInsuranceLabelLine :  LineStringFeatureItem
    {
        /// <summary>
        /// The FeatureItem tag, the validation checks and every lookup use this name, so it must
        /// match the class name in the database; only the validation checks ignore case.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_BU_BUILD_INSUR_TBL_L";
        private static readonly ILog Log = LogManager.GetLogger(typeof(BuBuildInsuranceLabelLine));

        public const string ATTRIBUTE_FID_PARENT = "FID_PARENT";
        public const string ATTRIBUTE_UFID	= "UFID";

        public BuBuildInsuranceLabelLine(Feature feature)
			: base(feature)
		{
        }

        [FeatureAttribute(ATTRIBUTE_FID_PARENT)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_PARENT)]
        public long? ParentFID
        {
            // A DBNull column is mapped to null so callers can tell an unset key from a real one;
            // ValueLong is only read when the column holds data.
            get
            {
                Autodesk.Map.IM.Data.Attribute id = Feature.Attributes[ATTRIBUTE_FID_PARENT];
                if (id.IsDBNull)
                {
                    return null;
                }
                return id.ValueLong;
            }
            set
            {
                // The nullable value is handed to the attribute as it is, with no range or
                // existence check against the parent table.
                Autodesk.Map.IM.Data.Attribute id = Feature.Attributes[ATTRIBUTE_FID_PARENT];
                id.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public long? Ufid
        {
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
        /// The relation pairs the parent's FID column with this feature's FID_PARENT. Without a
        /// parent key there is nothing to look up, so null is returned before the base Get is
        /// called.
        /// </summary>
        [ParentRelation("LM_BU_BUILD_INSURANCE_TBL", "FID", ATTRIBUTE_FID_PARENT)]
		public BuBuildInsuranceLabel GetBuBuildInsuranceLabel()
		{
			if (!ParentFID.HasValue)
			{
				return null;
			}
			return Get<BuBuildInsuranceLabel>(Connection, "LM_BU_BUILD_INSURANCE_TBL", ParentFID.Value);
		}


        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                // A null class is logged and rejected rather than thrown on.
                Log.Debug("argument is null");
                return false;
            }

            // The IsDebugEnabled guard avoids building the format arguments when debug logging is
            // off.
            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            // For example, a class reported as "lm_bu_build_insur_tbl_l" passes, while any other
            // name fails.
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// This is the static counterpart of IsValidFeatureClass, used to check any Feature before
        /// wrapping it; a null feature is logged and gives false.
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

            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }


        /// <summary>
        /// Throws for a null connection, or for a connection that lacks the class, so a wrapper is
        /// only ever returned around a feature created in the right class.
        /// </summary>
        public static BuBuildInsuranceLabelLine CreateNew(TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
			{
				throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            Feature feature = fc.CreateFeature();
            return new BuBuildInsuranceLabelLine(feature);
        }


        /// <summary>
        /// Returns null when GetFeature finds no feature for the FID, instead of returning a
        /// wrapper around nothing.
        /// </summary>
        public static BuBuildInsuranceLabelLine Get(TBConnection connection, long fid)
		{
			FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			Feature feature = fc.GetFeature(fid);
            if (feature == null)
            {
                return null;
            }
            return new BuBuildInsuranceLabelLine(feature);
		}

        /// <summary>
        /// The batch lookup is passed to the generic base helper along with this class's name and
        /// its collection type.
        /// </summary>
        public static FeatureItemCollection<BuBuildInsuranceLabelLine> Get(TBConnection connection, long[] fids)
        {
            return Get<BuBuildInsuranceLabelLine, FeatureItemCollection<BuBuildInsuranceLabelLine>>(connection, FEATURE_CLASS_NAME, fids);
        }
    }
}
