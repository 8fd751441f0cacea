/*
 * Wraps one feature of the LM_SE_SURFACE_ELEMENT_L line-string feature class as a typed item and
 * exposes its ID_LINETYPE and UFID columns as nullable longs. Static factories use a TBConnection
 * either to create a new feature of that class or to load existing ones by FID. The overridden
 * class check returns true only for a class with this name, ignoring case. Each property reads and
 * writes straight through the wrapped Feature's attribute collection, so the wrapper holds no copy
 * of any value.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

namespace BELDERIX.IM.CH.LandCH.API
{
    [FeatureItem("LM_SE_SURFACE_ELEMENT_L")]
    public class SeSurfaceElementL : LineStringFeatureItem
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(SeSurfaceElementL));
        /// <summary>
        /// Must match the name in the FeatureItem attribute above, because CreateNew, both Get
        /// overloads and both validity checks look up or compare against this value.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_SE_SURFACE_ELEMENT_L";

        /// <summary>
        /// The FeatureAttribute and AttributeValidationRule attributes on the properties repeat
        /// these column names as literals, so renaming a column means changing both places.
        /// </summary>
        public const string ATTRIBUTE_ID_LINETYPE = "ID_LINETYPE";
        public const string ATTRIBUTE_UFID = "UFID";

        public SeSurfaceElementL(Feature feature) : base(feature) { }

        #region Attributes
        
        [FeatureAttribute("ID_LINETYPE")]
        [AttributeValidationRule("LM_SE_SURFACE_ELEMENT_L", "ID_LINETYPE")]
        public long? LinetypeID
        {
            get
            {
                
                // A DB null comes back as null, so callers can tell an unset line type from a
                // stored number.
                var attribute = Feature.Attributes[ATTRIBUTE_ID_LINETYPE];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }
            set
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_ID_LINETYPE];

                // The nullable value is handed to the attribute unchanged, and nothing in this
                // setter checks it against the validation rule named above.
                attribute.Value = value;
            }
        }
        
        [FeatureAttribute("UFID")]
        [AttributeValidationRule("LM_SE_SURFACE_ELEMENT_L", "UFID")]
        public long? Ufid
        {
            get
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }
            set
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];

                attribute.Value = value;
            }
        }

        #endregion
        #region Methods

        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // The guard means the format string is built only when debug output is enabled.
            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            // The comparison is invariant and ignores case, so a class named
            // lm_se_surface_element_l also passes, and any other name returns false.
            return (string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase));
        }

        public static bool IsValidFeature(Feature feature)
        {
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            return (string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Fails loudly rather than returning null: a null connection throws ArgumentNullException,
        /// and a connection without this class throws FeatureClassNotFoundException.
        /// </summary>
        public static SeSurfaceElementL CreateNew(TBConnection connection)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");

            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];

            if (fc == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            var feature = fc.CreateFeature();

            return new SeSurfaceElementL(feature);
        }

        public static SeSurfaceElementL Get(TBConnection connection, long fid)
        {
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = fc.GetFeature(fid);

            // Unlike CreateNew, a missing feature gives null instead of an exception, so callers
            // must check the result.
            if (feature == null)
                return null;

            return new SeSurfaceElementL(feature);
        }
        public static FeatureItemCollection<SeSurfaceElementL> Get(TBConnection connection, long[] fids)
        {
            // Delegates to the inherited generic Get and passes this class's name, so the batch
            // comes from the same feature class as the single-FID overload.
            return Get<SeSurfaceElementL, FeatureItemCollection<SeSurfaceElementL>>(connection, FEATURE_CLASS_NAME, fids);
        }
        
        #endregion
    }
}
