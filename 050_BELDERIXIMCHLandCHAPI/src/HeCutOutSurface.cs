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
    /// feature item of the feature class LM_HE_CUT_OUT_SURFACE
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class HeCutOutSurface: PolygonFeatureItem
    {
        #region Constants

        /// <summary>
        /// Must equal the database feature class name. The FeatureItem attribute, both validators,
        /// CreateNew and Get all rely on it.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_HE_CUT_OUT_SURFACE";

        /// <summary>
        /// These strings index Feature.Attributes directly, so each must name a column of
        /// LM_HE_CUT_OUT_SURFACE.
        /// </summary>
        public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";
        public const string ATTRIBUTE_ID_QUALITY = "ID_QUALITY";
        public const string ATTRIBUTE_ID_SURFACE_TYPE = "ID_SURFACE_TYPE";
        public const string ATTRIBUTE_UFID = "UFID";

        #endregion

        #region Private data

        /// <summary>
        /// One static logger is shared by all surfaces. It is used only for debug output during
        /// validation.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(HeCutOutSurface));

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HeCutOutSurface"/> class.
        /// </summary>
        /// <param name="feature">Feature in LM_HE_CUT_OUT_SURFACE</param>
        public HeCutOutSurface(Feature feature): base(feature)
        {
        }

        #endregion

        #region Basic Attributes
        /// <summary>
        ///LINK to Table AD_MUTPERIMETER
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_AD_MUTPERIMETER)]
[AttributeValidationRuleAttribute("LM_HE_CUT_OUT_SURFACE", "FID_AD_MUTPERIMETER")]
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
            // Setting this changes which parent GetAdMutperimeter returns. Null detaches the
            // surface, and the parent row is not checked here.
            set
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                attr.Value = value;
            }
        }
        
        /// <summary>
        ///LINK to the Table QUALITY
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_QUALITY)]
[AttributeValidationRuleAttribute("LM_HE_CUT_OUT_SURFACE", "ID_QUALITY")]
public Nullable<Int64> QualityID
        {
            // A NULL quality link reads as null rather than 0.
            get
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_ID_QUALITY];
                if (attr.IsDBNull)
                {
                    return null;
                }
                else
                {
                    return attr.ValueLong;
                }
            }
            // The value is stored as given, with no check against the QUALITY table.
            set
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_ID_QUALITY];
                attr.Value = value;
            }
        }
        
        /// <summary>
        ///LINK to Table SURFACE TYPE
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_SURFACE_TYPE)]
[AttributeValidationRuleAttribute("LM_HE_CUT_OUT_SURFACE", "ID_SURFACE_TYPE")]
public Nullable<Int64> SurfaceTypeID
        {
            // A NULL surface type link reads as null rather than 0.
            get
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_ID_SURFACE_TYPE];
                if (attr.IsDBNull)
                {
                    return null;
                }
                else
                {
                    return attr.ValueLong;
                }
            }
            // The value is stored as given, with no check against the surface type table.
            set
            {
                Attribute attr = Feature.Attributes[ATTRIBUTE_ID_SURFACE_TYPE];
                attr.Value = value;
            }
        }
        
        /// <summary>
        ///Unique ID.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
[AttributeValidationRuleAttribute("LM_HE_CUT_OUT_SURFACE", "UFID")]
public Nullable<Int64> UFID
        {
            // This property is spelled UFID here, unlike Ufid on the other feature items, so code
            // that treats them alike must use each name as it stands.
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
            // Without a stored link the result is null and no query is made.
            if (! this.AdMutperimeterFID.HasValue)
                return null;
            // The parent is fetched by FID from LM_AD_MUTPERIMETER using the link stored on this
            // surface.
            return Autodesk.Map.IM.Modules.Common.API.FeatureItem.Get<AdMutperimeter>(this.Connection, "LM_AD_MUTPERIMETER", this.AdMutperimeterFID.Value);
        }
        #endregion // Parent Relations

        /// <summary>
        /// Checks if <paramref name="featureClass"/> is a valid instance for this feature item class.
        /// </summary>
        /// <param name="featureClass">feature class</param>
        /// <returns><value>true</value> if the featureClass's name is <value>LM_HE_CUT_OUT_SURFACE</value><br/><value>false</value> otherwise</returns>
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

            // Only the class name decides the result. The polygon geometry and attributes are not
            // inspected.
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Creates a new <see cref="HeCutOutSurface"/> instance (without saving).
        /// </summary>
        /// <param name="connection">connection to Tarragona DB</param>
        /// <returns><see cref="HeCutOutSurface"/> instance</returns>
        /// <exception cref="System.ArgumentNullException">when <paramref name="connection"/> is null</exception>
        public static HeCutOutSurface CreateNew(TBConnection connection)
        {
            if (connection == null) { throw new ArgumentNullException("connection"); }

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A schema without this class throws here, before any feature is created.
            if (fc == null) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            // The new surface exists only in memory until the caller saves it.
            Feature feature = fc.CreateFeature();

            return new HeCutOutSurface(feature);
        }

        /// <summary>
        /// Gets the specified <see cref="HeCutOutSurface"/> instance with <paramref name="fid"/>.
        /// </summary>
        /// <param name="connection">connection to Tarragona database</param>
        /// <param name="fid">The FID.</param>
        /// <returns><see cref="HeCutOutSurface"/> if there is a feature with <paramref name="fid"/>; <value>null</value> otherwise</returns>
        public static HeCutOutSurface Get(TBConnection connection, Int64 fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);
            // An unknown FID gives null, not an exception.
            if (feature == null) return null;

            return new HeCutOutSurface(feature);
        }

        /// <summary>
        /// Gets the collection of <see cref="HeCutOutSurface"/> instances specified by the list of <paramref name="fids"/>.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fids">The list of FIDs.</param>
        /// <returns>collection of <see cref="HeCutOutSurface"/></returns>
        public 
        static
        FeatureItemCollection<HeCutOutSurface> Get(TBConnection connection, Int64[] fids)
        {
            // The shared helper resolves the whole FID array against this class.
            return FeatureItem.Get<HeCutOutSurface, FeatureItemCollection<HeCutOutSurface>>(connection, FEATURE_CLASS_NAME, fids);
        }
        #endregion // END Static Methods
    }
}
