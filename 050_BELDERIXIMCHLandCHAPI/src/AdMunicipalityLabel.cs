namespace BELDERIX.IM.CH.LandCH.API
{
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;
    using log4net;
    using System;
    using Attribute = Autodesk.Map.IM.Data.Attribute;
    
    
    /// <summary>
    /// AdMunicipalityLabel API Feature class definition
    /// </summary>
    [FeatureItem("LM_AD_MUNICIPALITY_TBL")]
    public class AdMunicipalityLabel : LabelFeatureItem
    {
        
        /// <summary>
        /// This logger is neither readonly nor documented like the other wrappers, but it is set
        /// only once, at type load.
        /// </summary>
        private static ILog Log = LogManager.GetLogger(typeof(AdMunicipalityLabel));
        
        /// <summary>
        /// Name of the feature class
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_AD_MUNICIPALITY_TBL";
        
        /// <summary>
        ///  Attribute name id_fontsize
        /// </summary>
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
        
        /// <summary>
        ///  Attribute name id_textstyle
        /// </summary>
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
        
        /// <summary>
        ///  Attribute name ufid
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";
        
        /// <summary>
        /// Construtor for creating a new <see cref="AdMunicipalityLabel"/> feature object by passing a valid <see cref="Feature"/>.
        /// </summary>
        /// <param name="feature">Feature object with valid feature class <see cref="AdMunicipalityLabel.FEATURE_CLASS_NAME"/>.</param>
        public AdMunicipalityLabel(Feature feature) : 
                base(feature)
        {
        }
        
        /// <summary>
        /// Gets / sets the value of attribute name 'id_fontsize' (Schriftgrösse).
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_FONTSIZE)]
        [AttributeValidationRule("LM_AD_MUNICIPALITY_TBL", ATTRIBUTE_ID_FONTSIZE)]
        public long? FontsizeID
        {
            get
            {
                // Font size is stored as an id, a long key, not a point size.
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                // ValueLong is read only after the null check, so a null column yields null.
                return attribute.ValueLong;
            }
            set
            {
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                // Setting null writes a database null.
                attribute.Value = value;
            }
        }
        
        /// <summary>
        /// Gets / sets the value of attribute name 'id_textstyle' (Textstyle).
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_TEXTSTYLE)]
        [AttributeValidationRule("LM_AD_MUNICIPALITY_TBL", ATTRIBUTE_ID_TEXTSTYLE)]
        public long? TextstyleID
        {
            get
            {
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                // The text style is likewise an id held as a long.
                return attribute.ValueLong;
            }
            set
            {
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                attribute.Value = value;
            }
        }
        
        /// <summary>
        /// Gets / sets the value of attribute name 'ufid' (UFID).
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule("LM_AD_MUNICIPALITY_TBL", ATTRIBUTE_UFID)]
        public long? Ufid
        {
            get
            {
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_UFID];
                if (attribute.IsDBNull)
                {
                    // A null UFID is returned as null, never as zero.
                    return null;
                }
                return attribute.ValueLong;
            }
            set
            {
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_UFID];
                attribute.Value = value;
            }
        }
        
        /// <summary>
        /// Validates the passed <see cref="FeatureClass"/> if it can be used to create a new <see cref="AdMunicipalityLabel"/> feature object.
        /// </summary>
        /// <param name="featureClass"><see cref="FeatureClass"/> to validate.</param>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                AdMunicipalityLabel.Log.Debug("argument is null");
                return false;
            }
            if (AdMunicipalityLabel.Log.IsDebugEnabled)
            {
                AdMunicipalityLabel.Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            // Labels are matched on LM_AD_MUNICIPALITY_TBL, ignoring case.
            return string.Equals(AdMunicipalityLabel.FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        
        /// <summary>
        /// Checks if a <see cref="Feature"/> has a valid feature class to be used for creating a <see cref="AdMunicipalityLabel"/> feature object.
        /// </summary>
        /// <param name="feature">The <see cref="Feature"/> on which to perform validation..</param>
        public static bool IsValidFeature(Feature feature)
        {
            if (feature == null)
            {
                AdMunicipalityLabel.Log.Debug("argument is null");
                return false;
            }
            if (AdMunicipalityLabel.Log.IsDebugEnabled)
            {
                AdMunicipalityLabel.Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }
            // A feature without a class throws here.
            return string.Equals(AdMunicipalityLabel.FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        
        /// <summary>
        /// Creates a new <see cref="AdMunicipalityLabel"/> object using a specified <see cref="TBConnection"/>.
        /// </summary>
        /// <param name="connection"> Connection which is required to create a new <see cref="AdMunicipalityLabel"/> object.</param>
        /// <exception cref="ArgumentNullException"><paramref name="connection"/> is null.</exception>
        /// <exception cref="FeatureClassNotFoundException">Feature class object for <see cref="AdMunicipalityLabel.FEATURE_CLASS_NAME"/> could not be found.</exception>
        /// <returns><see cref="AdMunicipalityLabel"/> object.</returns>
        public static AdMunicipalityLabel CreateNew(TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            // A missing class gives FeatureClassNotFoundException.
            FeatureClass featureClass = connection.FeatureClasses[AdMunicipalityLabel.FEATURE_CLASS_NAME];
            if (featureClass == null)
            {
                throw new FeatureClassNotFoundException(AdMunicipalityLabel.FEATURE_CLASS_NAME);
            }
            Feature feature = featureClass.CreateFeature();
            return new AdMunicipalityLabel(feature);
        }
        
        /// <summary>
        /// Gets an existing <see cref="AdMunicipalityLabel"/> object using a specified <see cref="TBConnection"/> and FID.
        /// </summary>
        /// <param name="connection">Connection to get the <see cref="AdMunicipalityLabel"/> object from.</param>
        /// <param name="fid"><see cref="AdMunicipalityLabel"/> FID.</param>
        /// <returns>The requested <see cref="AdMunicipalityLabel"/> object or null, if <paramref name="fid"/> does not exist in database.</returns>
        public static AdMunicipalityLabel Get(TBConnection connection, long fid)
        {
            // The connection and class lookup are not checked.
            FeatureClass featureClass = connection.FeatureClasses[AdMunicipalityLabel.FEATURE_CLASS_NAME];
            Feature feature = featureClass.GetFeature(fid);
            if (feature == null)
            {
                return null;
            }
            return new AdMunicipalityLabel(feature);
        }
        
        /// <summary>
        /// Gets a list of existing <see cref="AdMunicipalityLabel"/> objects using a specified <see cref="TBConnection"/> and FIDs.
        /// </summary>
        /// <param name="connection">Connection to get the <see cref="AdMunicipalityLabel"/> object from.</param>
        /// <param name="fids">FIDs of the requested <see cref="AdMunicipalityLabel"/> objects.</param>
        /// <returns>List of <see cref="AdMunicipalityLabel"/> objects.</returns>
        public static FeatureItemCollection<AdMunicipalityLabel> Get(TBConnection connection, long[] fids)
        {
            // The fid list goes to the shared helper for the label class.
            return FeatureItem.Get<AdMunicipalityLabel, FeatureItemCollection<AdMunicipalityLabel>>(connection, AdMunicipalityLabel.FEATURE_CLASS_NAME, fids);
        }
    }
}
