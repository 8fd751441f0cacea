/*
 * Wraps a label feature of class LM_OW_REAL_ESTATE_TBL, exposing its font size, text style and
 * UFID attributes as nullable longs read from and written to the underlying Feature. OwRealEstate
 * reaches these labels through their FID_PARENT. Each label in turn finds its line features of
 * class LM_OW_REAL_ESTATE_TBL_L, either as a collection or as a count, both selected by FID_PARENT
 * equal to the label's FID. The static CreateNew and Get methods supply instances from a
 * TBConnection, and the validators accept a class or feature only by a case-insensitive name
 * match.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    ///  A OW_REAL_ESTATE_TBL feature.
    /// </summary>
    [global::Autodesk.Map.IM.Modules.Common.API.FeatureItem("LM_OW_REAL_ESTATE_TBL")]
    public class OwRealEstateLabel : Autodesk.Map.IM.Modules.Common.API.LabelFeatureItem

    {
        /// <summary>
        /// Shared static logger used only for debug output by the validators.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(OwRealEstateLabel));

        /// <summary>
        ///  Name of the FeatureClass for item type OwRealEstateLabel.
        /// </summary>
        public new const global::System.String FEATURE_CLASS_NAME = "LM_OW_REAL_ESTATE_TBL";

        /// <summary>
        ///  Name of the attribute ID_FONTSIZE.
        /// </summary>
        public const global::System.String ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";

        /// <summary>
        ///  Name of the attribute ID_TEXTSTYLE.
        /// </summary>
        public const global::System.String ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";

        /// <summary>
        ///  Name of the attribute UFID.
        /// </summary>
        public const global::System.String ATTRIBUTE_UFID = "UFID";

        /// <summary>
        ///  constructor
        /// </summary>
        public OwRealEstateLabel(global::Autodesk.Map.IM.Data.Feature feature)
            : base(feature)
        {
        }

        /// <summary>
        ///  font size
        /// </summary>
        [global::Autodesk.Map.IM.Data.DataValidation.AttributeValidationRule("LM_OW_REAL_ESTATE_TBL", "ID_FONTSIZE")]
        [global::Autodesk.Map.IM.Modules.Common.API.FeatureAttribute("ID_FONTSIZE")]
        public global::System.Nullable<global::System.Int64> FontsizeID
        {
            get
            {
                global::Autodesk.Map.IM.Data.Attribute attr =
                    this.Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                // ID_FONTSIZE is read as a long; a database null returns null before ValueLong is
                // touched.
                if (attr.IsDBNull)
                    return null;

                return attr.ValueLong;
            }
            set
            {
                global::Autodesk.Map.IM.Data.Attribute attr =
                    this.Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                // The value is written unchanged; no check against allowed font sizes is made in
                // this setter.
                attr.Value = value;
            }
        }

        /// <summary>
        ///  textstyle
        /// </summary>
        [global::Autodesk.Map.IM.Data.DataValidation.AttributeValidationRule("LM_OW_REAL_ESTATE_TBL", "ID_TEXTSTYLE")]
        [global::Autodesk.Map.IM.Modules.Common.API.FeatureAttribute("ID_TEXTSTYLE")]
        public global::System.Nullable<global::System.Int64> TextstyleID
        {
            get
            {
                global::Autodesk.Map.IM.Data.Attribute attr =
                    this.Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                // Same null handling as FontsizeID: an empty ID_TEXTSTYLE column gives null.
                if (attr.IsDBNull)
                    return null;

                return attr.ValueLong;
            }
            set
            {
                global::Autodesk.Map.IM.Data.Attribute attr =
                    this.Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                attr.Value = value;
            }
        }

        /// <summary>
        ///  unique feature id
        /// </summary>
        [global::Autodesk.Map.IM.Data.DataValidation.AttributeValidationRule("LM_OW_REAL_ESTATE_TBL", "UFID")]
        [global::Autodesk.Map.IM.Modules.Common.API.FeatureAttribute("UFID")]
        public global::System.Nullable<global::System.Int64> Ufid
        {
            get
            {
                global::Autodesk.Map.IM.Data.Attribute attr =
                    this.Feature.Attributes[ATTRIBUTE_UFID];
                // An empty UFID column gives null instead of being read through ValueLong.
                if (attr.IsDBNull)
                    return null;

                return attr.ValueLong;
            }
            set
            {
                global::Autodesk.Map.IM.Data.Attribute attr =
                    this.Feature.Attributes[ATTRIBUTE_UFID];
                attr.Value = value;
            }
        }

        /// <summary>
        /// Returns the associated objects from relation "LM_OW_REAL_ESTATE_TBL_L_TO_LM_OW_REAL_ESTATE_TBL_TO_PARENT".
        /// </summary>
        [global::Autodesk.Map.IM.Modules.Common.API.ChildRelation("LM_OW_REAL_ESTATE_TBL_L", "FID", "FID", global::Autodesk.Map.IM.Modules.Common.API.RelationType.Parent)]
        public global::Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<OwRealEstateLabelLine> GetOwRealEstateLabelLines()
        {
            // Selects LM_OW_REAL_ESTATE_TBL_L features whose FID_PARENT equals this label's FID.
            // The column name is written out here, while GetOwRealEstateLabelLinesCount takes it
            // from OwRealEstateLabelLine.ATTRIBUTE_FID_PARENT, so both must name the same column.
            var result = FeatureItem.Get<global::BELDERIX.IM.CH.LandCH.API.OwRealEstateLabelLine, global::Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<global::BELDERIX.IM.CH.LandCH.API.OwRealEstateLabelLine>>(this.Connection, "LM_OW_REAL_ESTATE_TBL_L", "FID_PARENT", this.FID);
            return result;
        }

        /// <summary>
        /// Counting the  related objects from relation "LM_OW_REAL_ESTATE_TBL_L_TO_LM_OW_REAL_ESTATE_TBL_TO_PARENT".
        /// </summary>
        public long GetOwRealEstateLabelLinesCount()

        {
            // Counts instead of loading features. The filter is built from the line class
            // constants: a label with FID 42 gives "FID_PARENT" = 42, with the column name in
            // double quotes, and that class reports how many features match.
            return Connection.FeatureClasses[BELDERIX.IM.CH.LandCH.API.OwRealEstateLabelLine.FEATURE_CLASS_NAME].GetFeatureCount(string.Format("\"{0}\" = {1}",
                                                                                                    BELDERIX.IM.CH.LandCH.API.OwRealEstateLabelLine.ATTRIBUTE_FID_PARENT, FID));
        }


        /// <summary>
        /// Checks if the given FeatureClass is a valid FeatureClass for item type OwRealEstateLabel
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null class is invalid and is only logged, not thrown.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // The guard avoids formatting the message when debug logging is off.
            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            // Case-insensitive invariant match, so any casing of LM_OW_REAL_ESTATE_TBL is
            // accepted.
            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Checks if the given feature is a valid feature for item type OwRealEstateLabel
        /// </summary>
        public static bool IsValidFeature(Feature feature)
        {
            // A null feature is reported as invalid before its class is read.
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            // Only the feature's class name is compared.
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name,
                                 StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Creates a new OwRealEstateLabel
        /// </summary>
        public static OwRealEstateLabel CreateNew(TBConnection connection)
        {
            // A null connection is rejected before any lookup.
            if (connection == null)
                throw new ArgumentNullException("connection");

            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A missing LM_OW_REAL_ESTATE_TBL class raises FeatureClassNotFoundException.
            if (fc == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            // The new feature comes from the label class, so the wrapper is bound to it from the
            // start.
            Feature feature = fc.CreateFeature();
            return new OwRealEstateLabel(feature);
        }

        /// <summary>
        /// Gets a OwRealEstateLabel with the given FID.
        /// </summary>
        public static OwRealEstateLabel Get(TBConnection connection, long fid)
        {
            // No null check on the connection or on the class found here, unlike CreateNew.
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature f = fc.GetFeature(fid);
            // An unknown FID returns null rather than throwing.
            if (f == null) return null;

            return new OwRealEstateLabel(f);
        }

        /// <summary>
        /// Gets multiple OwRealEstateLabel Features for the given FIDs.
        /// </summary>
        public static FeatureItemCollection<OwRealEstateLabel> Get(TBConnection connection, long[] fids)
        {
            // Batch lookup through the generic FeatureItem.Get for class LM_OW_REAL_ESTATE_TBL and
            // the given FIDs.
            return FeatureItem.Get<OwRealEstateLabel, FeatureItemCollection<OwRealEstateLabel>>(connection, FEATURE_CLASS_NAME, fids);
        }

    }
}
