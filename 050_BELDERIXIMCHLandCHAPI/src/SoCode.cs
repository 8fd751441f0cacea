/*
 * Wraps a feature of the LM_SO_CODE class, which has no geometry base type here, as a typed item
 * with German and French descriptions, a code string and a UFID. Each property reads or writes the
 * matching column of the wrapped Feature on every call, and a DB null is turned into a C# null.
 * CreateNew and the two Get overloads obtain the class from a TBConnection by its constant name.
 * Both IsValidFeatureClass and IsValidFeature accept a class only when its name equals that
 * constant, ignoring case.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

namespace BELDERIX.IM.CH.LandCH.API
{
    [FeatureItem("LM_SO_CODE")]
    public class SoCode : FeatureItem
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(SoCode));
        /// <summary>
        /// Used by CreateNew, both Get overloads and both validity checks, and must stay equal to
        /// the name in the FeatureItem attribute on the class.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_SO_CODE";

        /// <summary>
        /// These column names appear again as literals in the property attributes below, so the
        /// constant and the attribute text have to be kept in step.
        /// </summary>
        public const string ATTRIBUTE_DESCRIPTION_DE = "DESCRIPTION_DE";
        public const string ATTRIBUTE_DESCRIPTION_FR = "DESCRIPTION_FR";
        public const string ATTRIBUTE_SO_CODE = "SO_CODE";
        public const string ATTRIBUTE_UFID = "UFID";

        public SoCode(Feature feature) : base(feature) { }

        #region Attributes
        
        [FeatureAttribute("DESCRIPTION_DE")]
        [AttributeValidationRule("LM_SO_CODE", "DESCRIPTION_DE")]
        public string DescriptionDe
        {
            get
            {
                
                // Returns null for a DB null; any other value is whatever ValueString produces for
                // the column.
                var attribute = Feature.Attributes[ATTRIBUTE_DESCRIPTION_DE];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueString; 
            }
            set
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_DESCRIPTION_DE];

                // Assigning null passes null to the attribute; this setter does not convert it.
                attribute.Value = value;
            }
        }
        
        [FeatureAttribute("DESCRIPTION_FR")]
        [AttributeValidationRule("LM_SO_CODE", "DESCRIPTION_FR")]
        public string DescriptionFr
        {
            get
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_DESCRIPTION_FR];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueString; 
            }
            set
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_DESCRIPTION_FR];

                attribute.Value = value;
            }
        }
        
        [FeatureAttribute("SO_CODE")]
        [AttributeValidationRule("LM_SO_CODE", "SO_CODE")]
        public string So_Code
        {
            get
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_SO_CODE];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueString; 
            }
            set
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_SO_CODE];

                attribute.Value = value;
            }
        }
        
        [FeatureAttribute("UFID")]
        [AttributeValidationRule("LM_SO_CODE", "UFID")]
        public long? UFID
        {
            get
            {
                
                // Unlike the three string columns, UFID is read through ValueLong and surfaced as
                // long?, so a DB null becomes null rather than a number.
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }
            set
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];

                attribute.Value = value;
            }
        }

        #endregion
        #region Methods

        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // Checking IsDebugEnabled first avoids formatting the message when debug logging is
            // off.
            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            // Example: a class named Lm_So_Code matches and returns true, while LM_SO_CODE_TBL
            // does not, because the whole name must be equal.
            return (string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Static, so a caller can check a raw Feature before wrapping it; the test reads
        /// feature.FeatureClass.Name and uses the same comparison as IsValidFeatureClass.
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

            return (string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Throws ArgumentNullException for a null connection and FeatureClassNotFoundException
        /// when LM_SO_CODE is not in the connection's feature classes, and otherwise wraps the
        /// feature that CreateFeature returns.
        /// </summary>
        public static SoCode CreateNew(TBConnection connection)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");

            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];

            if (fc == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            var feature = fc.CreateFeature();

            return new SoCode(feature);
        }

        /// <summary>
        /// Returns null when GetFeature finds nothing for the FID, so a missing row shows up as
        /// null and not as an exception.
        /// </summary>
        public static SoCode Get(TBConnection connection, long fid)
        {
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = fc.GetFeature(fid);

            if (feature == null)
                return null;

            return new SoCode(feature);
        }
        public static FeatureItemCollection<SoCode> Get(TBConnection connection, long[] fids)
        {
            // Hands the FID array and the class name to the inherited generic Get, which builds
            // the typed collection.
            return Get<SoCode, FeatureItemCollection<SoCode>>(connection, FEATURE_CLASS_NAME, fids);
        }
        #endregion
    }
}
