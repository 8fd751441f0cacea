/*
 * Maps a point feature of the LM_PI_MULTIPURPOSE_POINT class onto typed properties: a point type
 * id, a quality id, a text point number and UFID, each read from and written to the feature's
 * attribute of the same name. Unlike the other item classes, it declares no parent relation. New
 * instances come from CreateNew, which creates a feature in this class through a connection, or
 * from the Get overloads, which look up one FID or an array of FIDs. IsValidFeatureClass and
 * IsValidFeature accept only the matching class name, compared without regard to case.
 */
using System;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// The registered class name has to match FEATURE_CLASS_NAME exactly, since factories and
    /// validation use the constant.
    /// </summary>
    [FeatureItemAttribute("LM_PI_MULTIPURPOSE_POINT")]
    public class PiMultipurposePoint : PointFeatureItem
    {
        public const string FEATURE_CLASS_NAME = "LM_PI_MULTIPURPOSE_POINT";

        public const string ATTRIBUTE_ID_POINTTYPE = "ID_POINTTYPE";
        public const string ATTRIBUTE_ID_QUALITY = "ID_QUALITY";
        public const string ATTRIBUTE_POINT_NUMBER = "POINT_NUMBER";
        public const string ATTRIBUTE_UFID = "UFID";

        public PiMultipurposePoint(Autodesk.Map.IM.Data.Feature feature) :
            base(feature)
        {

        }

        [FeatureAttribute(ATTRIBUTE_ID_POINTTYPE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_POINTTYPE)]
        public long? PointtypeID
        {
            // A DBNull column gives null, otherwise ValueLong; the id is returned raw, with no
            // lookup of the point type it refers to.
            get { Autodesk.Map.IM.Data.Attribute tbAttribute = this.Feature.Attributes[ATTRIBUTE_ID_POINTTYPE]; return tbAttribute.IsDBNull ? (long?)null : tbAttribute.ValueLong; }
            set { Autodesk.Map.IM.Data.Attribute tbAttribute = this.Feature.Attributes[ATTRIBUTE_ID_POINTTYPE]; tbAttribute.Value = value; }
        }


        [FeatureAttribute(ATTRIBUTE_ID_QUALITY)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_QUALITY)]
        public long? QualityID
        {
            // Reads the quality id with the same null handling; the column is read again on every
            // access, so edits to the feature are seen at once.
            get { Autodesk.Map.IM.Data.Attribute tbAttribute = this.Feature.Attributes[ATTRIBUTE_ID_QUALITY]; return tbAttribute.IsDBNull ? (long?)null : tbAttribute.ValueLong; }
            set { Autodesk.Map.IM.Data.Attribute tbAttribute = this.Feature.Attributes[ATTRIBUTE_ID_QUALITY]; tbAttribute.Value = value; }
        }


        [FeatureAttribute(ATTRIBUTE_POINT_NUMBER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_POINT_NUMBER)]
        public string PointNumber
        {
            // The point number is text: a DBNull column returns null, and any other value comes
            // back through ValueString.
            get { Autodesk.Map.IM.Data.Attribute tbAttribute = this.Feature.Attributes[ATTRIBUTE_POINT_NUMBER]; return tbAttribute.IsDBNull ? null : tbAttribute.ValueString; }
            // The string is assigned directly to the attribute's Value, so null is passed through
            // as given.
            set { Autodesk.Map.IM.Data.Attribute tbAttribute = this.Feature.Attributes[ATTRIBUTE_POINT_NUMBER]; tbAttribute.Value = value; }
        }


        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public long? Ufid
        {
            // This property is spelled Ufid, unlike UFID in the sibling classes, though it reads
            // the same UFID column; code that binds by property name must use this spelling.
            get { Autodesk.Map.IM.Data.Attribute tbAttribute = this.Feature.Attributes[ATTRIBUTE_UFID]; return tbAttribute.IsDBNull ? (long?)null : tbAttribute.ValueLong; }
            set { Autodesk.Map.IM.Data.Attribute tbAttribute = this.Feature.Attributes[ATTRIBUTE_UFID]; tbAttribute.Value = value; }
        }


        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // Debug output is formatted only when enabled; the invariant, case-insensitive match
            // means a differently cased class name still counts as valid.
            if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool IsValidFeature(Autodesk.Map.IM.Data.Feature feature)
        {
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // Uses the same name rule as IsValidFeatureClass, applied to the feature's own class
            // before the feature is wrapped.
            if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        public static PiMultipurposePoint CreateNew(Autodesk.Map.IM.Data.TBConnection connection)
        {
            // A null connection throws ArgumentNullException, and a missing feature class throws
            // FeatureClassNotFoundException, so callers never receive an unwrapped null.
            if (connection == null)
                throw new ArgumentNullException("connection");

            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (featureClass == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            // The new feature is created by this class's feature class, so it carries the
            // attribute columns the properties read.
            Autodesk.Map.IM.Data.Feature newFeature = featureClass.CreateFeature();

            return new PiMultipurposePoint(newFeature);
        }

        public static PiMultipurposePoint Get(TBConnection connection, long fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];

            Autodesk.Map.IM.Data.Feature feature = fc.GetFeature(fid);

            // No feature for the given FID yields null, which callers must handle.
            if (feature == null)
                return null;

            return new PiMultipurposePoint(feature);
        }

        public static FeatureItemCollection<PiMultipurposePoint> Get(TBConnection connection, long[] fids)
        {
            // Batch lookup delegates to the generic FeatureItem.Get with this type and its
            // collection type.
            return FeatureItem.Get<PiMultipurposePoint, FeatureItemCollection<PiMultipurposePoint>>(connection, FEATURE_CLASS_NAME, fids);
        }

        /// <summary>
        /// Being static, the logger exists before any static method runs, despite being declared
        /// last.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(PiMultipurposePoint));
    }
}
