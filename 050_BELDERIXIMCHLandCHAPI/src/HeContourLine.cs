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
    /// feature item of the feature class LM_HE_CONTOUR_LINE
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class HeContourLine: LineStringFeatureItem
    {
        #region Constants

        /// <summary>
        /// Must equal the database feature class name. The FeatureItem attribute, both validators,
        /// CreateNew and Get all rely on it.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_HE_CONTOUR_LINE";

        /// <summary>
        /// These strings index Feature.Attributes directly, so each must name a column of
        /// LM_HE_CONTOUR_LINE.
        /// </summary>
        public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";
        public const string ATTRIBUTE_HEIGHT = "HEIGHT";
        public const string ATTRIBUTE_ID_HEIGHT_CLASS = "ID_HEIGHT_CLASS";
        public const string ATTRIBUTE_UFID = "UFID";

        #endregion

        #region Private data

        /// <summary>
        /// One static logger is shared by all contour lines. It is used only for debug output
        /// during validation.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(HeContourLine));

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HeContourLine"/> class.
        /// </summary>
        /// <param name="feature">Feature in LM_HE_CONTOUR_LINE</param>
        public HeContourLine(Feature feature): base(feature)
        {
        }

        #endregion

        #region Basic Attributes
        /// <summary>
        ///LINK to Table AD_MUTPERIMETER
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_AD_MUTPERIMETER)]
[AttributeValidationRuleAttribute("LM_HE_CONTOUR_LINE", "FID_AD_MUTPERIMETER")]
public Nullable<Int64> AdMutperimeterFID
        {
            // A NULL link reads as null. GetAdMutperimeter relies on this to skip the parent
            // lookup.
            get
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                if (attr.IsDBNull)
                {
                    return null;
                }
                else
                {
                    return attr.ValueLong;
                }
            }
            // Setting this changes which parent GetAdMutperimeter returns. Null detaches the line,
            // and the parent row is not checked here.
            set
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                attr.Value = value;
            }
        }
        
        /// <summary>
        ///Height above Sea Level
        /// [m ü.M.]
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_HEIGHT)]
[AttributeValidationRuleAttribute("LM_HE_CONTOUR_LINE", "HEIGHT")]
public Nullable<Double> Height
        {
            // A NULL height reads as null rather than 0. This matters because 0 is a real height
            // at sea level.
            get
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_HEIGHT];
                if (attr.IsDBNull)
                {
                    return null;
                }
                else
                {
                    return attr.ValueDouble;
                }
            }
            // The height is stored as given, in metres above sea level. No range check is made
            // here.
            set
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_HEIGHT];
                attr.Value = value;
            }
        }
        
        /// <summary>
        ///LINK to Table HEIGHT_CLASS
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_HEIGHT_CLASS)]
[AttributeValidationRuleAttribute("LM_HE_CONTOUR_LINE", "ID_HEIGHT_CLASS")]
public Nullable<Int64> HeightClassID
        {
            // A NULL class link reads as null, not 0.
            get
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_ID_HEIGHT_CLASS];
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
                Attribute attr = Feature.Attributes[ATTRIBUTE_ID_HEIGHT_CLASS];
                attr.Value = value;
            }
        }
        
        /// <summary>
        ///Unique ID.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
[AttributeValidationRuleAttribute("LM_HE_CONTOUR_LINE", "UFID")]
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

        #region Parent Relations

        /// <summary>
        /// Gets the AdMutperimeter relation.
        /// <para>
        /// - relation key: FID_AD_MUTPERIMETER -&gt; FID
        /// </para>
        /// </summary>
        /// <returns>instance of <see cref="AdMutperimeter"/></returns>
        [ParentRelation("LM_AD_MUTPERIMETER", "FID", "FID_AD_MUTPERIMETER")]
            public

            AdMutperimeter GetAdMutperimeter()
        {
            // Without a stored link there is nothing to look up, so the result is null and no
            // query is made.
            if (! this.AdMutperimeterFID.HasValue)
                return null;
            // The parent is fetched by FID from LM_AD_MUTPERIMETER using the link stored on this
            // line.
            return Autodesk.Map.IM.Modules.Common.API.FeatureItem.Get<AdMutperimeter>(this.Connection, "LM_AD_MUTPERIMETER", this.AdMutperimeterFID.Value);
        }
        #endregion // Parent Relations

        #region Child Relations

        /// <summary>
        /// Gets the HeContourLineLabels relation.
        /// <para>
        /// - relation key: FID -&gt; FID_PARENT (not exclusive)
        /// </para>
        /// </summary>
        /// <returns>instance of <see cref="FeatureItemCollection&lt;HeContourLineLabel&gt;"/></returns>
        [ChildRelation("LM_HE_CONTOUR_LINE_TBL", "FID_PARENT", "FID", RelationType.NonExclusive)]
            public

            FeatureItemCollection<HeContourLineLabel> GetHeContourLineLabels()
        {
            // The labels are rows of LM_HE_CONTOUR_LINE_TBL whose FID_PARENT equals this line's
            // FID. The relation is non-exclusive, so these labels are not owned solely by this
            // line.
            FeatureItemCollection<HeContourLineLabel> items = Autodesk.Map.IM.Modules.Common.API.FeatureItem.Get<HeContourLineLabel, FeatureItemCollection<HeContourLineLabel>>(this.Connection, "LM_HE_CONTOUR_LINE_TBL", "FID_PARENT", this.FID);
            return items;
        }
        #endregion

        /// <summary>
        /// Checks if <paramref name="featureClass"/> is a valid instance for this feature item class.
        /// </summary>
        /// <param name="featureClass">feature class</param>
        /// <returns><value>true</value> if the featureClass's name is <value>LM_HE_CONTOUR_LINE</value><br/><value>false</value> otherwise</returns>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null class gives false rather than an exception.
            if (featureClass == null) { Log.Debug("argument is null"); return false; }

            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            // Only the name is compared, ignoring case.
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

            // Only the class name decides the result. Attributes and geometry are not inspected.
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Creates a new <see cref="HeContourLine"/> instance (without saving).
        /// </summary>
        /// <param name="connection">connection to Tarragona DB</param>
        /// <returns><see cref="HeContourLine"/> instance</returns>
        /// <exception cref="System.ArgumentNullException">when <paramref name="connection"/> is null</exception>
        public static HeContourLine CreateNew(TBConnection connection)
        {
            if (connection == null) { throw new ArgumentNullException("connection"); }

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A schema without this class throws here, before any feature is created.
            if (fc == null) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            // The new feature exists only in memory until the caller saves it.
            Feature feature = fc.CreateFeature();

            return new HeContourLine(feature);
        }

        /// <summary>
        /// Gets the specified <see cref="HeContourLine"/> instance with <paramref name="fid"/>.
        /// </summary>
        /// <param name="connection">connection to Tarragona database</param>
        /// <param name="fid">The FID.</param>
        /// <returns><see cref="HeContourLine"/> if there is a feature with <paramref name="fid"/>; <value>null</value> otherwise</returns>
        public static HeContourLine Get(TBConnection connection, Int64 fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);
            // An unknown FID gives null, not an exception.
            if (feature == null) return null;

            return new HeContourLine(feature);
        }

        /// <summary>
        /// Gets the collection of <see cref="HeContourLine"/> instances specified by the list of <paramref name="fids"/>.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fids">The list of FIDs.</param>
        /// <returns>collection of <see cref="HeContourLine"/></returns>
        public 
        static
        FeatureItemCollection<HeContourLine> Get(TBConnection connection, Int64[] fids)
        {
            // The shared helper resolves the whole FID array against this class.
            return FeatureItem.Get<HeContourLine, FeatureItemCollection<HeContourLine>>(connection, FEATURE_CLASS_NAME, fids);
        }
        #endregion // END Static Methods
    }
}
