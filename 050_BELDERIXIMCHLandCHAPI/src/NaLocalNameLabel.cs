/*
 * Wraps one feature of LM_NA_LOCAL_NAME_TBL, the label class whose rows
 * NaLocalName.GetNaLocalNameLabels collects by matching FID_PARENT. FID_PARENT itself has no
 * property here, and the three nullable long properties read and write ID_FONTSIZE, ID_TEXTSTYLE
 * and UFID in place on the wrapped Feature. Static factories create a feature or fetch features by
 * FID through a TBConnection. Name checks accept a class or feature only when its name matches
 * FEATURE_CLASS_NAME, ignoring case.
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
    /// FeatureItem Class of FeatureClass LM_NA_LOCAL_NAME_TBL
    /// </summary>
    [FeatureItem("LM_NA_LOCAL_NAME_TBL")]
    public class NaLocalNameLabel : LabelFeatureItem
    {
        #region Class Definition

        /// <summary>
        /// Static so that the static IsValidFeature can log as well as the instance override.
        /// </summary>
        private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof(NaLocalNameLabel));
        /// <summary>
        /// Also referenced by NaLocalName's child relation and label lookup, so renaming it affects
        /// that class too; the FeatureItem attribute repeats it as a literal.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_NA_LOCAL_NAME_TBL";
	
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
        public const string ATTRIBUTE_UFID = "UFID";

        #endregion

        #region Default Constructors

        public NaLocalNameLabel(Feature feature)
            : base(feature)
        {
		}

        #endregion

        #region Attribute Properties

        /// <summary>
        /// The getters map a database NULL to null, so an unset font size reads as null, not 0; the
        /// setters pass the nullable straight to Value.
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
        /// Accepts a class only by case-insensitive, invariant-culture name equality, so
        /// "lm_na_local_name_tbl" passes; a null class is logged and rejected.
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // The guard skips reading featureClass.Name for a message that is discarded when debug
            // logging is off.
            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion

        #region IsValidFeature

        /// <summary>
        /// Static, so a raw Feature can be tested before wrapping; it logs the FID and the
        /// FeatureClass object, then compares the class Name.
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
        public static NaLocalNameLabel CreateNew(TBConnection connection)
        {
            // A null connection throws ArgumentNullException and a missing class throws
            // FeatureClassNotFoundException before any feature is created.
            if (connection == null)
                throw new ArgumentNullException("connection");

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];

            if (fc == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            Feature feature = fc.CreateFeature();

            return new NaLocalNameLabel(feature);
        }

        /// <summary>
        /// Gets a feature using the fid. 
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="fid"></param> 
        /// <returns></returns>
        public static NaLocalNameLabel Get(TBConnection connection, long fid)
        {
            // Only the case of no feature for fid is turned into a null result.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);
            if (feature == null)
                return null;
            return new NaLocalNameLabel(feature);
        }

        /// <summary>
        /// Get Features implementing the LabelFeatureItem using the feature identifier.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="fids">Collection of FIDS.</param>
        public static FeatureItemCollection<NaLocalNameLabel> Get(TBConnection connection, long[] fids)
        {
            // Delegates to the inherited generic Get with this class name and the fid array.
            return Get<NaLocalNameLabel, FeatureItemCollection<NaLocalNameLabel>>(connection, FEATURE_CLASS_NAME, fids);
        }
        #endregion
    }
}
