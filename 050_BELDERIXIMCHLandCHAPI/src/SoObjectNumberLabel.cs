/*
 * Wraps a LM_SO_OBJECT_NUMBER_TBL label feature and gives nullable long access to its font size,
 * text style and UFID columns. SoObjectNumber.GetSoObjectNumberLabels returns instances of this
 * class. This class in turn reaches its SoObjectNumberLabelLine children in
 * LM_SO_OBJECT_NUMBER_TBL_L, whose FID_PARENT holds this label's FID. GetSoObjectNumberLabelLines
 * returns those children wrapped, and GetSoObjectNumberLabelLinesCount only counts them. Creation,
 * single and batch loading, and class-name validation follow the same pattern as the other
 * wrappers in this namespace.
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
    /// The attribute binds this wrapper to LM_SO_OBJECT_NUMBER_TBL, the class that SoObjectNumber
    /// queries for its labels.
    /// </summary>
    [Autodesk.Map.IM.Modules.Common.API.FeatureItem("LM_SO_OBJECT_NUMBER_TBL")]
    public class SoObjectNumberLabel : Autodesk.Map.IM.Modules.Common.API.LabelFeatureItem
    {
        #region Constructor
        public SoObjectNumberLabel(Autodesk.Map.IM.Data.Feature feature) : base(feature) { }
        #endregion

        #region Static properties
        /// <summary>
        /// One static log4net logger is shared by all instances and written to only during
        /// validation.
        /// </summary>
        private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof(SoObjectNumberLabel));
        public const string FEATURE_CLASS_NAME = "LM_SO_OBJECT_NUMBER_TBL";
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
        [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_SO_OBJECT_NUMBER_TBL", "ID_FONTSIZE")]
        public Nullable<long> FontsizeID
        {
            get
            {
                // Each read fetches the attribute by column name again, so changes made through
                // the feature are always visible.
                var attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                // NULL becomes null before ValueLong is touched, so an unset font size reads as
                // HasValue false, not as 0.
                if(attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                // The value is stored unchanged; this wrapper does not check it against any font
                // size table.
                attribute.Value = value;
            }
        }


        /// <summary>
        /// Zeigt die Schriftart des Labels an (ID_TEXTSTYLE)<br/>
        ///         Nullable
        /// </summary>
        [Autodesk.Map.IM.Modules.Common.API.FeatureAttribute("ID_TEXTSTYLE")]
        [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_SO_OBJECT_NUMBER_TBL", "ID_TEXTSTYLE")]
        public Nullable<long> TextstyleID
        {
            get
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                // The same NULL-to-null rule as FontsizeID applies to the text style.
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
        [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_SO_OBJECT_NUMBER_TBL", "UFID")]
        public Nullable<long> Ufid
        {
            get
            {
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];
                // An unset UFID reads as null, which keeps it distinct from 0.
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

        #region Child Relations
        /// <summary>
        /// Gets the object from child relation GetSoObjectNumberLabelLines via FID
        /// </summary>
        [Autodesk.Map.IM.Modules.Common.API.ChildRelation("LM_SO_OBJECT_NUMBER_TBL_L", "FID", "FID", Autodesk.Map.IM.Modules.Common.API.RelationType.OneToMany)]
        public Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<SoObjectNumberLabelLine> GetSoObjectNumberLabelLines()
        {
            // The line class is filtered on its FID_PARENT column against this label's FID. For
            // example, label 42 gets every line whose FID_PARENT is 42.
            var collection = Autodesk.Map.IM.Modules.Common.API.FeatureItem.Get<SoObjectNumberLabelLine, Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<SoObjectNumberLabelLine>>(
                        this.Connection, "LM_SO_OBJECT_NUMBER_TBL_L", "FID_PARENT", this.FID);
            return collection;
        }
        /// <summary>
        /// Gets the count of child relation SoObjectNumberLabelLines
        /// </summary>
        public long GetSoObjectNumberLabelLinesCount()
        {
            // Counting through GetFeatureCount avoids loading and wrapping each line. For FID 42
            // the filter text is "FID_PARENT" = 42, so it selects by the same condition as
            // GetSoObjectNumberLabelLines. The FID is a long, so only its digits are formatted
            // into the filter.
            return this.Connection.FeatureClasses["LM_SO_OBJECT_NUMBER_TBL_L"].GetFeatureCount(
                string.Format("\"{0}\" = {1}", "FID_PARENT", this.FID));
        }
        #endregion

        #region Static Methods for manipulation
        /// <summary>
        /// The result is true only for a class whose name equals LM_SO_OBJECT_NUMBER_TBL, ignoring
        /// case; "LM_SO_OBJECT_NUMBER_TBL_L" fails because of its suffix. A null class gives false.
        /// </summary>
        protected override bool IsValidFeatureClass(Autodesk.Map.IM.Data.FeatureClass featureClass)
        {
            if(featureClass == null) {
                Log.Debug("argument is null");
                return false;
            }

            // Formatting the message only when debug is enabled keeps validation cheap otherwise.
            if(Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            return System.String.Equals(SoObjectNumberLabel.FEATURE_CLASS_NAME, featureClass.Name, System.StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// A null feature gives false; otherwise the name of the owning class decides, compared as
        /// in IsValidFeatureClass.
        /// </summary>
        public static bool IsValidFeature(Autodesk.Map.IM.Data.Feature feature)
        {
            if(feature == null) {
                Log.Debug("argument is null");
                return false;
            }

            if(Log.IsDebugEnabled)
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            return System.String.Equals(SoObjectNumberLabel.FEATURE_CLASS_NAME, feature.FeatureClass.Name, System.StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Failures are reported before creation: ArgumentNullException for a null connection, and
        /// FeatureClassNotFoundException when the class is absent.
        /// </summary>
        public static SoObjectNumberLabel CreateNew(Autodesk.Map.IM.Data.TBConnection connection)
        {
            if(connection == null)
                throw new System.ArgumentNullException("connection");

            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if(featureClass == null)
                throw new Autodesk.Map.IM.Data.FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            // The feature is wrapped without setting any attribute, so font size, text style and
            // UFID are left for the caller.
            var feature = featureClass.CreateFeature();
            return new SoObjectNumberLabel(feature);
        }
        /// <summary>
        /// Gets the Feature Object from <see cref="SoObjectNumberLabel" /><br/>
        /// Returns null if there is no such.
        /// </summary>
        public static SoObjectNumberLabel Get(Autodesk.Map.IM.Data.TBConnection connection, long fid)
        {
            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = featureClass.GetFeature(fid);
            // Only a feature that was found gets wrapped; otherwise the caller receives null.
            if(feature == null)
                return null;

            return new SoObjectNumberLabel(feature);
        }

        /// <summary>
        /// Gets the Feature objects from <see cref="SoObjectNumberLabel" /> via fids.
        /// </summary>
        public static FeatureItemCollection<SoObjectNumberLabel> Get(Autodesk.Map.IM.Data.TBConnection connection, long[] fids)
        {
            // The batch load is handed to the generic FeatureItem.Get with LM_SO_OBJECT_NUMBER_TBL
            // as the class name.
            return Autodesk.Map.IM.Modules.Common.API.FeatureItem.Get<SoObjectNumberLabel, FeatureItemCollection<SoObjectNumberLabel>>(connection, SoObjectNumberLabel.FEATURE_CLASS_NAME, fids);
        }
        #endregion
    }
}
