/*
 * Gives typed access to a line-string feature of the LM_PI_LINE_ELEMENT class, exposing the
 * pipe-object foreign key, a line type id and UFID as nullable longs read straight from the
 * feature's attributes. Instances come from wrapping a feature, from CreateNew, which asks the
 * connection's feature class for a new feature, or from the Get overloads, which fetch by one FID
 * or by an array of FIDs. GetPiPipeObject follows the stored FID to the parent pipe object.
 * Validation is a case-insensitive name comparison against the class constant.
 */
using System;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// The attribute and FEATURE_CLASS_NAME carry the same name; if either changes alone,
    /// registration and lookups would point at different classes.
    /// </summary>
    [FeatureItemAttribute("LM_PI_LINE_ELEMENT")]
    public class PiLineElement : LineStringFeatureItem
    {
        public const string FEATURE_CLASS_NAME = "LM_PI_LINE_ELEMENT";

        public const string ATTRIBUTE_FID_PI_PIPE_OBJECT = "FID_PI_PIPE_OBJECT";
        public const string ATTRIBUTE_ID_LINETYPE = "ID_LINETYPE";
        public const string ATTRIBUTE_UFID = "UFID";

        public PiLineElement(Autodesk.Map.IM.Data.Feature feature) :
            base(feature)
        {

        }

        [FeatureAttribute(ATTRIBUTE_FID_PI_PIPE_OBJECT)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_PI_PIPE_OBJECT)]
        public long? PiPipeObjectFID
        {
            // A DBNull column maps to null; any other value is read through ValueLong, so the
            // column is expected to hold integers.
            get { Autodesk.Map.IM.Data.Attribute tbAttribute = this.Feature.Attributes[ATTRIBUTE_FID_PI_PIPE_OBJECT]; return tbAttribute.IsDBNull ? (long?)null : tbAttribute.ValueLong; }
            // The nullable value is assigned as is to the attribute's Value, and the next get
            // reads it back from the same column.
            set { Autodesk.Map.IM.Data.Attribute tbAttribute = this.Feature.Attributes[ATTRIBUTE_FID_PI_PIPE_OBJECT]; tbAttribute.Value = value; }
        }


        [FeatureAttribute(ATTRIBUTE_ID_LINETYPE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_LINETYPE)]
        public long? LinetypeID
        {
            // The line type is kept only as its numeric id; no lookup of the referenced entry is
            // done here.
            get { Autodesk.Map.IM.Data.Attribute tbAttribute = this.Feature.Attributes[ATTRIBUTE_ID_LINETYPE]; return tbAttribute.IsDBNull ? (long?)null : tbAttribute.ValueLong; }
            set { Autodesk.Map.IM.Data.Attribute tbAttribute = this.Feature.Attributes[ATTRIBUTE_ID_LINETYPE]; tbAttribute.Value = value; }
        }


        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public long? UFID
        {
            get { Autodesk.Map.IM.Data.Attribute tbAttribute = this.Feature.Attributes[ATTRIBUTE_UFID]; return tbAttribute.IsDBNull ? (long?)null : tbAttribute.ValueLong; }
            set { Autodesk.Map.IM.Data.Attribute tbAttribute = this.Feature.Attributes[ATTRIBUTE_UFID]; tbAttribute.Value = value; }
        }


        /// <summary>
        /// Declares PiPipeObject as the parent, joined on its FID column and this class's
        /// FID_PI_PIPE_OBJECT; with no stored FID the method returns null and issues no query.
        /// </summary>
        [ParentRelation(PiPipeObject.FEATURE_CLASS_NAME, "FID", ATTRIBUTE_FID_PI_PIPE_OBJECT)]
        public PiPipeObject GetPiPipeObject()
        {
            if (!this.PiPipeObjectFID.HasValue) return null;

            return FeatureItem.Get<PiPipeObject>(this.Connection, PiPipeObject.FEATURE_CLASS_NAME, this.PiPipeObjectFID.Value);
        }

        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // Logging is guarded so the format string is built only at debug level; the invariant,
            // case-insensitive comparison makes LM_PI_LINE_ELEMENT and lm_pi_line_element
            // equivalent.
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

            // Checks the class of a raw feature before it is wrapped, using the same name rule as
            // IsValidFeatureClass.
            if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        public static PiLineElement CreateNew(Autodesk.Map.IM.Data.TBConnection connection)
        {
            // Rejects a null connection, then requires the feature class to exist, throwing
            // FeatureClassNotFoundException if the connection does not know it.
            if (connection == null)
                throw new ArgumentNullException("connection");

            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (featureClass == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            // The feature comes from the feature class itself, so its attributes match the columns
            // the properties expect.
            Autodesk.Map.IM.Data.Feature newFeature = featureClass.CreateFeature();

            return new PiLineElement(newFeature);
        }

        public static PiLineElement Get(TBConnection connection, long fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];

            Autodesk.Map.IM.Data.Feature feature = fc.GetFeature(fid);

            // A FID with no matching feature gives null rather than an exception.
            if (feature == null)
                return null;

            return new PiLineElement(feature);
        }

        public static FeatureItemCollection<PiLineElement> Get(TBConnection connection, long[] fids)
        {
            // For many FIDs the work goes to the generic FeatureItem.Get, typed with this class
            // and its collection.
            return FeatureItem.Get<PiLineElement, FeatureItemCollection<PiLineElement>>(connection, FEATURE_CLASS_NAME, fids);
        }

        /// <summary>
        /// The per-type logger is static and initialized before any static member of the class is
        /// used.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(PiLineElement));
    }
}
