namespace BELDERIX.IM.CH.LandCH.API
{
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;
    using log4net;
    using System;
    using Attribute = Autodesk.Map.IM.Data.Attribute;
    
    
    /// <summary>
    /// AdMunicipBoundary API Feature class definition
    /// </summary>
    [FeatureItem("LM_AD_MUNICIP_BOUNDARY")]
    public class AdMunicipBoundary : FeatureItem
    {
        
        /// <summary>
        /// Logger instance
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(AdMunicipBoundary));
        
        /// <summary>
        /// Name of the feature class
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_AD_MUNICIP_BOUNDARY";
        
        /// <summary>
        ///  Attribute name date_legalized
        /// </summary>
        public const string ATTRIBUTE_DATE_LEGALIZED = "DATE_LEGALIZED";
        
        /// <summary>
        ///  Attribute name FID_AD_MUNICIPALITY
        /// </summary>
        public const string ATTRIBUTE_FID_AD_MUNICIPALITY = "FID_AD_MUNICIPALITY";
        
        /// <summary>
        ///  Attribute name FID_AD_MUTPERIMETER
        /// </summary>
        public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";
        
        /// <summary>
        ///  Attribute name ufid
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";
        
        /// <summary>
        /// Construtor for creating a new <see cref="AdMunicipBoundary"/> feature object by passing a valid <see cref="Feature"/>.
        /// </summary>
        /// <param name="feature">Feature object with valid feature class <see cref="AdMunicipBoundary.FEATURE_CLASS_NAME"/>.</param>
        public AdMunicipBoundary(Feature feature) : 
                base(feature)
        {
        }
        
        /// <summary>
        /// Gets / sets the value of attribute name 'date_legalized' (date_legalized).
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_DATE_LEGALIZED)]
        [AttributeValidationRule("LM_AD_MUNICIP_BOUNDARY", ATTRIBUTE_DATE_LEGALIZED)]
        public Nullable<DateTime> DateLegalized
        {
            get
            {
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_DATE_LEGALIZED];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                // The date is returned as ValueDateTime; only a database null maps to null.
                return attribute.ValueDateTime;
            }
            set
            {
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_DATE_LEGALIZED];
                // A null DateTime? clears the column.
                attribute.Value = value;
            }
        }
        
        /// <summary>
        /// Gets / sets the value of attribute name 'FID_AD_MUNICIPALITY' (Gemeinde).
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_AD_MUNICIPALITY)]
        [AttributeValidationRule("LM_AD_MUNICIP_BOUNDARY", ATTRIBUTE_FID_AD_MUNICIPALITY)]
        public Nullable<long> AdMunicipalityFID
        {
            get
            {
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_FID_AD_MUNICIPALITY];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                // This is the foreign key used by GetAdMunicipality, and the municipality child
                // queries filter on the same column.
                return attribute.ValueLong;
            }
            set
            {
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_FID_AD_MUNICIPALITY];
                // Changing this value moves the boundary to another municipality in every child
                // query and count on that municipality.
                attribute.Value = value;
            }
        }
        
        /// <summary>
        /// Gets / sets the value of attribute name 'FID_AD_MUTPERIMETER' (FID_AD_MUTPERIMETER).
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_AD_MUTPERIMETER)]
        [AttributeValidationRule("LM_AD_MUNICIP_BOUNDARY", ATTRIBUTE_FID_AD_MUTPERIMETER)]
        public Nullable<long> AdMutperimeterFID
        {
            get
            {
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                // This key feeds GetAdMutperimeter.
                return attribute.ValueLong;
            }
            set
            {
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                attribute.Value = value;
            }
        }
        
        /// <summary>
        /// Gets / sets the value of attribute name 'ufid' (UFID).
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule("LM_AD_MUNICIP_BOUNDARY", ATTRIBUTE_UFID)]
        public Nullable<long> UFID
        {
            get
            {
                Attribute attribute = this.Feature.Attributes[ATTRIBUTE_UFID];
                if (attribute.IsDBNull)
                {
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
        /// Returns the parent object of the feature class AdMunicipality.
        /// </summary>
        [ParentRelation("LM_AD_MUNICIPALITY", "FID", "FID_AD_MUNICIPALITY")]
        public AdMunicipality GetAdMunicipality()
        {
            // With no key there is no parent, so this returns null instead of querying with a
            // missing FID.
            if (!AdMunicipalityFID.HasValue)
            {
                return null;
            }
            // The property is read a second time here; the value may differ if the attribute was
            // changed in between.
            return FeatureItem.Get<AdMunicipality>(this.Connection, "LM_AD_MUNICIPALITY", AdMunicipalityFID.Value);
        }
        
        /// <summary>
        /// Returns the parent object of the feature class AdMutperimeter.
        /// </summary>
        [ParentRelation("LM_AD_MUTPERIMETER", "FID", "FID_AD_MUTPERIMETER")]
        public AdMutperimeter GetAdMutperimeter()
        {
            if (!AdMutperimeterFID.HasValue)
            {
                return null;
            }
            // The helper gets the parent class name and key; whether a dangling key yields null
            // depends on that helper.
            return FeatureItem.Get<AdMutperimeter>(this.Connection, "LM_AD_MUTPERIMETER", AdMutperimeterFID.Value);
        }
        
        /// <summary>
        /// Validates the passed <see cref="FeatureClass"/> if it can be used to create a new <see cref="AdMunicipBoundary"/> feature object.
        /// </summary>
        /// <param name="featureClass"><see cref="FeatureClass"/> to validate.</param>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                AdMunicipBoundary.Log.Debug("argument is null");
                return false;
            }
            if (AdMunicipBoundary.Log.IsDebugEnabled)
            {
                AdMunicipBoundary.Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            // The boundary class is matched ignoring case.
            return string.Equals(AdMunicipBoundary.FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        
        /// <summary>
        /// Checks if a <see cref="Feature"/> has a valid feature class to be used for creating a <see cref="AdMunicipBoundary"/> feature object.
        /// </summary>
        /// <param name="feature">The <see cref="Feature"/> on which to perform validation..</param>
        public static bool IsValidFeature(Feature feature)
        {
            if (feature == null)
            {
                AdMunicipBoundary.Log.Debug("argument is null");
                return false;
            }
            if (AdMunicipBoundary.Log.IsDebugEnabled)
            {
                AdMunicipBoundary.Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }
            // A feature without a class throws here.
            return string.Equals(AdMunicipBoundary.FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        
        /// <summary>
        /// Creates a new <see cref="AdMunicipBoundary"/> object using a specified <see cref="TBConnection"/>.
        /// </summary>
        /// <param name="connection"> Connection which is required to create a new <see cref="AdMunicipBoundary"/> object.</param>
        /// <exception cref="ArgumentNullException"><paramref name="connection"/> is null.</exception>
        /// <exception cref="FeatureClassNotFoundException">Feature class object for <see cref="AdMunicipBoundary.FEATURE_CLASS_NAME"/> could not be found.</exception>
        /// <returns><see cref="AdMunicipBoundary"/> object.</returns>
        public static AdMunicipBoundary CreateNew(TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            // A missing class gives FeatureClassNotFoundException.
            FeatureClass featureClass = connection.FeatureClasses[AdMunicipBoundary.FEATURE_CLASS_NAME];
            if (featureClass == null)
            {
                throw new FeatureClassNotFoundException(AdMunicipBoundary.FEATURE_CLASS_NAME);
            }
            Feature feature = featureClass.CreateFeature();
            return new AdMunicipBoundary(feature);
        }
        
        /// <summary>
        /// Gets an existing <see cref="AdMunicipBoundary"/> object using a specified <see cref="TBConnection"/> and FID.
        /// </summary>
        /// <param name="connection">Connection to get the <see cref="AdMunicipBoundary"/> object from.</param>
        /// <param name="fid"><see cref="AdMunicipBoundary"/> FID.</param>
        /// <returns>The requested <see cref="AdMunicipBoundary"/> object or null, if <paramref name="fid"/> does not exist in database.</returns>
        public static AdMunicipBoundary Get(TBConnection connection, long fid)
        {
            // The connection and class lookup are not checked here.
            FeatureClass featureClass = connection.FeatureClasses[AdMunicipBoundary.FEATURE_CLASS_NAME];
            Feature feature = featureClass.GetFeature(fid);
            if (feature == null)
            {
                // An unknown FID returns null.
                return null;
            }
            return new AdMunicipBoundary(feature);
        }
        
        /// <summary>
        /// Gets a list of existing <see cref="AdMunicipBoundary"/> objects using a specified <see cref="TBConnection"/> and FIDs.
        /// </summary>
        /// <param name="connection">Connection to get the <see cref="AdMunicipBoundary"/> object from.</param>
        /// <param name="fids">FIDs of the requested <see cref="AdMunicipBoundary"/> objects.</param>
        /// <returns>List of <see cref="AdMunicipBoundary"/> objects.</returns>
        public static FeatureItemCollection<AdMunicipBoundary> Get(TBConnection connection, long[] fids)
        {
            return FeatureItem.Get<AdMunicipBoundary, FeatureItemCollection<AdMunicipBoundary>>(connection, AdMunicipBoundary.FEATURE_CLASS_NAME, fids);
        }
    }
}
