/*
 * Wraps a point feature of the LM_PA_SYMBOL_PROJ class in a typed object whose properties read and
 * write the feature's attribute columns by name, turning database nulls into null. Static
 * factories either create a new feature in that class through a connection or look up existing
 * ones by FID, and each result is wrapped in a new instance. The parent surface project is loaded
 * only on request, through the stored foreign-key FID. Both validation methods accept a class or
 * feature only when its class name matches the constant, ignoring case.
 */
using System;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// The class name in this attribute and FEATURE_CLASS_NAME must stay identical, because lookups
    /// use the constant while the attribute registers the type.
    /// </summary>
    [FeatureItemAttribute("LM_PA_SYMBOL_PROJ")]
    public class PaSymbolProject : PointFeatureItem
    {
        public const string FEATURE_CLASS_NAME = "LM_PA_SYMBOL_PROJ";

        public const string ATTRIBUTE_FID_PA_SURFACE_PROJ = "FID_PA_SURFACE_PROJ";
        public const string ATTRIBUTE_UFID = "UFID";

        public PaSymbolProject(Autodesk.Map.IM.Data.Feature feature) :
            base(feature)
        {

        }

        [FeatureAttribute(ATTRIBUTE_FID_PA_SURFACE_PROJ)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_PA_SURFACE_PROJ)]
        public long? PaSurfaceProjectFID
        {
            // Reads the column on every access instead of caching it, so the value follows the
            // underlying feature; a DBNull column returns null before ValueLong is ever called.
            get { Autodesk.Map.IM.Data.Attribute tbAttribute = this.Feature.Attributes[ATTRIBUTE_FID_PA_SURFACE_PROJ]; return tbAttribute.IsDBNull ? (long?)null : tbAttribute.ValueLong; }
            set { Autodesk.Map.IM.Data.Attribute tbAttribute = this.Feature.Attributes[ATTRIBUTE_FID_PA_SURFACE_PROJ]; tbAttribute.Value = value; }
        }


        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public long? UFID
        {
            get { Autodesk.Map.IM.Data.Attribute tbAttribute = this.Feature.Attributes[ATTRIBUTE_UFID]; return tbAttribute.IsDBNull ? (long?)null : tbAttribute.ValueLong; }
            set { Autodesk.Map.IM.Data.Attribute tbAttribute = this.Feature.Attributes[ATTRIBUTE_UFID]; tbAttribute.Value = value; }
        }


        /// <summary>
        /// The relation attribute records that this column holds the FID of a PaSurfaceProject;
        /// when the foreign key is unset, the method returns null without querying the connection.
        /// </summary>
        [ParentRelation(PaSurfaceProject.FEATURE_CLASS_NAME, "FID", ATTRIBUTE_FID_PA_SURFACE_PROJ)]
        public PaSurfaceProject GetPaSurfaceProject()
        {
            if (!this.PaSurfaceProjectFID.HasValue) return null;

            return FeatureItem.Get<PaSurfaceProject>(this.Connection, PaSurfaceProject.FEATURE_CLASS_NAME, this.PaSurfaceProjectFID.Value);
        }

        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // The IsDebugEnabled check avoids building the formatted message when debug logging is
            // off; InvariantCultureIgnoreCase lets a class named lm_pa_symbol_proj pass as well.
            if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool IsValidFeature(Autodesk.Map.IM.Data.Feature feature)
        {
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        public static PaSymbolProject CreateNew(Autodesk.Map.IM.Data.TBConnection connection)
        {
            // A null connection fails at once with ArgumentNullException, and a connection without
            // this feature class raises FeatureClassNotFoundException instead of returning null.
            if (connection == null)
                throw new ArgumentNullException("connection");

            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (featureClass == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            Autodesk.Map.IM.Data.Feature newFeature = featureClass.CreateFeature();

            return new PaSymbolProject(newFeature);
        }

        public static PaSymbolProject Get(TBConnection connection, long fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];

            Autodesk.Map.IM.Data.Feature feature = fc.GetFeature(fid);

            // Returns null when no feature with this FID exists in the class, so callers must
            // check the result before using it.
            if (feature == null)
                return null;

            return new PaSymbolProject(feature);
        }

        public static FeatureItemCollection<PaSymbolProject> Get(TBConnection connection, long[] fids)
        {
            // Hands the batch lookup to the shared generic FeatureItem.Get, passing this type and
            // its collection type so the results come back already wrapped.
            return FeatureItem.Get<PaSymbolProject, FeatureItemCollection<PaSymbolProject>>(connection, FEATURE_CLASS_NAME, fids);
        }

        /// <summary>
        /// Because it is static, the logger is initialized before any static method here runs, even
        /// though it is declared last.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(PaSymbolProject));
    }
}
