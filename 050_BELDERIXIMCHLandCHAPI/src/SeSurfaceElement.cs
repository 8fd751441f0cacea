/*
 * Wraps one polygon feature of the class LM_SE_SURFACE_ELEMENT and exposes its servitude
 * reference, line type and UFID as nullable long properties that read and write the inherited
 * feature's attributes on every access. GetSeServitude follows the FID_SE_SERVITUDE key to the
 * parent row in LM_SE_SERVITUDE and returns null when that key is empty. The static CreateNew and
 * Get members produce wrappers from a new feature or from features read by FID, and the validation
 * methods accept only feature classes whose name equals FEATURE_CLASS_NAME ignoring case.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// Fläche.
    /// </summary>
    [FeatureItemAttribute(FEATURE_CLASS_NAME)]
    public class SeSurfaceElement : PolygonFeatureItem
    {
        /// <summary>
        /// Featureklassen-Name.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_SE_SURFACE_ELEMENT"; 
        
        /// <summary>
        /// Attribut-Name: "FID_SE_SERVITUDE".
        /// </summary>
        public const string ATTRIBUTE_FID_SE_SERVITUDE = "FID_SE_SERVITUDE";

        /// <summary>
        /// Attribut-Name: "ID_LINETYPE".
        /// </summary>
        public const string ATTRIBUTE_ID_LINETYPE = "ID_LINETYPE";

        /// <summary>
        /// Attribut-Name: "UFID".
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";



        /// <summary>
        /// Konstruktor der internen Klasse.
        /// </summary>
        /// <param name="feature">Das Feature.</param>
        public SeSurfaceElement(Feature feature)
            : base(feature)
        {
        }


        #region Attribut-Properties

        /// <summary>
        /// Attribut "FID_SE_SERVITUDE".
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_SE_SERVITUDE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME,ATTRIBUTE_FID_SE_SERVITUDE)]
        public long? SeServitudeFID
        {
            get
            {
                var attribute = Feature.Attributes[ATTRIBUTE_FID_SE_SERVITUDE];

                // IsDBNull is tested before ValueLong, so a surface with no servitude gives null,
                // and GetSeServitude relies on exactly that null to skip its lookup.
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }
            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_FID_SE_SERVITUDE];
                
                // Assigning null clears the reference on the attribute, after which GetSeServitude
                // returns null for this surface.
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Attribut "ID_LINETYPE".
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_LINETYPE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME,ATTRIBUTE_ID_LINETYPE)]
        public long? LinetypeID
        {
            get 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_LINETYPE];

                // Line type is read the same way: a stored value such as 2 returns 2, a NULL
                // column returns null.
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }
            set 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_LINETYPE];

                attribute.Value = value;
            }
        }

        /// <summary>
        /// Attribut "UFID".
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME,ATTRIBUTE_UFID)]
        public long? UFID
        {
            get 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];

                // Unlike the other wrappers this property is spelled UFID, but it maps to the same
                // "UFID" attribute name.
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }
            set 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];

                attribute.Value = value;
            }
        }

        #endregion

        #region Relationen
            
        /// <summary>
        /// Referenzierten Parent lesen.
        /// </summary>
        [ParentRelation("LM_SE_SERVITUDE", "FID", "FID_SE_SERVITUDE")]
        public SeServitude GetSeServitude()
        {
            // Without a foreign key there is no parent to fetch, so null is returned before the
            // connection is used.
            if (!SeServitudeFID.HasValue)
            {
                return null;
            }

            // The table name and key used here match the ParentRelation declared above (parent key
            // FID, local key FID_SE_SERVITUDE); both must change together.
            return Get<SeServitude>(Connection, "LM_SE_SERVITUDE", SeServitudeFID.Value);
        }
        #endregion


        #region Validation

        /// <summary>
        /// Validiert die Featureklasse.
        /// </summary>
        /// <param name="featureClass">Die Featureklasse.</param>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // Null input yields false with a debug log entry instead of an exception.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }

            // Case-insensitive invariant match, so "lm_se_surface_element" also counts as this
            // class.
            return string.Equals(
                FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Validiert das Feature.
        /// </summary>
        /// <param name="feature">Das Feature.</param>
        public static bool IsValidFeature(Feature feature)
        {
            // Static check on a raw Feature, usable before wrapping it; null gives false.
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }

            // The feature's FeatureClass is dereferenced for its Name, so it must be set; matching
            // follows the same rule as IsValidFeatureClass.
            return string.Equals(
                FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion
                
        #region Static Members

        /// <summary>
        /// Erstellt ein neues Feature der Featureklasse "Fläche".
        /// </summary>
        /// <param name="connection">Die Connection.</param>
        /// <exception cref="System.ArgumentNullException">Wenn connection null ist.</exception>
        /// <exception cref="FeatureClassNotFoundException">Wenn die Featureklasse nicht gefunden wurde.</exception>
        /// <returns>Das neue Feature.</returns>
        public static SeSurfaceElement CreateNew(TBConnection connection)
        {
            // The null check runs before the class lookup so a missing connection fails with
            // ArgumentNullException.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            // The class is resolved by name; a null result becomes FeatureClassNotFoundException
            // in the next step.
            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];

            if(featureClass == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }

            // The feature comes from the resolved class, so the wrapper always holds an
            // LM_SE_SURFACE_ELEMENT feature.
            Feature feature = featureClass.CreateFeature();

            return new SeSurfaceElement(feature);
        }

        /// <summary>
        /// Lesen "Fläche" anhand Fid.
        /// </summary>
        /// <param name="connection">Die Connection.</param>
        /// <param name="fid">Die FID.</param>
        /// <returns>Ergebnisfeature oder null.</returns>
        public static SeSurfaceElement Get(TBConnection connection, long fid)
        {
            // Connection and feature class are used unchecked, so both must be available to the
            // caller.
            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];

            var feature = featureClass.GetFeature(fid);

            if(feature == null)
            { 
                return null;
            }

            return new SeSurfaceElement(feature);
        }

        /// <summary>
        /// Lesen mehrere Feature "Fläche" anhand einer Menge von Fids.
        /// </summary>
        /// <param name="connection">Die Connection.</param>
        /// <param name="fids">Die FIDs.</param>
        /// <returns>Ergebnisfeature-Liste.</returns>
        public static FeatureItemCollection<SeSurfaceElement> Get(TBConnection connection, long[] fids)
        {
            // Reading several surfaces at once is delegated to the inherited generic Get with this
            // class name and the FID array.
            var collection = Get<SeSurfaceElement, FeatureItemCollection<SeSurfaceElement>>(connection, FEATURE_CLASS_NAME, fids);

            return collection;
        }

        #endregion

        #region Trace members

        /// <summary>
        /// Tracing
        /// </summary>
        private static readonly log4net.ILog Log =
            log4net.LogManager.GetLogger(typeof(SeSurfaceElement));

        #endregion
    }
}
