using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data.DataValidation;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// Typed wrapper over a point label row of LM_CO_DTM_POINT_TBL. It is linked to its parent
    /// point through FID_PARENT.
    /// </summary>
    [FeatureItemAttribute("LM_CO_DTM_POINT_TBL")]
    public class CoDtmPointLabel : LabelFeatureItem
    {
        /// <summary>
        /// Feature Class Name: LM_CO_DTM_POINT_TBL
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_CO_DTM_POINT_TBL";
        /// <summary>
        /// Attribute Name: ID_FONTSIZE
        /// </summary>
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
        /// <summary>
        /// Attribute Name: ID_TEXTSTYLE
        /// </summary>
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";

        /// <summary>
        /// The logger is shared by all label instances and is used only for debug output during
        /// validation.
        /// </summary>
        private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof(CoDtmPointLabel));

        #region Constructors

        public CoDtmPointLabel(Feature feature) : base(feature)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The names in the attributes must match the constants, or validation will check a
        /// different column than the one the property uses.
        /// </summary>
        [FeatureAttributeAttribute("ID_FONTSIZE")]
        [AttributeValidationRule("LM_CO_DTM_POINT_TBL", "ID_FONTSIZE")]
        public long? FontsizeID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                // An empty column reads as null and is never read as 0, because IsDBNull is
                // checked first.
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                // A null value clears the column.
                attribute.Value = value;
            }
        }

        [FeatureAttributeAttribute("ID_TEXTSTYLE")]
        [AttributeValidationRule("LM_CO_DTM_POINT_TBL", "ID_TEXTSTYLE")]
        public long? TextstyleID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                attribute.Value = value;
            }
        }
        #endregion

        #region ValidationMethods

        /// <summary>
        /// The name is compared without regard to case. A null class gives false and is only logged
        /// at debug level.
        /// </summary>
        protected override bool IsValidFeatureClass(Autodesk.Map.IM.Data.FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// This is static and hides the base member, so callers must use
        /// CoDtmPointLabel.IsValidFeature to get this check.
        /// </summary>
        public static new bool IsValidFeature(Autodesk.Map.IM.Data.Feature feature)
        {
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }
            //Feature class in feature maybe child feature class, so compare the name
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        #endregion ValidationMethods

        #region GetInstanceMethods

        /// <summary>
        /// Returns a new instance of CoDtmPointLabel based on the data on the given connection
        /// </summary>
        /// <param name="connection"></param>
        /// <returns>a new instance of CoDtmPointLabel</returns>
        new public static CoDtmPointLabel CreateNew(TBConnection connection)
        {
            // Creation throws on a null connection or a missing table, and never returns null.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            Feature feature = fc.CreateFeature();
            return new CoDtmPointLabel(feature);
        }

        /// <summary>
        /// Returns the instance of CoDtmPointLabel for the given fid
        /// Returns null, if there is no row for the given fid in the database. 
        /// </summary>
        /// <param name="connection">The connection to the geodatabase</param>
        /// <param name="fid">the fid for the instance</param>
        /// <returns>The instance of CoDtmPointLabel, for the given fid or null if there is no row for the given id.</returns>
        new public static CoDtmPointLabel Get(TBConnection connection, long fid)
        {
            // A lookup without guards: a null connection or missing table throws, and an unknown
            // fid returns null.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);
            if (feature == null)
            {
                return null;
            }
            return new CoDtmPointLabel(feature);
        }

        /// <summary>
        /// Returns an instance of FeatureItemCollection<CoDtmPointLabel> for the given list of fids
        /// </summary>
        /// <param name="connection">The connection to the geodatabase.</param>
        /// <param name="fids">The list of fids.
        /// If the given list is null an argument null exception is thrown.</param>
        /// <returns>The collection of CoDtmPointLabel instances, for the given fids.</returns>
        new public static FeatureItemCollection<CoDtmPointLabel> Get(TBConnection connection, long[] fids)
        {
            // Handling of null, empty or duplicate fid arrays is left to the base helper.
            return Get<CoDtmPointLabel, FeatureItemCollection<CoDtmPointLabel>>(connection, FEATURE_CLASS_NAME, fids);
        }
        #endregion GetInstanceMethods
    } // Of Class
} // Of Namespace
