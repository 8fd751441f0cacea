using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// Wraps one label record of LM_SO_SINGLE_POINT_TBL. A SoSinglePoint finds its labels through
    /// this class's FID_PARENT attribute.
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class SoSinglePointLabel : LabelFeatureItem
    {
        /// <summary>
        /// Used only by the validation methods below.
        /// </summary>
        static ILog Log = LogManager.GetLogger(typeof(SoSinglePointLabel));

        /// <summary>
        /// Name der Featureklasse in Oracle
        /// </summary>
        public const string FEATURE_CLASS_NAME = @"LM_SO_SINGLE_POINT_TBL";

        /// <summary>
        /// Name des Attributs ID_FONTSIZE
        /// </summary>
        public const string ATTRIBUTE_ID_FONTSIZE = @"ID_FONTSIZE";

        /// <summary>
        /// Name des Attributs ID_TEXTSTYLE
        /// </summary>
        public const string ATTRIBUTE_ID_TEXTSTYLE = @"ID_TEXTSTYLE";

        /// <summary>
        /// Name des Attributs UFID
        /// </summary>
        public const string ATTRIBUTE_UFID = @"UFID";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="feature">Encapsulated Feature.</param>
        public SoSinglePointLabel(Feature feature)
            :
            base(feature)
        {
        }

        /// <summary>
        /// Attribut ID_FONTSIZE
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_FONTSIZE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_FONTSIZE)]
        public long? FontsizeID
        {
            get
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                if (a.IsDBNull) return null;
                // Font size and text style are stored as IDs, not as the values themselves. A
                // database null comes back as null.
                return a.ValueLong;
            }
            set
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribut ID_TEXTSTYLE
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_TEXTSTYLE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_TEXTSTYLE)]
        public long? TextstyleID
        {
            get
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribut UFID
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public long? Ufid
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
            // The class name is matched without regard to case; any other class is rejected.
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
            // This checks only that the feature itself is not null; its FeatureClass is read
            // without a check.
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Create a feature and return a specialized instance of this class.
        /// </summary>
        /// <param name="connection">Database connection.</param>
        /// <returns>New instance of specialized class.</returns>
        public static SoSinglePointLabel CreateNew(TBConnection connection)
        {
            if (connection == null) { throw new ArgumentNullException("connection"); }
            FeatureClass fc = connection.FeatureClasses[SoSinglePointLabel.FEATURE_CLASS_NAME];
            // If the label class is missing from the schema, this throws rather than returning
            // null.
            if (fc == null) { throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME); }
            // The new label gets no parent link here; the caller must set it before saving, or the
            // parent point will not find it.
            Feature f = fc.CreateFeature();
            return (new SoSinglePointLabel(f));
        }

        /// <summary>
        /// Gets the specified instance.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fid">The FID.</param>
        /// <returns>New instance of specialized class.</returns>
        public static new SoSinglePointLabel Get(TBConnection connection, long fid)
        {
            // Neither the connection nor the class is checked for null, so a missing one fails
            // before the lookup.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature f = fc.GetFeature(fid);
            // A FID that is not found returns null.
            if (f != null)
            {
                return (new SoSinglePointLabel(f));
            }
            return null;
        }

        /// <summary>
        /// Gets the specified instances.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fids">The FIDs.</param>
        /// <returns>A Collection with the specified instances.</returns>
        public static FeatureItemCollection<SoSinglePointLabel> Get(TBConnection connection, long[] fids)
        {
            return FeatureItem.Get<SoSinglePointLabel, FeatureItemCollection<SoSinglePointLabel>>(connection, FEATURE_CLASS_NAME, fids);
        }

            #endregion FeatureItemStaticMethods
    }
}
