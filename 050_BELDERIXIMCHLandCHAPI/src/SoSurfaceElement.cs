using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// Wraps one record of LM_SO_SURFACE_ELEMENT, a compound polygon that belongs to a single
    /// object.
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class SoSurfaceElement : CompoundPolygonFeatureItem
    {
        /// <summary>
        /// Used only by the two validation methods.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(SoSurfaceElement));

        /// <summary>
        /// Name der Featureklasse in Oracle
        /// </summary>
        public const string FEATURE_CLASS_NAME = @"LM_SO_SURFACE_ELEMENT";

        /// <summary>
        /// Name des Attributs FID_SO_SINGLE_OBJECT
        /// </summary>
        public const string ATTRIBUTE_FID_SO_SINGLE_OBJECT = @"FID_SO_SINGLE_OBJECT";

        /// <summary>
        /// Name des Attributs UFID
        /// </summary>
        public const string ATTRIBUTE_UFID = @"UFID";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="feature">Encapsulated Feature.</param>
        public SoSurfaceElement(Feature feature)
            :
            base(feature)
        {
        }

        /// <summary>
        /// Attribut FID_SO_SINGLE_OBJECT
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_SO_SINGLE_OBJECT)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_SO_SINGLE_OBJECT)]
        public long? SoSingleObjectFID
        {
            get
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_FID_SO_SINGLE_OBJECT];
                if (a.IsDBNull) return null;
                // This holds the FID of the owning single object. A null means no owner, and
                // GetSoSingleObject then returns null.
                return a.ValueLong;
            }
            set
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_FID_SO_SINGLE_OBJECT];
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribut UFID
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public long? UFID
        {
            get
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_UFID];
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_UFID];
                a.Value = value;
            }
        }


        #region ParentRelations

        /// <summary>
        /// ParentRelation to SoSingleObject ( Sie gibt an in welchem OID Einzelobjekt dieses SO Flaechenelement zugeordnet ist. )
        /// </summary>
        /// <returns>Related item or null.</returns>
        [ParentRelation(SoSingleObject.FEATURE_CLASS_NAME, SoSingleObject.ATTRIBUTE_FID, ATTRIBUTE_FID_SO_SINGLE_OBJECT)]
        public SoSingleObject GetSoSingleObject()
        {
            // Without a stored owner FID, no lookup is made.
            if (!this.SoSingleObjectFID.HasValue) return null;
            // The owner is loaded through this element's own connection.
            return FeatureItem.Get<SoSingleObject>(this.Connection, SoSingleObject.FEATURE_CLASS_NAME, this.SoSingleObjectFID.Value);
        }

        #endregion ParentRelations

        #region FeatureItemOverrides

        /// <summary>
        /// Check the featureClass that it belongs to this class.
        /// Used in constructors to validate the creation.
        /// Override in derived classes to implement the expected behavior.
        /// </summary>
        /// <param name="featureClass">FeatureClass to validate.</param>
        /// <returns>True if featureClass is a valid class.</returns>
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
            // The class name is compared without regard to case.
            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        #endregion FeatureItemOverrides
        #region FeatureItemStaticMethods

        /// <summary>
        /// Check the feature that it has the featureclass of this featureitem.
        /// </summary>
        /// <param name="feature">Feature to validate.</param>
        /// <returns>True if feature can be instantiated.</returns>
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
            // This checks only that the feature is not null; its FeatureClass is read without a
            // check.
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Create a feature and return a specialized instance of this class.
        /// </summary>
        /// <param name="connection">Database connection.</param>
        /// <returns>New instance of specialized class.</returns>
        public static SoSurfaceElement CreateNew(TBConnection connection)
        {
            if (connection == null) { throw new ArgumentNullException("connection"); }
            FeatureClass fc = connection.FeatureClasses[SoSurfaceElement.FEATURE_CLASS_NAME];
            // If the class is missing from the schema, this throws.
            if (fc == null) { throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME); }
            // The new element has no owner until SoSingleObjectFID is set.
            Feature f = fc.CreateFeature();
            return (new SoSurfaceElement(f));
        }

        /// <summary>
        /// Gets the specified instance.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fid">The FID.</param>
        /// <returns>New instance of specialized class.</returns>
        public static new SoSurfaceElement Get(TBConnection connection, long fid)
        {
            // Neither the connection nor the class is checked for null before use.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature f = fc.GetFeature(fid);
            // A FID that is not found returns null.
            if (f != null)
            {
                return (new SoSurfaceElement(f));
            }
            return null;
        }

        /// <summary>
        /// Gets the specified instances.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fids">The FIDs.</param>
        /// <returns>A Collection with the specified instances.</returns>
        public static FeatureItemCollection<SoSurfaceElement> Get(TBConnection connection, long[] fids)
        {
            return FeatureItem.Get<SoSurfaceElement, FeatureItemCollection<SoSurfaceElement>>(connection, FEATURE_CLASS_NAME, fids);
        }

            #endregion FeatureItemStaticMethods
    }
}
