using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// FeatureItem for the feature class <see cref="FEATURE_CLASS_NAME"/>.
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class PiPipeObjectLabel : LabelFeatureItem
    {
        /// <summary>
        /// Get the feature class name (LM_PI_PIPE_OBJECT_TBL) associated with this class.
        /// </summary>
        new public const string FEATURE_CLASS_NAME = "LM_PI_PIPE_OBJECT_TBL";
        /// <summary>
        /// Get the name of the ID_FONTSIZE attribute.
        /// </summary>
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
        /// <summary>
        /// Get the name of the ID_TEXTSTYLE attribute.
        /// </summary>
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
        /// <summary>
        /// Get the name of the UFID attribute.
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";
        
        /// <summary>
        /// Creates a new instance of <see cref="PiPipeObjectLabel"/> class.
        /// </summary>
        /// <param name="feature">The <see cref="Feature"/> to be wraped by the feature item.</param>
        public PiPipeObjectLabel(Feature feature) : base(feature) { }
        
        /// <summary>
        /// Gets or sets the value of the ID_FONTSIZE attribute.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_FONTSIZE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_FONTSIZE)]
        public Nullable<long> FontsizeID
        {
            get
            {
                // A NULL font size comes back as null, not 0.
                Autodesk.Map.IM.Data.Attribute attr = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                if(attr.IsDBNull) 
                { 
                    return null; 
                }
                return attr.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                attr.Value = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the ID_TEXTSTYLE attribute.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_TEXTSTYLE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_TEXTSTYLE)]
        public Nullable<long> TextstyleID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                // A NULL text style comes back as null, not 0.
                if(attr.IsDBNull) 
                { 
                    return null; 
                }
                return attr.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                attr.Value = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the UFID attribute.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public Nullable<long> Ufid
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = Feature.Attributes[ATTRIBUTE_UFID];
                if(attr.IsDBNull) 
                { 
                    return null; 
                }
                return attr.ValueLong;
            }
            set
            {
                // Setting null writes NULL to the column.
                Autodesk.Map.IM.Data.Attribute attr = Feature.Attributes[ATTRIBUTE_UFID];
                attr.Value = value;
            }
        }
        
        /// <summary>
        /// Checks whether the given feature class is the feature class of this feature item.
        /// </summary>
        /// <param name="featureClass">The <see cref="FeatureClass"/> to check.</param>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // Same check as on the parent class: null gives false, and names are compared ignoring
            // case.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        
        /// <summary>
        /// Checks whether the given feature belongs to the feature class of this feature item.
        /// </summary>
        /// <param name="feature">The <see cref="Feature"/> to check.</param>
        public static bool IsValidFeature(Feature feature)
        {
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }
            // The feature's FeatureClass must not be null, or this line throws.
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        
        /// <summary>
        /// Creates a new <see cref="PiPipeObjectLabel"/> feature.
        /// </summary>
        /// <param name="connection">The <see cref="TBConnection"/> to be used.</param>
        public static PiPipeObjectLabel CreateNew(TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (featureClass == null)
            {
                // Thrown when the connection's model has no LM_PI_PIPE_OBJECT_TBL class.
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            Feature feature = featureClass.CreateFeature();
            return new PiPipeObjectLabel(feature);
        }
        
        /// <summary>
        /// Gets the <see cref="PiPipeObjectLabel"/> feature with the given FID.
        /// </summary>
        /// <param name="connection">The <see cref="TBConnection"/> to be used.</param>
        /// <param name="fid">The FID of the feature.</param>
        public static PiPipeObjectLabel Get(TBConnection connection, long fid)
        {
            // A null connection or a missing class makes this throw instead of returning null.
            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = featureClass.GetFeature(fid);
            if (feature == null)
            {
                return null;
            }
            return new PiPipeObjectLabel(feature);
        }
        
        /// <summary>
        /// Gets the <see cref="PiPipeObjectLabel"/> features with the given FIDs.
        /// </summary>
        /// <param name="connection">The <see cref="TBConnection"/> to be used.</param>
        /// <param name="fids">The FIDs of the features.</param>
        public static FeatureItemCollection<PiPipeObjectLabel> Get(TBConnection connection, long[] fids)
        {
            // The cast to IEnumerable<long> routes the call to the base helper.
            return Get<PiPipeObjectLabel, FeatureItemCollection<PiPipeObjectLabel>>(connection, FEATURE_CLASS_NAME, (IEnumerable<long>)fids);
        }
        
        /// <summary>
        /// This field is not readonly, unlike the matching fields in the other wrappers.
        /// </summary>
        private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof(PiPipeObjectLabel));
    }
}
