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
    public class PiPipeObject : FeatureItem
    {
        /// <summary>
        /// Get the feature class name (LM_PI_PIPE_OBJECT) associated with this class.
        /// </summary>
        new public const string FEATURE_CLASS_NAME = "LM_PI_PIPE_OBJECT";
        /// <summary>
        /// Get the name of the FID_AD_MUTPERIMETER attribute.
        /// </summary>
        public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";
        /// <summary>
        /// Get the name of the ID_APPROVAL attribute.
        /// </summary>
        public const string ATTRIBUTE_ID_APPROVAL = "ID_APPROVAL";
        /// <summary>
        /// Get the name of the ID_ORIGIN attribute.
        /// </summary>
        public const string ATTRIBUTE_ID_ORIGIN = "ID_ORIGIN";
        /// <summary>
        /// Get the name of the ID_QUALITY attribute.
        /// </summary>
        public const string ATTRIBUTE_ID_QUALITY = "ID_QUALITY";
        /// <summary>
        /// Get the name of the ID_TYPE attribute.
        /// </summary>
        public const string ATTRIBUTE_ID_TYPE = "ID_TYPE";
        /// <summary>
        /// Get the name of the OPERATOR attribute.
        /// </summary>
        public const string ATTRIBUTE_OPERATOR = "OPERATOR";
        /// <summary>
        /// Get the name of the UFID attribute.
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";
        
        /// <summary>
        /// Creates a new instance of <see cref="PiPipeObject"/> class.
        /// </summary>
        /// <param name="feature">The <see cref="Feature"/> to be wraped by the feature item.</param>
        public PiPipeObject(Feature feature) : base(feature) { }
        
        /// <summary>
        /// Gets or sets the value of the FID_AD_MUTPERIMETER attribute.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_AD_MUTPERIMETER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_AD_MUTPERIMETER)]
        public Nullable<long> AdMutperimeterFID
        {
            get
            {
                // The attribute is read first because a database NULL carries no long value; the
                // check below maps it to null instead of reading ValueLong.
                Autodesk.Map.IM.Data.Attribute attr = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                if(attr.IsDBNull) 
                { 
                    return null; 
                }
                // Reached only for non-null columns, so a stored 0 comes back as 0 and never as
                // null.
                return attr.ValueLong;
            }
            set
            {
                // Assigning a null Nullable<long> hands null to the attribute, so clearing the
                // property and setting an id share this one path.
                Autodesk.Map.IM.Data.Attribute attr = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                attr.Value = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the ID_APPROVAL attribute.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_APPROVAL)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_APPROVAL)]
        public Nullable<long> ApprovalID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = Feature.Attributes[ATTRIBUTE_ID_APPROVAL];
                if(attr.IsDBNull) 
                { 
                    return null; 
                }
                return attr.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = Feature.Attributes[ATTRIBUTE_ID_APPROVAL];
                attr.Value = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the ID_ORIGIN attribute.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_ORIGIN)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_ORIGIN)]
        public Nullable<long> OriginID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = Feature.Attributes[ATTRIBUTE_ID_ORIGIN];
                if(attr.IsDBNull) 
                { 
                    return null; 
                }
                return attr.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = Feature.Attributes[ATTRIBUTE_ID_ORIGIN];
                attr.Value = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the value of the ID_QUALITY attribute.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_QUALITY)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_QUALITY)]
        public Nullable<long> QualityID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = Feature.Attributes[ATTRIBUTE_ID_QUALITY];
                if(attr.IsDBNull) 
                { 
                    return null; 
                }
                return attr.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = Feature.Attributes[ATTRIBUTE_ID_QUALITY];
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
        /// Gets or sets the value of the OPERATOR attribute.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_OPERATOR)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_OPERATOR)]
        public string Operator
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = Feature.Attributes[ATTRIBUTE_OPERATOR];
                if(attr.IsDBNull) 
                { 
                    return null; 
                }
                return attr.ValueString;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = Feature.Attributes[ATTRIBUTE_OPERATOR];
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
        /// Gets all related PiLineElement features.
        /// </summary>
        /// <returns>A <see cref="FeatureItemCollection{PiLineElement}"/> that holds the related PiLineElement features.</returns>
        [ChildRelation("LM_PI_LINE_ELEMENT", "FID", "FID", RelationType.ManyToOne)]
        public FeatureItemCollection<PiLineElement> GetPiLineElements()
        {
            // Children are found by their FID_PI_PIPE_OBJECT column matching this feature's FID;
            // an object with no children yields an empty collection, not null.
            FeatureItemCollection<PiLineElement> features = Get<PiLineElement, FeatureItemCollection<PiLineElement>>(this.Connection, "LM_PI_LINE_ELEMENT", "FID_PI_PIPE_OBJECT", this.FID);
            return features;
        }
        /// <summary>
        /// Gets the number of all related PiLineElement features.
        /// </summary>
        public long GetPiLineElementsCount()
        {
            // The filter is built as "FID_PI_PIPE_OBJECT" = FID, for example "FID_PI_PIPE_OBJECT"
            // = 42 when FID is 42. The column name is quoted and the number is not, so the count
            // runs in the database without loading any features.
            return this.Connection.FeatureClasses["LM_PI_LINE_ELEMENT"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_PI_PIPE_OBJECT", FID));
        }
        /// <summary>
        /// Gets the related AdMutperimeter feature.
        /// </summary>
        /// <returns>A <see cref="AdMutperimeter"/> object that represents the related AdMutperimeter feature.</returns>
        [ParentRelation("LM_AD_MUTPERIMETER", "FID", ATTRIBUTE_FID_AD_MUTPERIMETER)]
        public AdMutperimeter GetAdMutperimeter()
        {
            // A null foreign key means there is no parent, so no lookup is made and the caller
            // gets null.
            if (!this.AdMutperimeterFID.HasValue)
            {
                return null;
            }
            // The key is read a second time through the property, so it goes back to the attribute
            // rather than reusing the value checked above.
            AdMutperimeter feature = Get<AdMutperimeter>(this.Connection, "LM_AD_MUTPERIMETER", this.AdMutperimeterFID.Value);
            return feature;
        }
        
        /// <summary>
        /// Gets all related PiPointElement features.
        /// </summary>
        /// <returns>A <see cref="FeatureItemCollection{PiPointElement}"/> that holds the related PiPointElement features.</returns>
        [ChildRelation(PiPointElement.FEATURE_CLASS_NAME, "FID", "FID", RelationType.ManyToOne)]
        public FeatureItemCollection<PiPointElement> GetPiPointElements()
        {
            // This uses the column constant from PiPointElement, so renaming that constant keeps
            // this query and the one in the count method in step.
            FeatureItemCollection<PiPointElement> features = Get<PiPointElement, FeatureItemCollection<PiPointElement>>(this.Connection, PiPointElement.FEATURE_CLASS_NAME, PiPointElement.ATTRIBUTE_FID_PI_PIPE_OBJECT, this.FID);
            return features;
        }
        /// <summary>
        /// Gets the number of all related PiPointElement features.
        /// </summary>
        public long GetPiPointElementsCount()
        {
            // Both the query and the count use the same column constant, so the count always
            // matches the size of the collection returned by GetPiPointElements for the same data.
            return this.Connection.FeatureClasses[PiPointElement.FEATURE_CLASS_NAME].GetFeatureCount(string.Format("\"{0}\" = {1}", PiPointElement.ATTRIBUTE_FID_PI_PIPE_OBJECT, FID));
        }
        
        /// <summary>
        /// Gets all related PiSignalPoint features.
        /// </summary>
        /// <returns>A <see cref="FeatureItemCollection{PiSignalPoint}"/> that holds the related PiSignalPoint features.</returns>
        [ChildRelation("LM_PI_SIGNAL_POINT", "FID", "FID", RelationType.ManyToOne)]
        public FeatureItemCollection<PiSignalPoint> GetPiSignalPoints()
        {
            // Keyed on FID_PI_PIPE_OBJECT in LM_PI_SIGNAL_POINT; the column name here must match
            // the one in the count method below.
            FeatureItemCollection<PiSignalPoint> features = Get<PiSignalPoint, FeatureItemCollection<PiSignalPoint>>(this.Connection, "LM_PI_SIGNAL_POINT", "FID_PI_PIPE_OBJECT", this.FID);
            return features;
        }
        /// <summary>
        /// Gets the number of all related PiSignalPoint features.
        /// </summary>
        public long GetPiSignalPointsCount()
        {
            // Same filter form as the other counts, for example "FID_PI_PIPE_OBJECT" = 7.
            return this.Connection.FeatureClasses["LM_PI_SIGNAL_POINT"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_PI_PIPE_OBJECT", FID));
        }
        
        /// <summary>
        /// Gets all related PiSinglePoint features.
        /// </summary>
        /// <returns>A <see cref="FeatureItemCollection{PiSinglePoint}"/> that holds the related PiSinglePoint features.</returns>
        [ChildRelation("LM_PI_SINGLE_POINT", "FID", "FID", RelationType.ManyToOne)]
        public FeatureItemCollection<PiSinglePoint> GetPiSinglePoints()
        {
            // Keyed on FID_PI_PIPE_OBJECT in LM_PI_SINGLE_POINT; the column name here must match
            // the one in the count method below.
            FeatureItemCollection<PiSinglePoint> features = Get<PiSinglePoint, FeatureItemCollection<PiSinglePoint>>(this.Connection, "LM_PI_SINGLE_POINT", "FID_PI_PIPE_OBJECT", this.FID);
            return features;
        }
        /// <summary>
        /// Gets the number of all related PiSinglePoint features.
        /// </summary>
        public long GetPiSinglePointsCount()
        {
            return this.Connection.FeatureClasses["LM_PI_SINGLE_POINT"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_PI_PIPE_OBJECT", FID));
        }
        
        /// <summary>
        /// Gets all related PiSurfaceElement features.
        /// </summary>
        /// <returns>A <see cref="FeatureItemCollection{PiSurfaceElement}"/> that holds the related PiSurfaceElement features.</returns>
        [ChildRelation("LM_PI_SURFACE_ELEMENT", "FID", "FID", RelationType.ManyToOne)]
        public FeatureItemCollection<PiSurfaceElement> GetPiSurfaceElements()
        {
            // Keyed on FID_PI_PIPE_OBJECT in LM_PI_SURFACE_ELEMENT; the column name here must
            // match the one in the count method below.
            FeatureItemCollection<PiSurfaceElement> features = Get<PiSurfaceElement, FeatureItemCollection<PiSurfaceElement>>(this.Connection, "LM_PI_SURFACE_ELEMENT", "FID_PI_PIPE_OBJECT", this.FID);
            return features;
        }
        /// <summary>
        /// Gets the number of all related PiSurfaceElement features.
        /// </summary>
        public long GetPiSurfaceElementsCount()
        {
            return this.Connection.FeatureClasses["LM_PI_SURFACE_ELEMENT"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_PI_PIPE_OBJECT", FID));
        }
        
        /// <summary>
        /// Gets all related PiPipeObjectLabel features.
        /// </summary>
        /// <returns>A <see cref="FeatureItemCollection{PiPipeObjectLabel}"/> that holds the related PiPipeObjectLabel features.</returns>
        [ChildRelation(PiPipeObjectLabel.FEATURE_CLASS_NAME, "FID_PARENT", "FID", RelationType.ManyToOne)]
        public FeatureItemCollection<PiPipeObjectLabel> GetPiPipeObjectLabels()
        {
            // Labels link to their parent through FID_PARENT rather than FID_PI_PIPE_OBJECT, so
            // this query uses a different key column from the other child lookups.
            FeatureItemCollection<PiPipeObjectLabel> features = Get<PiPipeObjectLabel, FeatureItemCollection<PiPipeObjectLabel>>(this.Connection, PiPipeObjectLabel.FEATURE_CLASS_NAME, "FID_PARENT", this.FID);
            return features;
        }
        
        /// <summary>
        /// Checks whether the given feature class is the feature class of this feature item.
        /// </summary>
        /// <param name="featureClass">The <see cref="FeatureClass"/> to check.</param>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null class is reported as not matching rather than throwing.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            // The guard skips building the format arguments when debug logging is off.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            // Names are compared ignoring case, so "lm_pi_pipe_object" is accepted as well.
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        
        /// <summary>
        /// Checks whether the given feature belongs to the feature class of this feature item.
        /// </summary>
        /// <param name="feature">The <see cref="Feature"/> to check.</param>
        public static bool IsValidFeature(Feature feature)
        {
            // A null feature returns false, so callers can test any feature without checking for
            // null first.
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }
            // The feature's FeatureClass is read without a null check, so only a feature with no
            // class can throw here.
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        
        /// <summary>
        /// Creates a new <see cref="PiPipeObject"/> feature.
        /// </summary>
        /// <param name="connection">The <see cref="TBConnection"/> to be used.</param>
        public static PiPipeObject CreateNew(TBConnection connection)
        {
            if (connection == null)
            {
                // Fails early with the parameter name, before any class lookup is made.
                throw new ArgumentNullException("connection");
            }
            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (featureClass == null)
            {
                // A missing feature class throws an exception here, whereas Get does not check for
                // it.
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            // The new feature comes from the class itself, so IsValidFeatureClass holds for the
            // wrapper returned below.
            Feature feature = featureClass.CreateFeature();
            return new PiPipeObject(feature);
        }
        
        /// <summary>
        /// Gets the <see cref="PiPipeObject"/> feature with the given FID.
        /// </summary>
        /// <param name="connection">The <see cref="TBConnection"/> to be used.</param>
        /// <param name="fid">The FID of the feature.</param>
        public static PiPipeObject Get(TBConnection connection, long fid)
        {
            // Unlike CreateNew, neither the connection nor the class lookup is checked here.
            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = featureClass.GetFeature(fid);
            if (feature == null)
            {
                // An unknown FID gives null rather than an exception.
                return null;
            }
            return new PiPipeObject(feature);
        }
        
        /// <summary>
        /// Gets the <see cref="PiPipeObject"/> features with the given FIDs.
        /// </summary>
        /// <param name="connection">The <see cref="TBConnection"/> to be used.</param>
        /// <param name="fids">The FIDs of the features.</param>
        public static FeatureItemCollection<PiPipeObject> Get(TBConnection connection, long[] fids)
        {
            // The cast chooses the overload that takes IEnumerable<long>, so this call does not
            // resolve back to this method.
            return Get<PiPipeObject, FeatureItemCollection<PiPipeObject>>(connection, FEATURE_CLASS_NAME, (IEnumerable<long>)fids);
        }
        
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(PiPipeObject));
    }
}
