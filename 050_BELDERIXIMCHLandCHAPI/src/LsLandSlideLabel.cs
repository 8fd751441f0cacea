/*
 * Wraps one feature of the label class LM_LS_LAND_SLIDE_TBL as a typed object. Its three nullable
 * long properties read and write the ID_FONTSIZE, ID_TEXTSTYLE and UFID attributes in place on the
 * wrapped Feature, so a write is seen by anyone else holding that Feature. Instances come from the
 * static factories, which either create a new feature in the class or look features up by FID
 * through a TBConnection. The two validation methods accept a class or feature only when its name
 * equals FEATURE_CLASS_NAME, ignoring case.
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
    /// FeatureItem Class of FeatureClass LM_LS_LAND_SLIDE_TBL
    /// </summary>
    [FeatureItem("LM_LS_LAND_SLIDE_TBL")]
    public class LsLandSlideLabel : LabelFeatureItem
    {
        #region Class Definition

        /// <summary>
        /// Used by the validation rule attributes, both name checks and the factory lookups; the
        /// FeatureItem attribute on the class repeats the same text as a literal, so the two must
        /// change together.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_LS_LAND_SLIDE_TBL";

	
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
        public const string ATTRIBUTE_UFID = "UFID";

        #endregion

        #region Default Constructors

        public LsLandSlideLabel(Feature feature)
            : base(feature)
        {
		}

        #endregion

        #region Attribute Properties

        /// <summary>
        /// Each getter here turns a database NULL into a C# null, so an empty ID_FONTSIZE reads as
        /// null rather than 0; each setter hands the nullable straight to the attribute's Value.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_FONTSIZE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_FONTSIZE)]
        public long? FontsizeID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = this.Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = this.Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                attribute.Value = value;
            }
        }
        [FeatureAttribute(ATTRIBUTE_ID_TEXTSTYLE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_TEXTSTYLE)]
        public long? TextstyleID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = this.Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = this.Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                attribute.Value = value;
            }
        }
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public long? Ufid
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
        /// Static so that the static IsValidFeature can log as well as the instance override.
        /// </summary>
        static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(LsLandSlideLabel));

        /// <summary>
        /// Compares by name only, ignoring case under the invariant culture, so a class named
        /// "lm_ls_land_slide_tbl" is accepted; a null class is logged and rejected instead of
        /// throwing.
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // The guard skips reading featureClass.Name for a message that would be discarded when
            // debug logging is off.
            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion

        #region IsValidFeature

        /// <summary>
        /// Static counterpart that needs no instance, so a raw Feature can be checked before it is
        /// wrapped; the log line prints the FeatureClass object itself, while the test compares its
        /// Name.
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
        public static LsLandSlideLabel CreateNew(TBConnection connection)
        {
            // Checks run in order: a null connection throws ArgumentNullException, a class missing
            // from the connection throws FeatureClassNotFoundException, and only after both pass
            // is a feature created.
            if (connection == null)
                throw new ArgumentNullException("connection");

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];

            if (fc == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            Feature feature = fc.CreateFeature();

            return new LsLandSlideLabel(feature);
        }

        /// <summary>
        /// Gets a feature using the fid. 
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="fid"></param> 
        /// <returns></returns>
        public static LsLandSlideLabel Get(TBConnection connection, long fid)
        {
            // The only null handled here is GetFeature finding no feature for fid, which yields
            // null rather than a wrapper around nothing.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);
            if (feature == null)
                return null;
            return new LsLandSlideLabel(feature);
        }

        /// <summary>
        /// Get Features implementing the LabelFeatureItem using the feature identifier.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="fids">Collection of FIDS.</param>
        public static FeatureItemCollection<LsLandSlideLabel> Get(TBConnection connection, long[] fids)
        {
            // Batch lookup goes to the inherited generic Get with this class name and the fid
            // array; how empty or unknown fids are treated is decided there.
            return Get<LsLandSlideLabel, FeatureItemCollection<LsLandSlideLabel>>(connection, FEATURE_CLASS_NAME, fids);
        }
        #endregion
    }
}
