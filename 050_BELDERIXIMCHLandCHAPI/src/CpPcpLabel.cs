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
    /// feature label of feature-class LM_CP_PCP_TBL
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class CpPcpLabel: LabelFeatureItem
    {
        #region Constants

        /// <summary>
        /// Must equal the database feature class name. The FeatureItem attribute, both validators,
        /// CreateNew and Get all use it, and the name checks ignore case.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_CP_PCP_TBL";

        /// <summary>
        /// Feature.Attributes is indexed by these exact strings, so each one must name a column of
        /// LM_CP_PCP_TBL.
        /// </summary>
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
        public const string ATTRIBUTE_UFID = "UFID";

        #endregion

        #region Private data

        /// <summary>
        /// One logger is shared by all instances of this class. It writes only debug output, and
        /// only from the validation methods.
        /// </summary>
        private static ILog Log = LogManager.GetLogger(typeof(CpPcpLabel));

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CpPcpLabel"/> class.
        /// </summary>
        /// <param name="feature">Feature in LM_CP_PCP_TBL</param>
        public CpPcpLabel(Feature feature): base(feature)
        {
        }

        #endregion

        #region Basic Attributes
        /// <summary>
        ///LINK to Table FONTSIZE
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_FONTSIZE)]
[AttributeValidationRuleAttribute("LM_CP_PCP_TBL", "ID_FONTSIZE")]
public Nullable<Int64> FontsizeID
        {
            // A database NULL comes back as null rather than 0, so callers can tell an unset link
            // from a stored ID of 0.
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
            // The value goes to the attribute as given, and null clears it. This setter does not
            // check a range or whether the linked FONTSIZE row exists.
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
[AttributeValidationRuleAttribute("LM_CP_PCP_TBL", "ID_TEXTSTYLE")]
public Nullable<Int64> TextstyleID
        {
            // Reads the same way as FontsizeID: a database NULL gives null and any other value
            // gives the stored long.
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
            // The value is stored as given, with no check against the TEXTSTYLE table.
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
[AttributeValidationRuleAttribute("LM_CP_PCP_TBL", "UFID")]
public Nullable<Int64> Ufid
        {
            // An unset UFID reads as null, not 0.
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
        /// <returns><value>true</value> if the featureClass's name is <value>LM_CP_PCP_TBL</value><br/><value>false</value> otherwise</returns>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null class gives false instead of an exception, so callers can test a class
            // without guarding it first.
            if (featureClass == null) { Log.Debug("argument is null"); return false; }

            // The IsDebugEnabled guard skips building the format string when debug logging is off.
            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            // Only the name is compared, ignoring case, so "lm_cp_pcp_tbl" also matches. The
            // columns of the class are not checked.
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

            // Only the class name decides the result. Attribute values and geometry are not
            // inspected.
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Creates a new <see cref="CpPcpLabel"/> instance (without saving).
        /// </summary>
        /// <param name="connection">connection to Tarragona DB</param>
        /// <returns><see cref="CpPcpLabel"/> instance</returns>
        /// <exception cref="System.ArgumentNullException">when <paramref name="connection"/> is null</exception>
        public static CpPcpLabel CreateNew(TBConnection connection)
        {
            if (connection == null) { throw new ArgumentNullException("connection"); }

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // If the connected schema lacks this class, this throws before any feature is created.
            if (fc == null) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            // The new feature exists only in memory. The caller must save it for it to persist.
            Feature feature = fc.CreateFeature();

            return new CpPcpLabel(feature);
        }

        /// <summary>
        /// Gets the specified <see cref="CpPcpLabel"/> instance with <paramref name="fid"/>.
        /// </summary>
        /// <param name="connection">connection to Tarragona database</param>
        /// <param name="fid">The FID.</param>
        /// <returns><see cref="CpPcpLabel"/> if there is a feature with <paramref name="fid"/>; <value>null</value> otherwise</returns>
        public static CpPcpLabel Get(TBConnection connection, Int64 fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);
            // An FID with no matching feature gives null, not an exception.
            if (feature == null) return null;

            return new CpPcpLabel(feature);
        }

        /// <summary>
        /// Gets the collection of <see cref="CpPcpLabel"/> instances specified by the list of <paramref name="fids"/>.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fids">The list of FIDs.</param>
        /// <returns>collection of <see cref="CpPcpLabel"/></returns>
        public 
        static
        FeatureItemCollection<CpPcpLabel> Get(TBConnection connection, Int64[] fids)
        {
            // The shared FeatureItem.Get helper does the lookup for the whole FID array by class
            // name.
            return FeatureItem.Get<CpPcpLabel, FeatureItemCollection<CpPcpLabel>>(connection, FEATURE_CLASS_NAME, fids);
        }
        #endregion // END Static Methods
    }
}
