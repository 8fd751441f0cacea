/*
 * --------------------------------------------------------
 * ! NOT CHANGE or GENERATE - This class is auto generated !
 * --------------------------------------------------------
 */

using System;

using log4net;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data.DataValidation;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// feature label of feature-class LM_HE_CONTOUR_LINE_TBL
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class HeContourLineLabel: LabelFeatureItem
    {
        #region Constants

        /// <summary>
        /// Must equal the label feature class name. HeContourLine.GetHeContourLineLabels queries
        /// the same table.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_HE_CONTOUR_LINE_TBL";

        /// <summary>
        /// These strings index Feature.Attributes directly, so each must name a column of
        /// LM_HE_CONTOUR_LINE_TBL.
        /// </summary>
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
        public const string ATTRIBUTE_UFID = "UFID";

        #endregion

        #region Private data

        /// <summary>
        /// One logger is shared by all labels. It writes only debug output from the validators.
        /// </summary>
        private static ILog Log = LogManager.GetLogger(typeof(HeContourLineLabel));

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HeContourLineLabel"/> class.
        /// </summary>
        /// <param name="feature">Feature in LM_HE_CONTOUR_LINE_TBL</param>
        public HeContourLineLabel(Feature feature): base(feature)
        {
        }

        #endregion

        #region Basic Attributes
        /// <summary>
        ///LINK to Table FONTSIZE
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_FONTSIZE)]
[AttributeValidationRuleAttribute("LM_HE_CONTOUR_LINE_TBL", "ID_FONTSIZE")]
public Nullable<Int64> FontsizeID
        {
            // A NULL link reads as null, so an unset font size is not confused with an ID of 0.
            get
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                if (attr.IsDBNull)
                {
                    return null;
                }
                else
                {
                    return attr.ValueLong;
                }
            }
            // The value is stored as given, and null clears it. The FONTSIZE row is not checked
            // here.
            set
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                attr.Value = value;
            }
        }
        
        /// <summary>
        ///LINK to Table TEXTSTYLE
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_TEXTSTYLE)]
[AttributeValidationRuleAttribute("LM_HE_CONTOUR_LINE_TBL", "ID_TEXTSTYLE")]
public Nullable<Int64> TextstyleID
        {
            // A NULL link reads as null rather than 0.
            get
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                if (attr.IsDBNull)
                {
                    return null;
                }
                else
                {
                    return attr.ValueLong;
                }
            }
            // The value is stored as given, with no check against TEXTSTYLE.
            set
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                attr.Value = value;
            }
        }
        
        /// <summary>
        ///Unique ID.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
[AttributeValidationRuleAttribute("LM_HE_CONTOUR_LINE_TBL", "UFID")]
public Nullable<Int64> Ufid
        {
            // An unset UFID reads as null.
            get
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_UFID];
                if (attr.IsDBNull)
                {
                    return null;
                }
                else
                {
                    return attr.ValueLong;
                }
            }
            set
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_UFID];
                attr.Value = value;
            }
        }
        
        #endregion

        /// <summary>
        /// Checks if <paramref name="featureClass"/> is a valid instance for this feature item class.
        /// </summary>
        /// <param name="featureClass">feature class</param>
        /// <returns><value>true</value> if the featureClass's name is <value>LM_HE_CONTOUR_LINE_TBL</value><br/><value>false</value> otherwise</returns>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null class gives false rather than an exception.
            if (featureClass == null) { Log.Debug("argument is null"); return false; }

            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            // Only the name is compared, ignoring case, so any casing of LM_HE_CONTOUR_LINE_TBL
            // matches.
            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        #region Static Methods

        /// <summary>
        /// Determines whether the specified feature is valid.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns>
        /// 	<c>true</c> if the specified feature is valid; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsValidFeature(Feature feature)
        {
            // A null feature gives false rather than throwing.
            if (feature == null) { Log.Debug("argument is null"); return false; }

            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            // Only the class name is checked. The FID_PARENT link to a contour line is not
            // inspected.
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Creates a new <see cref="HeContourLineLabel"/> instance (without saving).
        /// </summary>
        /// <param name="connection">connection to Tarragona DB</param>
        /// <returns><see cref="HeContourLineLabel"/> instance</returns>
        /// <exception cref="System.ArgumentNullException">when <paramref name="connection"/> is null</exception>
        public static HeContourLineLabel CreateNew(TBConnection connection)
        {
            if (connection == null) { throw new ArgumentNullException("connection"); }

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A schema without this class throws here, before any feature is created.
            if (fc == null) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            // The new label exists only in memory and has no parent link set. The caller links and
            // saves it.
            Feature feature = fc.CreateFeature();

            return new HeContourLineLabel(feature);
        }

        /// <summary>
        /// Gets the specified <see cref="HeContourLineLabel"/> instance with <paramref name="fid"/>.
        /// </summary>
        /// <param name="connection">connection to Tarragona database</param>
        /// <param name="fid">The FID.</param>
        /// <returns><see cref="HeContourLineLabel"/> if there is a feature with <paramref name="fid"/>; <value>null</value> otherwise</returns>
        public static HeContourLineLabel Get(TBConnection connection, Int64 fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);
            // An unknown FID gives null, not an exception.
            if (feature == null) return null;

            return new HeContourLineLabel(feature);
        }

        /// <summary>
        /// Gets the collection of <see cref="HeContourLineLabel"/> instances specified by the list of <paramref name="fids"/>.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fids">The list of FIDs.</param>
        /// <returns>collection of <see cref="HeContourLineLabel"/></returns>
        public 
        static
        FeatureItemCollection<HeContourLineLabel> Get(TBConnection connection, Int64[] fids)
        {
            // The shared helper resolves the whole FID array against the label class.
            return FeatureItem.Get<HeContourLineLabel, FeatureItemCollection<HeContourLineLabel>>(connection, FEATURE_CLASS_NAME, fids);
        }
        #endregion // END Static Methods
    }
}
