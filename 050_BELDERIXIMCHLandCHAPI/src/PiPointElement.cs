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
    public class PiPointElement : PointFeatureItem
    {
        /// <summary>
        /// Get the feature class name (LM_PI_POINT_ELEMENT) associated with this class.
        /// </summary>
        new public const string FEATURE_CLASS_NAME = "LM_PI_POINT_ELEMENT";
        /// <summary>
        /// Get the name of the FID_PI_PIPE_OBJECT attribute.
        /// </summary>
        public const string ATTRIBUTE_FID_PI_PIPE_OBJECT = "FID_PI_PIPE_OBJECT";
        /// <summary>
        /// Get the name of the ID_TYPE attribute.
        /// </summary>
        public const string ATTRIBUTE_ID_TYPE = "ID_TYPE";
        /// <summary>
        /// Get the name of the UFID attribute.
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";
        
        /// <summary>
        /// Creates a new instance of <see cref="PiPointElement"/> class.
        /// </summary>
        /// <param name="feature">The <see cref="Feature"/> to be wraped by the feature item.</param>
        public PiPointElement(Feature feature) : base(feature) { }
        
        /// <summary>
        /// Gets or sets the value of the FID_PI_PIPE_OBJECT attribute.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_PI_PIPE_OBJECT)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_PI_PIPE_OBJECT)]
        public Nullable<long> PiPipeObjectFID
        {
            get
            {
                // This column is the key that the parent's GetPiPointElements and
                // GetPiPointElementsCount filter on.
                Autodesk.Map.IM.Data.Attribute attr = Feature.Attributes[ATTRIBUTE_FID_PI_PIPE_OBJECT];
                if(attr.IsDBNull) 
                { 
                    return null; 
                }
                // A NULL column means the element has no parent pipe object.
                return attr.ValueLong;
            }
            set
            {
                // Setting this moves the element to another pipe object, or with null detaches it.
                Autodesk.Map.IM.Data.Attribute attr = Feature.Attributes[ATTRIBUTE_FID_PI_PIPE_OBJECT];
                attr.Value = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the ID_TYPE attribute.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_TYPE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_TYPE)]
        public Nullable<long> TypeID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = Feature.Attributes[ATTRIBUTE_ID_TYPE];
                if(attr.IsDBNull) 
                { 
                    return null; 
                }
                return attr.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = Feature.Attributes[ATTRIBUTE_ID_TYPE];
                attr.Value = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the UFID attribute.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public Nullable<long> UFID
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
                Autodesk.Map.IM.Data.Attribute attr = Feature.Attributes[ATTRIBUTE_UFID];
                attr.Value = value;
            }
        }
        
        /// <summary>
        /// Gets the related PiPipeObject feature.
        /// </summary>
        /// <returns>A <see cref="PiPipeObject"/> object that represents the related PiPipeObject feature.</returns>
        [ParentRelation(PiPipeObject.FEATURE_CLASS_NAME, "FID", ATTRIBUTE_FID_PI_PIPE_OBJECT)]
        public PiPipeObject GetPiPipeObject()
        {
            // A missing parent key gives null without querying the database.
            if (!this.PiPipeObjectFID.HasValue)
            {
                return null;
            }
            // A key that points to a deleted parent depends on the Get helper, which is not shown
            // here.
            PiPipeObject feature = Get<PiPipeObject>(this.Connection, PiPipeObject.FEATURE_CLASS_NAME, this.PiPipeObjectFID.Value);
            return feature;
        }
        
        /// <summary>
        /// Checks whether the given feature class is the feature class of this feature item.
        /// </summary>
        /// <param name="featureClass">The <see cref="FeatureClass"/> to check.</param>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            // Names are compared ignoring case, so "lm_pi_point_element" is accepted as well.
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
        /// Creates a new <see cref="PiPointElement"/> feature.
        /// </summary>
        /// <param name="connection">The <see cref="TBConnection"/> to be used.</param>
        public static PiPointElement CreateNew(TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (featureClass == null)
            {
                // Thrown when the connection's model has no LM_PI_POINT_ELEMENT class.
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            Feature feature = featureClass.CreateFeature();
            return new PiPointElement(feature);
        }
        
        /// <summary>
        /// Gets the <see cref="PiPointElement"/> feature with the given FID.
        /// </summary>
        /// <param name="connection">The <see cref="TBConnection"/> to be used.</param>
        /// <param name="fid">The FID of the feature.</param>
        public static PiPointElement Get(TBConnection connection, long fid)
        {
            // The connection and the class lookup are used without any null check.
            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = featureClass.GetFeature(fid);
            if (feature == null)
            {
                return null;
            }
            return new PiPointElement(feature);
        }
        
        /// <summary>
        /// Gets the <see cref="PiPointElement"/> features with the given FIDs.
        /// </summary>
        /// <param name="connection">The <see cref="TBConnection"/> to be used.</param>
        /// <param name="fids">The FIDs of the features.</param>
        public static FeatureItemCollection<PiPointElement> Get(TBConnection connection, long[] fids)
        {
            // The cast to IEnumerable<long> makes the call reach the base helper instead of this
            // method.
            return Get<PiPointElement, FeatureItemCollection<PiPointElement>>(connection, FEATURE_CLASS_NAME, (IEnumerable<long>)fids);
        }
        
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(PiPointElement));
    }
}
