/*
 * Wraps one feature of the line class LM_OW_DPR_PROJ_L as a typed object whose two nullable Int64
 * properties read and write the underlying Feature's attribute collection directly, so each get or
 * set goes straight to that Feature. Static factories produce the wrapper either around a freshly
 * created feature (CreateNew) or around stored features looked up by FID (the two Get overloads).
 * The name checks decide whether a class or feature belongs here by comparing its name with
 * FEATURE_CLASS_NAME, the one string every lookup in the file keys on.
 */
using System;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

using log4net;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// The class name in this attribute, FEATURE_CLASS_NAME and each AttributeValidationRule repeat
    /// the same literal; changing one without the others makes the name checks compare against a
    /// different class than the one declared here.
    /// </summary>
    [FeatureItem("LM_OW_DPR_PROJ_L")]
    public class OwDprProjectLine : LineStringFeatureItem
    {
        public OwDprProjectLine(Feature feature) : base(feature) { }
        
        

        #region class members
        /// <summary>
        /// Static logger shared by all instances; used only for the debug messages in the two
        /// validation methods.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(OwDprProjectLine));
        
        public const string FEATURE_CLASS_NAME = "LM_OW_DPR_PROJ_L";



        #endregion

        #region attributes
        
        
        /// <summary>
        /// Column name used as the key into Feature.Attributes by ValidityID.
        /// </summary>
        public const string ATTRIBUTE_ID_VALIDITY = "ID_VALIDITY";
        
        [FeatureAttribute("ID_VALIDITY")]
        [AttributeValidationRule("LM_OW_DPR_PROJ_L", "ID_VALIDITY")]
        public Int64? ValidityID
        {
            // A database null becomes null; any other value is read through ValueLong and wrapped,
            // so callers must test HasValue before using the result.
            get { return this.Feature.Attributes[ATTRIBUTE_ID_VALIDITY].IsDBNull ? (Int64?)null : (Int64?)this.Feature.Attributes[ATTRIBUTE_ID_VALIDITY].ValueLong; }
            // The nullable value is assigned to the attribute's Value unchanged, with no
            // conversion done in this setter.
            set { this.Feature.Attributes[ATTRIBUTE_ID_VALIDITY].Value = value; }
        }
        
        

        
        
        
        public const string ATTRIBUTE_UFID = "UFID";
        
        [FeatureAttribute("UFID")]
        [AttributeValidationRule("LM_OW_DPR_PROJ_L", "UFID")]
        public Int64? UFID
        {
            // Same mapping as ValidityID: DBNull gives null, otherwise the stored long is returned
            // as Int64?.
            get { return this.Feature.Attributes[ATTRIBUTE_UFID].IsDBNull ? (Int64?)null : (Int64?)this.Feature.Attributes[ATTRIBUTE_UFID].ValueLong; }
            set { this.Feature.Attributes[ATTRIBUTE_UFID].Value = value; }
        }
        
        
        

        #endregion


        

        


        #region Methods
        
        /// <summary>
        /// test if the featureClass is valid for this FeatureItem class.
        /// </summary>
        /// <param name="featureClass"></param>
        /// <returns>true if the featureClass has the correct name.</returns>
        protected override Boolean IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                // A null class counts as not valid instead of raising an exception.
                Log.Debug("argument is null");
                return false;
            }

            // Checking IsDebugEnabled first avoids building the formatted message when debug
            // logging is off.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}",featureClass.Name);
            }

            // Invariant, case-insensitive comparison: "lm_ow_dpr_proj_l" matches, while any other
            // class name returns false.
            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        
        /// <summary>
        /// test if the feature is from this FeatureItem class.
        /// </summary>
        /// <param name="feature"></param>
        /// <returns>true if the feature class of the feature has the correct name.</returns>
        public static Boolean IsValidFeature(Feature feature)
        {
            if (feature == null)
            {
                // A null feature counts as not valid instead of raising an exception.
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }

            // Applies the same name rule as IsValidFeatureClass, but to the class the feature
            // reports, so it can be called before any wrapper exists.
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        
        /// <summary>
        /// creates a new FeatureItem and Feature to save
        /// </summary>
        /// <param name="connection"></param>
        /// <returns>the created instance</returns>
        public static OwDprProjectLine CreateNew(TBConnection connection)
        {
            // Only CreateNew rejects a null connection explicitly; the Get overloads have no such
            // check.
            if (connection == null)
                throw new ArgumentNullException("connection");

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A missing class raises FeatureClassNotFoundException rather than returning null, so
            // a non-null result always wraps a real feature.
            if (fc == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }

            // The feature is created from the class here; nothing in this method stores it.
            Feature newFeature = fc.CreateFeature();

            OwDprProjectLine fi = new OwDprProjectLine(newFeature);

            return fi;
        }

        public static OwDprProjectLine Get(TBConnection connection, long fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];

            Feature feature = fc.GetFeature(fid);

            // No feature with this FID gives null, not an exception.
            if (feature == null)
                return null;

            OwDprProjectLine fi = new OwDprProjectLine(feature);

            return fi;
        }

        /// <summary>
        /// Gets the specified Features.
        /// </summary>
        /// <param name="connection">the connection to the tb</param>
        /// <param name="fids">Feature-IDs of the Features to return</param>
        /// <returns>
        /// an enumerator of feature items
        /// </returns>
        public static FeatureItemCollection<OwDprProjectLine> Get(TBConnection connection, Int64[] fids)
        {
            // Delegates to the inherited generic Get, passing this class as both the item type and
            // the collection element type, together with the class name and the requested FIDs.
            return Get<OwDprProjectLine, FeatureItemCollection<OwDprProjectLine>>(connection, FEATURE_CLASS_NAME, fids);
        }



        
        

        

        #endregion
    }
}
