/*
 * Wraps one feature of the polygon class LM_OW_MINE as a typed object with four attribute
 * properties (an area, a parent FID, a string index and a UFID) that read and write the underlying
 * Feature's attributes directly. GetOwProperty follows the FID_OW_PROPERTY value to the parent
 * feature in LM_OW_PROPERTY, returning null when that link is empty. Static factories build the
 * wrapper around a freshly created feature or around stored ones looked up by FID, and the name
 * checks confirm that a class or feature belongs to LM_OW_MINE by case-insensitive name comparison
 * against FEATURE_CLASS_NAME.
 */
using System;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

using log4net;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// This literal must match FEATURE_CLASS_NAME and each AttributeValidationRule, because the
    /// validation methods compare against the constant, not the attribute.
    /// </summary>
    [FeatureItem("LM_OW_MINE")]
    public class OwMine : CompoundPolygonFeatureItem
    {
        public OwMine(Feature feature) : base(feature) { }
        
        

        #region class members
        /// <summary>
        /// Static logger shared by all instances; used only for the debug messages in the two
        /// validation methods.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(OwMine));
        
        public const string FEATURE_CLASS_NAME = "LM_OW_MINE";



        #endregion

        #region attributes
        
        
        public const string ATTRIBUTE_AREA_REGISTER = "AREA_REGISTER";
        
        [FeatureAttribute("AREA_REGISTER")]
        [AttributeValidationRule("LM_OW_MINE", "AREA_REGISTER")]
        public Double? AreaRegister
        {
            // DBNull gives null; otherwise ValueDouble is wrapped, so an area stored as 0 comes
            // back as 0.0 and is distinct from a missing value.
            get { return this.Feature.Attributes[ATTRIBUTE_AREA_REGISTER].IsDBNull ? (Double?)null : (Double?)this.Feature.Attributes[ATTRIBUTE_AREA_REGISTER].ValueDouble; }
            // The nullable double is assigned to Value as it is; no rounding or conversion happens
            // here.
            set { this.Feature.Attributes[ATTRIBUTE_AREA_REGISTER].Value = value; }
        }
        
        

        
        
        
        /// <summary>
        /// Foreign-key column holding the FID of the parent LM_OW_PROPERTY feature; GetOwProperty
        /// reads it through OwPropertyFID.
        /// </summary>
        public const string ATTRIBUTE_FID_OW_PROPERTY = "FID_OW_PROPERTY";
        
        [FeatureAttribute("FID_OW_PROPERTY")]
        [AttributeValidationRule("LM_OW_MINE", "FID_OW_PROPERTY")]
        public Int64? OwPropertyFID
        {
            // DBNull maps to null, which GetOwProperty treats as "no parent".
            get { return this.Feature.Attributes[ATTRIBUTE_FID_OW_PROPERTY].IsDBNull ? (Int64?)null : (Int64?)this.Feature.Attributes[ATTRIBUTE_FID_OW_PROPERTY].ValueLong; }
            set { this.Feature.Attributes[ATTRIBUTE_FID_OW_PROPERTY].Value = value; }
        }
        
        
        

        
        
        
        public const string ATTRIBUTE_PROPERTY_INDEX = "PROPERTY_INDEX";
        
        [FeatureAttribute("PROPERTY_INDEX")]
        [AttributeValidationRule("LM_OW_MINE", "PROPERTY_INDEX")]
        public String PropertyIndex
        {
            // A database null returns null; any stored string, including an empty one, is returned
            // as read.
            get { return this.Feature.Attributes[ATTRIBUTE_PROPERTY_INDEX].IsDBNull ? (String)null : (String)this.Feature.Attributes[ATTRIBUTE_PROPERTY_INDEX].ValueString; }
            set { this.Feature.Attributes[ATTRIBUTE_PROPERTY_INDEX].Value = value; }
        }
        
        
        

        
        
        
        public const string ATTRIBUTE_UFID = "UFID";
        
        [FeatureAttribute("UFID")]
        [AttributeValidationRule("LM_OW_MINE", "UFID")]
        public Int64? UFID
        {
            // Same DBNull-to-null mapping as the other Int64? attributes.
            get { return this.Feature.Attributes[ATTRIBUTE_UFID].IsDBNull ? (Int64?)null : (Int64?)this.Feature.Attributes[ATTRIBUTE_UFID].ValueLong; }
            set { this.Feature.Attributes[ATTRIBUTE_UFID].Value = value; }
        }
        
        
        

        #endregion


        

        

        /// <summary>
        /// The relation attribute pairs the parent's FID column with this feature's FID_OW_PROPERTY
        /// column.
        /// </summary>
        [ParentRelation("LM_OW_PROPERTY", "FID", "FID_OW_PROPERTY")]
        public OwProperty GetOwProperty()
        {
            // An empty link returns null without querying the parent class.
            if (!this.OwPropertyFID.HasValue) return null;
            // Loads the parent from LM_OW_PROPERTY through the connection this wrapper holds; for
            // FID_OW_PROPERTY = 42 it asks for the feature whose FID is 42.
            return FeatureItem.Get<OwProperty>(this.Connection, "LM_OW_PROPERTY", this.OwPropertyFID.Value);
        }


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

            // Checking IsDebugEnabled first skips building the message when debug logging is off.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}",featureClass.Name);
            }

            // Invariant, case-insensitive match: "lm_ow_mine" is accepted, but "LM_OW_MINE_L" is a
            // different name and returns false.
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

            // Same name rule as IsValidFeatureClass, applied to the class the feature reports.
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        
        /// <summary>
        /// creates a new FeatureItem and Feature to save
        /// </summary>
        /// <param name="connection"></param>
        /// <returns>the created instance</returns>
        public static OwMine CreateNew(TBConnection connection)
        {
            // Only CreateNew rejects a null connection explicitly.
            if (connection == null)
                throw new ArgumentNullException("connection");

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A missing class raises FeatureClassNotFoundException rather than returning null.
            if (fc == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }

            // The feature is only created here; this method does not store it.
            Feature newFeature = fc.CreateFeature();

            OwMine fi = new OwMine(newFeature);

            return fi;
        }

        public static OwMine Get(TBConnection connection, long fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];

            Feature feature = fc.GetFeature(fid);

            // An unknown FID gives null, not an exception.
            if (feature == null)
                return null;

            OwMine fi = new OwMine(feature);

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
        public static FeatureItemCollection<OwMine> Get(TBConnection connection, Int64[] fids)
        {
            // Delegates to the inherited generic Get with this class as item and element type and
            // the class name as the lookup key.
            return Get<OwMine, FeatureItemCollection<OwMine>>(connection, FEATURE_CLASS_NAME, fids);
        }



        
        

        
        #endregion
    }
}
