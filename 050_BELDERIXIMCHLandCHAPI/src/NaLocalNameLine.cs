/*
 * Wraps one line feature of LM_NA_LOCAL_NAME_L, adding a nullable UFID property that reads and
 * writes the attribute in place on the wrapped Feature. Static factories create a new feature or
 * fetch features by FID through a TBConnection. Two name checks accept a class or feature only
 * when its name matches FEATURE_CLASS_NAME, ignoring case.
 */
using System;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using System.Diagnostics;
using Autodesk.Map.IM.Modules.Common;
using System.Data;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// FeatureItem Class of FeatureClass LM_NA_LOCAL_NAME_L
    /// </summary>
    [FeatureItem("LM_NA_LOCAL_NAME_L")]
    public class NaLocalNameLine : LineStringFeatureItem
    {
        #region Class Definition

        /// <summary>
        /// Static so that the static IsValidFeature can log as well as the instance override.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(NaLocalNameLine));
        /// <summary>
        /// Used by the validation attribute, both name checks and the factory lookups; the
        /// FeatureItem attribute repeats it as a literal.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_NA_LOCAL_NAME_L";
	
        public const string ATTRIBUTE_UFID = "UFID";

        #endregion

        #region Default Constructors

        public NaLocalNameLine(Feature feature)
            : base(feature)
        {
		}

        #endregion

        #region Attribute Properties

        /// <summary>
        /// A database NULL reads as null rather than 0; the setter hands the nullable straight to
        /// Value.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public long? UFID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = this.Feature.Attributes[ATTRIBUTE_UFID];
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = this.Feature.Attributes[ATTRIBUTE_UFID];
                attribute.Value = value;
            }
        }

        #endregion


        #region IsValidFeatureClass

        /// <summary>
        /// Case-insensitive, invariant-culture name comparison, so "lm_na_local_name_l" passes; a
        /// null class is logged and rejected.
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // The guard avoids reading featureClass.Name when debug logging is off.
            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion

        #region IsValidFeature

        /// <summary>
        /// Static check for a raw Feature; it logs the FID and the FeatureClass object, then
        /// compares the class Name.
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

        #endregion

        #region Factory Methods
        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static NaLocalNameLine CreateNew(TBConnection connection)
        {
            // A null connection throws ArgumentNullException and a missing class throws
            // FeatureClassNotFoundException before a feature is created.
            if (connection == null)
                throw new ArgumentNullException("connection");

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];

            if (fc == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            Feature feature = fc.CreateFeature();

            return new NaLocalNameLine(feature);
        }

        /// <summary>
        /// Gets a feature using the fid. 
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="fid"></param> 
        /// <returns></returns>
        public static NaLocalNameLine Get(TBConnection connection, long fid)
        {
            // An unknown fid gives null from GetFeature, and that null is returned.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);
            if (feature == null)
                return null;
            return new NaLocalNameLine(feature);
        }

        /// <summary>
        /// Get Features using the feature identifier.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="fids">Collection of FIDS.</param>
        public static FeatureItemCollection<NaLocalNameLine> Get(TBConnection connection, long[] fids)
        {
            // Batch lookup is delegated to the inherited generic Get with this class name.
            return Get<NaLocalNameLine, FeatureItemCollection<NaLocalNameLine>>(connection, FEATURE_CLASS_NAME, fids);
        }
        #endregion
    }
}
