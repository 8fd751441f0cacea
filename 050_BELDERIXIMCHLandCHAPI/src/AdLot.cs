namespace BELDERIX.IM.CH.LandCH.API
{
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;
    using log4net;
    using System;
    using Attribute = Autodesk.Map.IM.Data.Attribute;
    
    
    /// <summary>
    /// AdLot API Feature class definition
    /// </summary>
    [FeatureItem("LM_AD_LOT")]
    public class AdLot : PolygonFeatureItem
    {
        
        /// <summary>
        /// Logger instance
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(AdLot));
        
        /// <summary>
        /// Name of the feature class
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_AD_LOT";
        
        /// <summary>
        ///  Attribute name name_number
        /// </summary>
        public const string ATTRIBUTE_NAME_NUMBER = "NAME_NUMBER";
        
        /// <summary>
        ///  Attribute name ufid
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";
        
        /// <summary>
        /// Construtor for creating a new <see cref="AdLot"/> feature object by passing a valid <see cref="Feature"/>.
        /// </summary>
        /// <param name="feature">Feature object with valid feature class <see cref="AdLot.FEATURE_CLASS_NAME"/>.</param>
        public AdLot(Feature feature) : 
                base(feature)
        {
        }
        
        /// <summary>
        /// Gets / sets the value of attribute name 'name_number' (Kurz-Nummer).
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_NAME_NUMBER)]
        [AttributeValidationRule("LM_AD_LOT", ATTRIBUTE_NAME_NUMBER)]
        public string NameNumber
        {
            get
            {
                // An indexer miss on the attribute name is not handled here, so a schema without
                // NAME_NUMBER fails at this line rather than returning null.
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_NAME_NUMBER];
                // The DB null check must come before ValueString so an empty column reads as null
                // instead of whatever ValueString yields for a null.
                if (attribute.IsDBNull)
                {
                    return null;
                }
                return attribute.ValueString;
            }
            set
            {
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_NAME_NUMBER];
                // A null value is passed straight through, so setting null clears the column.
                attribute.Value = value;
            }
        }
        
        /// <summary>
        /// Gets / sets the value of attribute name 'ufid' (UFID).
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule("LM_AD_LOT", ATTRIBUTE_UFID)]
        public long? Ufid
        {
            get
            {
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_UFID];
                // Without this check a null UFID could not be told apart from a stored value,
                // since ValueLong returns a plain long.
                if (attribute.IsDBNull)
                {
                    return null;
                }
                return attribute.ValueLong;
            }
            set
            {
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_UFID];
                // Assigning a null long? writes a database null; a value is stored as given with
                // no range check here.
                attribute.Value = value;
            }
        }
        
        /// <summary>
        /// Validates the passed <see cref="FeatureClass"/> if it can be used to create a new <see cref="AdLot"/> feature object.
        /// </summary>
        /// <param name="featureClass"><see cref="FeatureClass"/> to validate.</param>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null class yields false rather than an exception, so callers may pass unchecked
            // input.
            if (featureClass == null)
            {
                AdLot.Log.Debug("argument is null");
                return false;
            }
            // The guard skips building the formatted message when debug logging is off.
            if (AdLot.Log.IsDebugEnabled)
            {
                AdLot.Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            // The name match ignores case under the invariant culture, so "lm_ad_lot" and
            // "LM_AD_LOT" are both accepted.
            return string.Equals(AdLot.FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        
        /// <summary>
        /// Checks if a <see cref="Feature"/> has a valid feature class to be used for creating a <see cref="AdLot"/> feature object.
        /// </summary>
        /// <param name="feature">The <see cref="Feature"/> on which to perform validation..</param>
        public static bool IsValidFeature(Feature feature)
        {
            if (feature == null)
            {
                AdLot.Log.Debug("argument is null");
                return false;
            }
            if (AdLot.Log.IsDebugEnabled)
            {
                AdLot.Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }
            // A feature whose FeatureClass is null makes this line throw, since only the feature
            // itself is null-checked.
            return string.Equals(AdLot.FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        
        /// <summary>
        /// Creates a new <see cref="AdLot"/> object using a specified <see cref="TBConnection"/>.
        /// </summary>
        /// <param name="connection"> Connection which is required to create a new <see cref="AdLot"/> object.</param>
        /// <exception cref="ArgumentNullException"><paramref name="connection"/> is null.</exception>
        /// <exception cref="FeatureClassNotFoundException">Feature class object for <see cref="AdLot.FEATURE_CLASS_NAME"/> could not be found.</exception>
        /// <returns><see cref="AdLot"/> object.</returns>
        public static AdLot CreateNew(TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            // The lookup result is checked below, so an unknown class name gives
            // FeatureClassNotFoundException rather than a null reference failure later.
            FeatureClass featureClass = connection.FeatureClasses[AdLot.FEATURE_CLASS_NAME];
            if (featureClass == null)
            {
                throw new FeatureClassNotFoundException(AdLot.FEATURE_CLASS_NAME);
            }
            // The new feature comes from the class, so it always passes IsValidFeatureClass when
            // wrapped.
            Feature feature = featureClass.CreateFeature();
            return new AdLot(feature);
        }
        
        /// <summary>
        /// Gets an existing <see cref="AdLot"/> object using a specified <see cref="TBConnection"/> and FID.
        /// </summary>
        /// <param name="connection">Connection to get the <see cref="AdLot"/> object from.</param>
        /// <param name="fid"><see cref="AdLot"/> FID.</param>
        /// <returns>The requested <see cref="AdLot"/> object or null, if <paramref name="fid"/> does not exist in database.</returns>
        public static AdLot Get(TBConnection connection, long fid)
        {
            // Unlike CreateNew, neither the connection nor the class lookup is checked, so a null
            // connection or a missing class ends in a NullReferenceException.
            FeatureClass featureClass = connection.FeatureClasses[AdLot.FEATURE_CLASS_NAME];
            Feature feature = featureClass.GetFeature(fid);
            // A FID that matches no row yields null, not an exception.
            if (feature == null)
            {
                return null;
            }
            return new AdLot(feature);
        }
        
        /// <summary>
        /// Gets a list of existing <see cref="AdLot"/> objects using a specified <see cref="TBConnection"/> and FIDs.
        /// </summary>
        /// <param name="connection">Connection to get the <see cref="AdLot"/> object from.</param>
        /// <param name="fids">FIDs of the requested <see cref="AdLot"/> objects.</param>
        /// <returns>List of <see cref="AdLot"/> objects.</returns>
        public static FeatureItemCollection<AdLot> Get(TBConnection connection, long[] fids)
        {
            // The class name is passed explicitly so the shared helper reads from LM_AD_LOT.
            return FeatureItem.Get<AdLot, FeatureItemCollection<AdLot>>(connection, AdLot.FEATURE_CLASS_NAME, fids);
        }
    }
}
