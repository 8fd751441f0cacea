/*
 * Wraps a line-string feature of LM_SO_OBJECT_NUMBER_TBL_L that belongs to one SoObjectNumberLabel
 * through its FID_PARENT column. ParentFID is typed as a plain long, so its getter has no null
 * branch, and GetSoObjectNumberLabel uses it directly as the key into LM_SO_OBJECT_NUMBER_TBL.
 * Creation, loading by FID and class-name validation mirror the label and number wrappers. A new
 * line therefore needs ParentFID set by the caller before
 * SoObjectNumberLabel.GetSoObjectNumberLabelLines or its count can find it.
 */
using System;
using System.Linq;
using BELDERIX.IM.CH.LandCH.API;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// The attribute binds this wrapper to LM_SO_OBJECT_NUMBER_TBL_L. This class derives from
    /// LineStringFeatureItem, whereas the label classes derive from LabelFeatureItem.
    /// </summary>
    [Autodesk.Map.IM.Modules.Common.API.FeatureItem("LM_SO_OBJECT_NUMBER_TBL_L")]
    public class SoObjectNumberLabelLine : Autodesk.Map.IM.Modules.Common.API.LineStringFeatureItem
    {
        #region Constructor
        public SoObjectNumberLabelLine(Autodesk.Map.IM.Data.Feature feature) : base(feature) { }
        #endregion

        #region Static properties

        /// <summary>
        /// The static readonly logger is shared by all instances and used only by the validation
        /// methods.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(SoObjectNumberLabelLine));

        /// <summary>
        /// The label class uses this name both in its child lookup and in its GetFeatureCount call.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_SO_OBJECT_NUMBER_TBL_L";
        public const string ATTRIBUTE_FID_PARENT = "FID_PARENT";
        public const string ATTRIBUTE_UFID = "UFID";
        #endregion

        #region Feature Attribute Properties
        /// <summary>
        /// Gets / Sets the value of attribute FID_PARENT (FID_PARENT)
        /// </summary>
        [Autodesk.Map.IM.Modules.Common.API.FeatureAttribute("FID_PARENT")]
        [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_SO_OBJECT_NUMBER_TBL_L", "FID_PARENT")]
        public long ParentFID
        {
            get
            {
                // Unlike Ufid, this getter has no DBNull branch, because the property type cannot
                // express a missing parent.
                var attribute = Feature.Attributes[ATTRIBUTE_FID_PARENT];
                return attribute.ValueLong;
            }

            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_FID_PARENT];
                // Changing this value moves the line to another label, as seen by
                // GetSoObjectNumberLabelLines and its count, since both filter on FID_PARENT.
                attribute.Value = value;
            }
        }


        /// <summary>
        /// Gets / Sets the value of attribute UFID (UFID)
        ///         Nullable
        /// </summary>
        [Autodesk.Map.IM.Modules.Common.API.FeatureAttribute("UFID")]
        [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_SO_OBJECT_NUMBER_TBL_L", "UFID")]
        public Nullable<long> Ufid
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_UFID];
                // A NULL UFID reads as null, and stored values come through ValueLong.
                if(attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }

            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_UFID];
                attribute.Value = value;
            }
        }

        #endregion

        #region Parent Relations
        /// <summary>
        /// Gets the object from parent relation GetSoObjectNumberLabel via FID
        /// </summary>
        [Autodesk.Map.IM.Modules.Common.API.ParentRelation("LM_SO_OBJECT_NUMBER_TBL", "FID", "FID_PARENT")]
        public SoObjectNumberLabel GetSoObjectNumberLabel()
        {
            // No HasValue guard is needed because ParentFID is a plain long; the label is fetched
            // by that FID from LM_SO_OBJECT_NUMBER_TBL.
            return Autodesk.Map.IM.Modules.Common.API.FeatureItem.Get<SoObjectNumberLabel>(Connection, "LM_SO_OBJECT_NUMBER_TBL", ParentFID);
        }
        #endregion


        #region Static Methods for manipulation
        /// <summary>
        /// The result is true only when the class name equals LM_SO_OBJECT_NUMBER_TBL_L, ignoring
        /// case. "LM_SO_OBJECT_NUMBER_TBL" without the suffix fails, and null gives false.
        /// </summary>
        protected override bool IsValidFeatureClass(Autodesk.Map.IM.Data.FeatureClass featureClass)
        {
            if(featureClass == null) {
                Log.Debug("argument is null");
                return false;
            }

            // The IsDebugEnabled check skips message formatting when debug logging is off.
            if(Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            return System.String.Equals(SoObjectNumberLabelLine.FEATURE_CLASS_NAME, featureClass.Name, System.StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// A null feature gives false; otherwise feature.FeatureClass.Name is compared as in
        /// IsValidFeatureClass.
        /// </summary>
        public static bool IsValidFeature(Autodesk.Map.IM.Data.Feature feature)
        {
            if(feature == null) {
                Log.Debug("argument is null");
                return false;
            }

            if(Log.IsDebugEnabled)
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            return System.String.Equals(SoObjectNumberLabelLine.FEATURE_CLASS_NAME, feature.FeatureClass.Name, System.StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// This throws ArgumentNullException for a null connection and
        /// FeatureClassNotFoundException for a missing class, before any feature exists.
        /// </summary>
        public static SoObjectNumberLabelLine CreateNew(Autodesk.Map.IM.Data.TBConnection connection)
        {
            if(connection == null)
                throw new System.ArgumentNullException("connection");

            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if(featureClass == null)
                throw new Autodesk.Map.IM.Data.FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            // Neither ParentFID nor the geometry is set here, so the caller must link the line to
            // its label.
            var feature = featureClass.CreateFeature();
            return new SoObjectNumberLabelLine(feature);
        }
        /// <summary>
        /// Gets the Feature Object from <see cref="SoObjectNumberLabelLine" /><br/>
        /// Returns null if there is no such.
        /// </summary>
        public static SoObjectNumberLabelLine Get(Autodesk.Map.IM.Data.TBConnection connection, long fid)
        {
            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = featureClass.GetFeature(fid);
            // An FID that GetFeature cannot find returns null instead of a wrapper.
            if(feature == null)
                return null;

            return new SoObjectNumberLabelLine(feature);
        }

        /// <summary>
        /// Gets the Feature objects from <see cref="SoObjectNumberLabelLine" /> via fids.
        /// </summary>
        public static Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<SoObjectNumberLabelLine> Get(Autodesk.Map.IM.Data.TBConnection connection, long[] fids)
        {
            // The batch lookup goes through the generic FeatureItem.Get with this class name and
            // returns the typed collection it builds.
            return Autodesk.Map.IM.Modules.Common.API.FeatureItem.Get<SoObjectNumberLabelLine, Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<SoObjectNumberLabelLine>>(connection, SoObjectNumberLabelLine.FEATURE_CLASS_NAME, fids);
        }
        #endregion
    }
}
