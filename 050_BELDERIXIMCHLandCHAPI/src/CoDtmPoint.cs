/*
 * Wraps one feature of the LM_CO_DTM_POINT feature class as a typed point item. Each property
 * reads or writes one named attribute on the wrapped Feature: a database null comes back as a C#
 * null, and a write hands the nullable value straight to the attribute. Static factories either
 * create a fresh feature in that class through a connection or look features up by FID, and each
 * result is wrapped in a new CoDtmPoint. GetCoDtmPointLabels follows the child relation to label
 * rows in LM_CO_DTM_POINT_TBL whose FID_PARENT matches this point's FID.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;





namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// The class name appears here, in FEATURE_CLASS_NAME and in every AttributeValidationRule
    /// below, so renaming the feature class means changing all of them together.
    /// </summary>
    [FeatureItemAttribute("LM_CO_DTM_POINT")]
    public class CoDtmPoint : PointFeatureItem
    {
        #region Constants
        /// <summary>
        /// Feature Class Name: LM_CO_DTM_POINT
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_CO_DTM_POINT";
        /// <summary>
        /// Attribute Name: ID_POINTTYPE
        /// </summary>
        public const string ATTRIBUTE_ID_POINTTYPE = "ID_POINTTYPE";
        /// <summary>
        /// Attribute Name: NARRATIVE
        /// </summary>
        public const string ATTRIBUTE_NARRATIVE = "NARRATIVE";
        /// <summary>
        /// Attribute Name: TB_ACCURACY_HEIGHT
        /// </summary>
        public const string ATTRIBUTE_TB_ACCURACY_HEIGHT = "TB_ACCURACY_HEIGHT";
        /// <summary>
        /// Attribute Name: TB_ACCURACY_POSITION
        /// </summary>
        public const string ATTRIBUTE_TB_ACCURACY_POSITION = "TB_ACCURACY_POSITION";
        /// <summary>
        /// Attribute Name: TB_HEIGHT_RELIABLE
        /// </summary>
        public const string ATTRIBUTE_TB_HEIGHT_RELIABLE = "TB_HEIGHT_RELIABLE";
        /// <summary>
        /// Attribute Name: TB_POINTNUMBER
        /// </summary>
        public const string ATTRIBUTE_TB_POINTNUMBER = "TB_POINTNUMBER";
        /// <summary>
        /// Attribute Name: TB_POSITION_RELIABLE
        /// </summary>
        public const string ATTRIBUTE_TB_POSITION_RELIABLE = "TB_POSITION_RELIABLE";
        /// <summary>
        /// Attribute Name: TB_RELIABILITY_HEIGHT
        /// </summary>
        public const string ATTRIBUTE_TB_RELIABILITY_HEIGHT = "TB_RELIABILITY_HEIGHT";
        /// <summary>
        /// Attribute Name: TB_RELIABILITY_POSITION
        /// </summary>
        public const string ATTRIBUTE_TB_RELIABILITY_POSITION = "TB_RELIABILITY_POSITION";
        /// <summary>
        /// Attribute Name: VAR_X
        /// </summary>
        public const string ATTRIBUTE_VAR_X = "VAR_X";
        /// <summary>
        /// Attribute Name: VAR_Y
        /// </summary>
        public const string ATTRIBUTE_VAR_Y = "VAR_Y";

        /// <summary>
        /// Static because IsValidFeature and the other static members log without any instance.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(CoDtmPoint));
        #endregion
        #region Constructors

        /// <summary>
        /// Adds no logic of its own; the feature goes to the PointFeatureItem base, and every
        /// property below reads and writes through that Feature.
        /// </summary>
        public CoDtmPoint(Feature feature) : base(feature)
        {
        }
        #endregion
        #region Properties
        /// <summary>
        /// Each accessor looks the attribute up by its name constant on every get and set, so the
        /// wrapper caches nothing and always reflects the feature's current attribute.
        /// </summary>
        [FeatureAttributeAttribute("ID_POINTTYPE")]
        [AttributeValidationRule("LM_CO_DTM_POINT", "ID_POINTTYPE")]
        public long? PointTypeID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_POINTTYPE];
                // IsDBNull is tested first, so an empty column yields null and ValueLong is read
                // only when a value is present.
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_POINTTYPE];
                // The nullable long is assigned as is, so setting null passes null to the
                // attribute rather than a default such as zero.
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Same null mapping for text: the getter returns either null or ValueString and never
        /// substitutes an empty string itself.
        /// </summary>
        [FeatureAttributeAttribute("NARRATIVE")]
        [AttributeValidationRule("LM_CO_DTM_POINT", "NARRATIVE")]
        public string Narrative
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_NARRATIVE];
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueString;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_NARRATIVE];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Every double? property from here on follows one shape: a null check, then ValueDouble
        /// for the stored number.
        /// </summary>
        [FeatureAttributeAttribute("TB_ACCURACY_HEIGHT")]
        [AttributeValidationRule("LM_CO_DTM_POINT", "TB_ACCURACY_HEIGHT")]
        public double? TBAccuracyHeight
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_HEIGHT];
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueDouble;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_HEIGHT];
                attribute.Value = value;
            }
        }

        [FeatureAttributeAttribute("TB_ACCURACY_POSITION")]
        [AttributeValidationRule("LM_CO_DTM_POINT", "TB_ACCURACY_POSITION")]
        public double? TBAccuracyPosition
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_POSITION];
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueDouble;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_POSITION];
                attribute.Value = value;
            }
        }

        [FeatureAttributeAttribute("TB_HEIGHT_RELIABLE")]
        [AttributeValidationRule("LM_CO_DTM_POINT", "TB_HEIGHT_RELIABLE")]
        public double? TBHeightReliable
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_HEIGHT_RELIABLE];
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueDouble;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_HEIGHT_RELIABLE];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// TB_POINTNUMBER is handled as a string, so point numbers are returned exactly as
        /// ValueString gives them, with no numeric parsing.
        /// </summary>
        [FeatureAttributeAttribute("TB_POINTNUMBER")]
        [AttributeValidationRule("LM_CO_DTM_POINT", "TB_POINTNUMBER")]
        public string TBPointnumber
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_POINTNUMBER];
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueString;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_POINTNUMBER];
                attribute.Value = value;
            }
        }

        [FeatureAttributeAttribute("TB_POSITION_RELIABLE")]
        [AttributeValidationRule("LM_CO_DTM_POINT", "TB_POSITION_RELIABLE")]
        public double? TBPositionReliable
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_POSITION_RELIABLE];
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueDouble;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_POSITION_RELIABLE];
                attribute.Value = value;
            }
        }

        [FeatureAttributeAttribute("TB_RELIABILITY_HEIGHT")]
        [AttributeValidationRule("LM_CO_DTM_POINT", "TB_RELIABILITY_HEIGHT")]
        public double? TBReliabilityHeight
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_HEIGHT];
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueDouble;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_HEIGHT];
                attribute.Value = value;
            }
        }

        [FeatureAttributeAttribute("TB_RELIABILITY_POSITION")]
        [AttributeValidationRule("LM_CO_DTM_POINT", "TB_RELIABILITY_POSITION")]
        public double? TBReliabilityPosition
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_POSITION];
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueDouble;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_POSITION];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// VAR_X and VAR_Y are plain double attributes on the feature; this class neither reads
        /// them from nor writes them to the point geometry.
        /// </summary>
        [FeatureAttributeAttribute("VAR_X")]
        [AttributeValidationRule("LM_CO_DTM_POINT", "VAR_X")]
        public double? VarX
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_VAR_X];
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueDouble;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_VAR_X];
                attribute.Value = value;
            }
        }

        [FeatureAttributeAttribute("VAR_Y")]
        [AttributeValidationRule("LM_CO_DTM_POINT", "VAR_Y")]
        public double? VarY
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_VAR_Y];
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueDouble;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = Feature.Attributes[ATTRIBUTE_VAR_Y];
                attribute.Value = value;
            }
        }
        #endregion

        #region ChildRelations

        /// <summary>
        /// The collection of CoDtmPointLabel. 
        /// The child features can be accessed through the collection like an generic IList.
        /// </summary>
        /// <value>
        /// The collection of CoDtmPointLabel
        /// </value>
        [ChildRelation("LM_CO_DTM_POINT_TBL", "FID_PARENT", "FID")]
        public FeatureItemCollection<CoDtmPointLabel> GetCoDtmPointLabels()
        {
            // Asks the base Get for CoDtmPointLabel features whose FID_PARENT attribute equals
            // this point's FID, on the connection this point belongs to, matching the
            // ChildRelation declared above.
            var list = Get<CoDtmPointLabel, FeatureItemCollection<CoDtmPointLabel>>(Connection, CoDtmPointLabel.FEATURE_CLASS_NAME, CoDtmPointLabel.ATTRIBUTE_FID_PARENT, FID);
            return list;
        }

        #endregion ChildRelations

        #region ValidationMethods

        /// <summary>
        /// Decides whether a feature class fits this wrapper; a null class gives false instead of
        /// an exception.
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
            // Only names are compared, with InvariantCultureIgnoreCase, so for example
            // lm_co_dtm_point also matches.
            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Static counterpart that judges a single feature; new hides the base version, so
        /// PointFeatureItem.IsValidFeature still runs the base logic.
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
                // The IsDebugEnabled guard skips building the message when debug logging is off;
                // feature.FeatureClass is formatted with its ToString output.
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }
            //Feature class in feature maybe child feature class, so compare the name
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        #endregion ValidationMethods

        #region GetInstanceMethods
        /// <summary>
        /// Returns a new instance of CoDtmPoint based on the data on the given connection
        /// </summary>
        /// <param name="connection"></param>
        /// <returns>a new instance of CoDtmPoint</returns>
        new public static CoDtmPoint CreateNew(TBConnection connection)
        {
            // Checked before the FeatureClasses lookup, so a null connection surfaces as
            // ArgumentNullException naming the parameter.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // If the lookup yields null, FeatureClassNotFoundException is thrown with the class
            // name.
            if (fc == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            // This method only wraps the new feature; it stores nothing itself.
            Feature feature = fc.CreateFeature();
            return new CoDtmPoint(feature);
        }

        /// <summary>
        /// Returns the instance of CoDtmPoint for the given fid
        /// Returns null, if there is no row for the given fid in the database. 
        /// </summary>
        /// <param name="connection">The connection to the geodatabase</param>
        /// <param name="fid">the fid for the instance</param>
        /// <returns>The instance of CoDtmPoint, for the given fid or null if there is no row for the given id.</returns>
        new public static CoDtmPoint Get(TBConnection connection, long fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);
            // A FID with no row yields null rather than a wrapper, so callers must check the
            // result.
            if (feature == null)
            {
                return null;
            }
            return new CoDtmPoint(feature);
        }

        /// <summary>
        /// Returns an instance of FeatureItemCollection<CoDtmPoint> for the given list of fids
        /// </summary>
        /// <param name="connection">The connection to the geodatabase.</param>
        /// <param name="fids">The list of fids.
        /// If the given list is null an argument null exception is thrown.</param>
        /// <returns>The collection of CoDtmPoint instances, for the given fids.</returns>
        new public static FeatureItemCollection<CoDtmPoint> Get(TBConnection connection, long[] fids)
        {
            // Passes FEATURE_CLASS_NAME so the generic base method loads from LM_CO_DTM_POINT and
            // wraps each feature it finds as a CoDtmPoint.
            return Get<CoDtmPoint, FeatureItemCollection<CoDtmPoint>>(connection, FEATURE_CLASS_NAME, fids);
        }
        #endregion GetInstanceMethods

    } // Of Class
} // Of Namespace
