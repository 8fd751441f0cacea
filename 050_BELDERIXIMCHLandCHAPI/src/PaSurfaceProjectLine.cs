/*
 * Wraps one feature of the line feature class LM_PA_SURFACE_PROJ_L in a typed object. Three
 * nullable long properties read and write the feature's attributes by name, turning a DB null into
 * a C# null. Static methods create a new feature in the class or load existing ones by FID and
 * wrap them. IsValidFeatureClass and IsValidFeature compare the class name with
 * FEATURE_CLASS_NAME, ignoring case. The only state is the wrapped feature and a static logger
 * shared by all instances.
 */
#region Using directives

using System;
using System.Linq;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using log4net;

#endregion

namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// Featureclass <b>LM_PA_SURFACE_PROJ_L</b><br />
    /// 
    /// Projektierte Linie betreffend Bodenbedeckung oder Nutzungsart
    /// 
    /// <ul>
    /// <li>Configuration: LandCH</li>
    /// <li>Package: Objektbildung</li>
    /// </ul>
    /// </summary>
	[FeatureItem(FEATURE_CLASS_NAME)]
    public class PaSurfaceProjectLine: LineStringFeatureItem
    {
        /// <summary>
        /// Featureclass name
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_PA_SURFACE_PROJ_L";

        /// <summary>
        /// Attribute name {@link #LinetypeId}
        /// </summary>
        public const string ATTRIBUTE_ID_LINETYPE = "ID_LINETYPE";

        /// <summary>
        /// Attribute name {@link #LinetypeOvId}
        /// </summary>
        public const string ATTRIBUTE_ID_LINETYPE_OV = "ID_LINETYPE_OV";

        /// <summary>
        /// Attribute name {@link #Ufid}
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";

        /// <summary>
        /// Static logger shared by all instances; it is used only for the debug messages in the two
        /// validation checks.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(PaSurfaceProjectLine));

        #region Constructor

        /// <summary>
        /// Creates a new wrapper object for the given feature. Use <b>PaSurfaceProjectLine.CreateNew(TBConnection)</b> to create new instance.
        /// </summary>
        /// <param name="feature">Feature from featureclass <b>LM_PA_SURFACE_PROJ_L</b></param>
        public PaSurfaceProjectLine(Feature feature)
            : base(feature)
        {
        }

        #endregion



        #region Attribute Properties
        /// <summary>
        /// Attribute <b>ID_LINETYPE</b><br />
		/// 
        /// LandCH Codeschema 'Linientyp' (DSM03.01)
        /// 
        /// 
        /// Type: <b>long</b>, AllowDBNull: <b>True</b><br />
        /// Package: Objektbildung<br />
        /// Configuration: LandCH
        /// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_LINETYPE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_LINETYPE)]
        public Int64? LinetypeID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_LINETYPE];
                // A DB-null attribute returns null, so callers can tell an unset line type from a
                // stored 0; ValueLong is read only when a value is present.
                if (attr.IsDBNull) return null;
                return attr.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_LINETYPE];
                // The nullable value is assigned as it stands, so setting null hands null to the
                // attribute rather than 0.
                attr.Value = value;
            }
        }

        /// <summary>
        /// Attribute <b>ID_LINETYPE_OV</b><br />
		/// 
        /// Attributfeld für Linientyp
        /// 
        /// Type: <b>long</b>, AllowDBNull: <b>True</b><br />
        /// Package: Objektbildung<br />
        /// Configuration: LandCH
        /// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_LINETYPE_OV)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_LINETYPE_OV)]
        public Int64? LinetypeOvID
        {
            get
            {
                // Same null handling as LinetypeID: DB null gives null, otherwise the stored long.
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_LINETYPE_OV];
                if (attr.IsDBNull) return null;
                return attr.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_LINETYPE_OV];
                attr.Value = value;
            }
        }

        /// <summary>
        /// Attribute <b>UFID</b><br />
		/// 
        /// 
        /// Type: <b>long</b>, AllowDBNull: <b>True</b><br />
        /// Package: Objektbildung<br />
        /// Configuration: LandCH
        /// </summary>
		[FeatureAttribute(ATTRIBUTE_UFID)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public Int64? Ufid
        {
            get
            {
                // Same read pattern as the other properties, keyed by the UFID attribute name.
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_UFID];
                if (attr.IsDBNull) return null;
                return attr.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_UFID];
                attr.Value = value;
            }
        }
        #endregion

        #region Item Methods

        /// <summary>
        /// Returns false for a null class; otherwise the names are compared with
        /// InvariantCultureIgnoreCase, so "lm_pa_surface_proj_l" also matches.
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            // The IsDebugEnabled check skips building the formatted message when debug logging is
            // off.
            if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Static, so a caller can test a raw feature before wrapping it; it applies the same
        /// case-insensitive name test to the feature's own class.
        /// </summary>
        public static bool IsValidFeature(Feature feature)
        {
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Throws ArgumentNullException for a null connection and FeatureClassNotFoundException
        /// when the connection has no class of this name; otherwise it wraps the feature returned
        /// by CreateFeature.
        /// </summary>
        public static PaSurfaceProjectLine CreateNew(TBConnection connection)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // The lookup result is checked here so that a missing class raises the specific
            // exception instead of failing later at CreateFeature.
            if (null == fc)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            Feature feature = fc.CreateFeature();

            return new PaSurfaceProjectLine(feature);
        }

        public static PaSurfaceProjectLine Get(TBConnection connection, Int64 fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);
            // An unknown FID returns null instead of throwing, so callers must check the result,
            // for example Get(connection, 42) with no feature 42 gives null.
            if (null == feature)
                return null;
            return new PaSurfaceProjectLine(feature);
        }

        public static FeatureItemCollection<PaSurfaceProjectLine> Get(TBConnection connection, Int64[] fids)
        {
            // Passes the class name and the whole FID array to the generic FeatureItem.Get, which
            // returns the matching features as a collection of wrappers.
            return FeatureItem.Get<PaSurfaceProjectLine, FeatureItemCollection<PaSurfaceProjectLine>>(connection, FEATURE_CLASS_NAME, fids);
        }
        #endregion
    }
}
