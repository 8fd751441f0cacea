/*
 * Wraps a feature of the LM_SO_OBJECT_NAME_TBL label class so that its font size, text style and
 * UFID columns can be read and written as nullable longs. Each property reads or writes
 * Feature.Attributes on every access, and the class adds no instance fields of its own. Instances
 * come from CreateNew, which asks the connection's feature class for a new feature, or from the
 * two Get overloads, which load by one FID or by several. IsValidFeatureClass and IsValidFeature
 * decide membership only by comparing the feature class name with FEATURE_CLASS_NAME, ignoring
 * case.
 */
using System;
using System.Linq;
using BELDERIX.IM.CH.LandCH.API;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// The attribute binds this wrapper to LM_SO_OBJECT_NAME_TBL and repeats FEATURE_CLASS_NAME, so
    /// a table rename has to change both.
    /// </summary>
    [Autodesk.Map.IM.Modules.Common.API.FeatureItem("LM_SO_OBJECT_NAME_TBL")]
    public class SoObjectNameLabel : Autodesk.Map.IM.Modules.Common.API.LabelFeatureItem
    {
        #region Constructor
        public SoObjectNameLabel(Autodesk.Map.IM.Data.Feature feature) : base(feature) { }
        #endregion

        #region Static properties
        /// <summary>
        /// One log4net logger is shared by all instances, and only the two validation methods write
        /// to it.
        /// </summary>
        private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof(SoObjectNameLabel));
        /// <summary>
        /// The validation methods compare against this name, and CreateNew and both Get overloads
        /// use it to look up the feature class.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_SO_OBJECT_NAME_TBL";
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
        public const string ATTRIBUTE_UFID = "UFID";
        #endregion

        #region Feature Attribute Properties
        /// <summary>
        /// Gibt die Schriftgröße des Labels an (ID_FONTSIZE)<br/>
        ///         Nullable
        /// </summary>
        [Autodesk.Map.IM.Modules.Common.API.FeatureAttribute("ID_FONTSIZE")]
        [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_SO_OBJECT_NAME_TBL", "ID_FONTSIZE")]
        public Nullable<long> FontsizeID
        {
            get
            {
                // The column is looked up by name on every read, so no value is cached between
                // calls.
                var attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                // A database NULL becomes null instead of going through ValueLong, so callers see
                // HasValue false when no font size is set.
                if(attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                // The value goes into the attribute unchanged, with no range check and no check
                // that a matching font size entry exists.
                attribute.Value = value;
            }
        }


        /// <summary>
        /// Zeigt die Schriftart des Labels an (ID_TEXTSTYLE)<br/>
        ///         Nullable
        /// </summary>
        [Autodesk.Map.IM.Modules.Common.API.FeatureAttribute("ID_TEXTSTYLE")]
        [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_SO_OBJECT_NAME_TBL", "ID_TEXTSTYLE")]
        public Nullable<long> TextstyleID
        {
            get
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                // This uses the same NULL-to-null mapping as FontsizeID, so an unset style reads
                // as null and not as 0.
                if(attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                attribute.Value = value;
            }
        }


        /// <summary>
        /// UFID gemäss REA<br/>
        ///         Nullable
        /// </summary>
        [Autodesk.Map.IM.Modules.Common.API.FeatureAttribute("UFID")]
        [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_SO_OBJECT_NAME_TBL", "UFID")]
        public Nullable<long> Ufid
        {
            get
            {
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];
                // A missing UFID also reads as null, which keeps it apart from a stored value of
                // 0.
                if(attribute.IsDBNull)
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

        #region Static Methods for manipulation
        /// <summary>
        /// The result is true only when the class name matches FEATURE_CLASS_NAME under an
        /// invariant, case-insensitive comparison. For example, "lm_so_object_name_tbl" passes but
        /// "LM_SO_OBJECT_NAME_TBL_L" does not. A null class gives false after a debug entry is
        /// logged.
        /// </summary>
        protected override bool IsValidFeatureClass(Autodesk.Map.IM.Data.FeatureClass featureClass)
        {
            if(featureClass == null) {
                Log.Debug("argument is null");
                return false;
            }

            // Checking IsDebugEnabled first skips the string formatting when debug logging is off.
            if(Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            return System.String.Equals(SoObjectNameLabel.FEATURE_CLASS_NAME, featureClass.Name,
                                        System.StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// This static counterpart tests an existing feature. A null feature gives false; otherwise
        /// the same name comparison is applied to feature.FeatureClass.Name.
        /// </summary>
        public static bool IsValidFeature(Autodesk.Map.IM.Data.Feature feature)
        {
            if(feature == null) {
                Log.Debug("argument is null");
                return false;
            }

            if(Log.IsDebugEnabled)
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            return System.String.Equals(SoObjectNameLabel.FEATURE_CLASS_NAME, feature.FeatureClass.Name,
                                        System.StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Both failures surface before anything is created: ArgumentNullException for a null
        /// connection, and FeatureClassNotFoundException when the connection has no class of this
        /// name.
        /// </summary>
        public static SoObjectNameLabel CreateNew(Autodesk.Map.IM.Data.TBConnection connection)
        {
            if(connection == null)
                throw new System.ArgumentNullException("connection");

            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if(featureClass == null)
                throw new Autodesk.Map.IM.Data.FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            // The feature is wrapped just as CreateFeature returns it, and none of the three
            // attributes is set here.
            var feature = featureClass.CreateFeature();
            return new SoObjectNameLabel(feature);
        }
        /// <summary>
        /// Gets the Feature Object from <see cref="SoObjectNameLabel" /><br/>
        /// Returns null if there is no such.
        /// </summary>
        public static SoObjectNameLabel Get(Autodesk.Map.IM.Data.TBConnection connection, long fid)
        {
            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = featureClass.GetFeature(fid);
            // Only a feature that was actually found gets wrapped, so the constructor is never
            // reached for an unknown FID.
            if(feature == null)
                return null;

            return new SoObjectNameLabel(feature);
        }

        /// <summary>
        /// Gets the Feature objects from <see cref="SoObjectNameLabel" /> via fids.
        /// </summary>
        public static FeatureItemCollection<SoObjectNameLabel> Get(Autodesk.Map.IM.Data.TBConnection connection, long[] fids)
        {
            // The batch lookup is handed to the library's generic FeatureItem.Get with this class
            // name, and the contents and order of the collection come from that call.
            return Autodesk.Map.IM.Modules.Common.API.FeatureItem.Get<SoObjectNameLabel, FeatureItemCollection<SoObjectNameLabel>>(connection, SoObjectNameLabel.FEATURE_CLASS_NAME, fids);
        }
        #endregion
    }
}
