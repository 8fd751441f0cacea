/*
 * Wraps one feature of the LM_LO_LOCALITY_NAME_TBL feature class as a typed label item, with its
 * ID_FONTSIZE, ID_TEXTSTYLE and UFID columns as nullable longs. These properties read and write
 * straight through to the wrapped Feature's attributes. Instances come from CreateNew, which makes
 * a new feature in that class, or from the Get overloads, which load existing features by FID. The
 * one class-name constant feeds the FeatureItem attribute, the validation rules, the class checks
 * and both factories, so they all bind to the same table.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;
using System;

namespace BELDERIX.IM.CH.LandCH.API
{
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class LoLocalityNameLabel : LabelFeatureItem
    {
        /// <summary>
        /// Class-wide logger, used only by the two validation methods to report a null argument
        /// and, at debug level, the name being checked.
        /// </summary>
        private static ILog Log = LogManager.GetLogger(typeof(LoLocalityNameLabel));

        /// <summary>
        /// Matched case-insensitively against feature class names, so changing this value retargets
        /// the attribute, the validation rules and the factories together.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_LO_LOCALITY_NAME_TBL";
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
        public const string ATTRIBUTE_UFID = "UFID";

        /// <summary>
        /// The base class keeps the Feature, and every property below reads and writes that same
        /// Feature's Attributes.
        /// </summary>
        public LoLocalityNameLabel(Feature feature) : base (feature)
        {
            
        }

        #region Properties

        [FeatureAttribute(ATTRIBUTE_ID_FONTSIZE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_FONTSIZE)]
        public long? FontsizeID
        {
            // A database NULL maps to null so callers can tell an unset font size from a stored
            // one; otherwise the column is returned as a long.
            get 
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                if (a.IsDBNull)
                {
                    return null;
                }
                return a.ValueLong;
            }
			// Writes the nullable value straight into the attribute; no conversion or range check
			// happens here.
			set
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                a.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_ID_TEXTSTYLE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_TEXTSTYLE)]
        public long? TextstyleID
        {
            // Same NULL-to-null mapping as FontsizeID, for the text style column.
            get 
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                if (a.IsDBNull)
                {
                    return null;
                }
                return a.ValueLong;
            }
			set
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                a.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public long? Ufid
        {
            // Same NULL-to-null mapping, for the UFID column.
            get 
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
                if (a.IsDBNull)
                {
                    return null;
                }
                return a.ValueLong;
            }
			set
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
                a.Value = value;
            }
        }

        #endregion

        #region Validation

        /// <summary>
        /// Accepts a class only when its name equals LM_LO_LOCALITY_NAME_TBL under an invariant,
        /// case-ignoring comparison, so "lm_lo_locality_name_tbl" passes; a null class returns
        /// false after a debug message.
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            // The IsDebugEnabled guard skips building the formatted message when debug output is
            // off.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Static version of the class check for a raw Feature, usable before wrapping it; it
        /// compares the name of the feature's own class.
        /// </summary>
        public static bool IsValidFeature(Feature feature)
        {
            if (feature == null)
            { 
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}",feature.FID, feature.FeatureClass);
            }
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion

        #region CreateNew factory method

        /// <summary>
        /// A null connection throws ArgumentNullException, and a class lookup that returns null
        /// throws FeatureClassNotFoundException; only then is a feature created and wrapped.
        /// </summary>
        public static LoLocalityNameLabel CreateNew(TBConnection connection)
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
            Feature f = fc.CreateFeature();
            return new LoLocalityNameLabel(f);
        }

        #endregion

        #region Get factory methods

        /// <summary>
        /// Returns null instead of a wrapper when GetFeature finds no feature for the FID.
        /// </summary>
        public static LoLocalityNameLabel Get(TBConnection connection, long fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature f = fc.GetFeature(fid);
            if (f == null)
            {
                return null;
            }
            else
            {
                return new LoLocalityNameLabel(f);
            }
        }

        /// <summary>
        /// Batch load delegated to the shared generic FeatureItem.Get, keyed on this class's table
        /// name.
        /// </summary>
        public static FeatureItemCollection<LoLocalityNameLabel> Get(TBConnection connection, long[] fids)
        {
            return FeatureItem.Get<LoLocalityNameLabel, FeatureItemCollection<LoLocalityNameLabel>>(
                connection, FEATURE_CLASS_NAME, fids);
        }

        #endregion

    }
}
