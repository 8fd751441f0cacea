using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data.DataValidation;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// Typed wrapper over a row of LM_CO_DTM_EDGE_TBL. Each property reads or writes one column of
    /// the wrapped feature, with a database null mapped to a C# null both ways.
    /// </summary>
    [FeatureItemAttribute("LM_CO_DTM_EDGE_TBL")]
    public class CoDtmEdgeLabel : LabelFeatureItem
    {
        /// <summary>
        /// Feature Class Name: LM_CO_DTM_EDGE_TBL
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_CO_DTM_EDGE_TBL";
        /// <summary>
        /// Attribute Name: ID_FONTSIZE
        /// </summary>
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
        /// <summary>
        /// Attribute Name: ID_TEXTSTYLE
        /// </summary>
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";

        /// <summary>
        /// One logger is shared by every instance. The validation methods use it only for debug
        /// output.
        /// </summary>
        private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof(CoDtmEdgeLabel));

        #region Constructors

        public CoDtmEdgeLabel(Feature feature) : base(feature)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// The name in both attributes has to match ATTRIBUTE_ID_FONTSIZE and FEATURE_CLASS_NAME.
        /// Renaming only the constant would point validation at a column the property no longer
        /// uses.
        /// </summary>
        [FeatureAttributeAttribute("ID_FONTSIZE")]
        [AttributeValidationRule("LM_CO_DTM_EDGE_TBL", "ID_FONTSIZE")]
        public long? FontsizeID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                // The IsDBNull check must come before ValueLong, so that an empty column reads as
                // null instead of being converted to a number.
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                // Assigning null is passed straight to the attribute, which is how the column is
                // cleared.
                attribute.Value = value;
            }
        }

        [FeatureAttributeAttribute("ID_TEXTSTYLE")]
        [AttributeValidationRule("LM_CO_DTM_EDGE_TBL", "ID_TEXTSTYLE")]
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
        /// The class name is matched without regard to case, so "lm_co_dtm_edge_tbl" is accepted as
        /// well. A null class is rejected and logged, and no exception is thrown.
        /// </summary>
        protected override bool IsValidFeatureClass(Autodesk.Map.IM.Data.FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            // This guard keeps the format call from being evaluated when debug logging is off.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// This hides the base version instead of overriding it, so it only runs when called
        /// through CoDtmEdgeLabel. A feature whose FeatureClass is null would throw on .Name here.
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
        /// Returns a new instance of CoDtmEdgeLabel based on the data on the given connection
        /// </summary>
        /// <param name="connection"></param>
        /// <returns>a new instance of CoDtmEdgeLabel</returns>
        new public static CoDtmEdgeLabel CreateNew(TBConnection connection)
        {
            // A missing connection fails at once. A missing table fails with
            // FeatureClassNotFoundException. Neither case returns null.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            // The feature is created through the class, so the wrapper always starts on a row of
            // the right table.
            Feature feature = fc.CreateFeature();
            return new CoDtmEdgeLabel(feature);
        }

        /// <summary>
        /// Returns the instance of CoDtmEdgeLabel for the given fid
        /// Returns null, if there is no row for the given fid in the database. 
        /// </summary>
        /// <param name="connection">The connection to the geodatabase</param>
        /// <param name="fid">the fid for the instance</param>
        /// <returns>The instance of CoDtmEdgeLabel, for the given fid or null if there is no row for the given id.</returns>
        new public static CoDtmEdgeLabel Get(TBConnection connection, long fid)
        {
            // Unlike CreateNew, this has no null checks. A null connection or a missing table
            // throws here instead of returning null.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);
            if (feature == null)
            {
                return null;
            }
            return new CoDtmEdgeLabel(feature);
        }

        /// <summary>
        /// Returns an instance of FeatureItemCollection<CoDtmEdgeLabel> for the given list of fids
        /// </summary>
        /// <param name="connection">The connection to the geodatabase.</param>
        /// <param name="fids">The list of fids.
        /// If the given list is null an argument null exception is thrown.</param>
        /// <returns>The collection of CoDtmEdgeLabel instances, for the given fids.</returns>
        new public static FeatureItemCollection<CoDtmEdgeLabel> Get(TBConnection connection, long[] fids)
        {
            // The whole fid array goes to the shared base helper, so this class adds no checks for
            // empty or duplicate ids.
            return Get<CoDtmEdgeLabel, FeatureItemCollection<CoDtmEdgeLabel>>(connection, FEATURE_CLASS_NAME, fids);
        }
        #endregion GetInstanceMethods

    } // Of Class
} // Of Namespace
