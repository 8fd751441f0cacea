/*
 * Wraps a feature of the LM_SO_LINE_ELEMENT line-string class as a typed item with two line-type
 * IDs, a SYSTEM_CREATED number, a UFID and a link to a parent single object. FID_SO_SINGLE_OBJECT
 * holds the parent's FID, and GetSoSingleObject uses it to load the SoSingleObject from
 * LM_SO_SINGLE_OBJECT on each call. As in the sibling wrappers, properties go straight to the
 * Feature's attributes, a DB null becomes null, and static CreateNew and Get methods locate the
 * class by its constant name.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

namespace BELDERIX.IM.CH.LandCH.API
{
    [FeatureItem("LM_SO_LINE_ELEMENT")]
    public class SoLineElement : LineStringFeatureItem
    {
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(SoLineElement));
        /// <summary>
        /// Must stay equal to the FeatureItem attribute text, because the factories and both
        /// validity checks rely on this constant.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_SO_LINE_ELEMENT";

        /// <summary>
        /// GetSoSingleObject and the ParentRelation attribute use this column as the foreign key to
        /// LM_SO_SINGLE_OBJECT.
        /// </summary>
        public const string ATTRIBUTE_FID_SO_SINGLE_OBJECT = "FID_SO_SINGLE_OBJECT";
        public const string ATTRIBUTE_ID_LINETYPE = "ID_LINETYPE";
        public const string ATTRIBUTE_ID_LINETYPE_OV = "ID_LINETYPE_OV";
        public const string ATTRIBUTE_SYSTEM_CREATED = "SYSTEM_CREATED";
        public const string ATTRIBUTE_UFID = "UFID";

        public SoLineElement(Feature feature) : base(feature) { }

        #region Attributes
        
        /// <summary>
        /// Setting this property re-targets the parent: the next call to GetSoSingleObject loads
        /// the feature whose FID equals the new value.
        /// </summary>
        [FeatureAttribute("FID_SO_SINGLE_OBJECT")]
        [AttributeValidationRule("LM_SO_LINE_ELEMENT", "FID_SO_SINGLE_OBJECT")]
        public long? SoSingleObjectFID
        {
            get
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_FID_SO_SINGLE_OBJECT];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }
            set
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_FID_SO_SINGLE_OBJECT];

                attribute.Value = value;
            }
        }
        
        /// <summary>
        /// ID_LINETYPE and ID_LINETYPE_OV are separate columns, read and written independently;
        /// nothing in this class ties one to the other.
        /// </summary>
        [FeatureAttribute("ID_LINETYPE")]
        [AttributeValidationRule("LM_SO_LINE_ELEMENT", "ID_LINETYPE")]
        public long? LinetypeID
        {
            get
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_ID_LINETYPE];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }
            set
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_ID_LINETYPE];

                attribute.Value = value;
            }
        }
        
        [FeatureAttribute("ID_LINETYPE_OV")]
        [AttributeValidationRule("LM_SO_LINE_ELEMENT", "ID_LINETYPE_OV")]
        public long? LinetypeOvID
        {
            get
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_ID_LINETYPE_OV];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }
            set
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_ID_LINETYPE_OV];

                attribute.Value = value;
            }
        }
        
        /// <summary>
        /// Unlike the other numeric columns, this one is read with ValueDouble and exposed as
        /// double?.
        /// </summary>
        [FeatureAttribute("SYSTEM_CREATED")]
        [AttributeValidationRule("LM_SO_LINE_ELEMENT", "SYSTEM_CREATED")]
        public double? SystemCreated
        {
            get
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_SYSTEM_CREATED];
                if (attribute.IsDBNull)
                    return null;

                // A non-null column value is returned as a double, and a DB null becomes null.
                return attribute.ValueDouble;
            }
            set
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_SYSTEM_CREATED];

                attribute.Value = value;
            }
        }
        
        [FeatureAttribute("UFID")]
        [AttributeValidationRule("LM_SO_LINE_ELEMENT", "UFID")]
        public long? UFID
        {
            get
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }
            set
            {
                
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];

                attribute.Value = value;
            }
        }

        #endregion
        #region Relationships

        /// <summary>
        /// Declares that the parent's FID column in LM_SO_SINGLE_OBJECT is matched by this row's
        /// FID_SO_SINGLE_OBJECT column.
        /// </summary>
        [ParentRelation("LM_SO_SINGLE_OBJECT", "FID", "FID_SO_SINGLE_OBJECT")]
        public SoSingleObject GetSoSingleObject()
        {
            // A null foreign key means there is no parent, so the method returns null without
            // querying.
            if (!SoSingleObjectFID.HasValue) return null;

            // Example: with SoSingleObjectFID set to 42, this loads feature 42 of
            // LM_SO_SINGLE_OBJECT through this item's own Connection; the class name is written
            // here as a literal rather than as a constant.
            return Get<SoSingleObject>(Connection, "LM_SO_SINGLE_OBJECT", SoSingleObjectFID.Value);
        }
        #endregion
        #region Methods

        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            // The comparison is case-insensitive and culture-invariant, so a name differing only
            // in letter case still returns true.
            return (string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Static, so it can test any Feature before wrapping it; a null feature is logged and
        /// returns false.
        /// </summary>
        public static bool IsValidFeature(Feature feature)
        {
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            return (string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase));
        }

        /// <summary>
        /// Throws for a null connection or a missing feature class rather than returning null, and
        /// then wraps the new feature from CreateFeature.
        /// </summary>
        public static SoLineElement CreateNew(TBConnection connection)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");

            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];

            if (fc == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            var feature = fc.CreateFeature();

            return new SoLineElement(feature);
        }

        /// <summary>
        /// Returns null when GetFeature finds no feature for the FID; otherwise the result is
        /// wrapped without a further class check.
        /// </summary>
        public static SoLineElement Get(TBConnection connection, long fid)
        {
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = fc.GetFeature(fid);

            if (feature == null)
                return null;

            return new SoLineElement(feature);
        }
        public static FeatureItemCollection<SoLineElement> Get(TBConnection connection, long[] fids)
        {
            // The batch overload leaves the lookup to the inherited generic Get, passing this
            // class's name and the FIDs.
            return Get<SoLineElement, FeatureItemCollection<SoLineElement>>(connection, FEATURE_CLASS_NAME, fids);
        }
        
        #endregion
    }
}
