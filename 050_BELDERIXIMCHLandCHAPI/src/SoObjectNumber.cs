/*
 * Wraps a LM_SO_OBJECT_NUMBER feature and exposes three columns as typed properties backed
 * directly by Feature.Attributes: its link to a single object, its sequence number text and its
 * UFID. It navigates in both directions. GetSoSingleObject follows FID_SO_SINGLE_OBJECT up to a
 * LM_SO_SINGLE_OBJECT row, and GetSoObjectNumberLabels collects the LM_SO_OBJECT_NUMBER_TBL label
 * rows whose FID_PARENT equals this feature's FID. The static members create new features through
 * the connection, load existing ones by FID, and test by case-insensitive class name whether a
 * feature or feature class belongs here. A database NULL reads back as null in all three
 * properties.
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
    /// The attribute binds this wrapper to LM_SO_OBJECT_NUMBER; it must stay equal to
    /// FEATURE_CLASS_NAME.
    /// </summary>
    [Autodesk.Map.IM.Modules.Common.API.FeatureItem("LM_SO_OBJECT_NUMBER")]
    public class SoObjectNumber : Autodesk.Map.IM.Modules.Common.API.FeatureItem
    {
        #region Constructor
        public SoObjectNumber(Autodesk.Map.IM.Data.Feature feature) : base(feature) { }
        #endregion

        #region Static properties

        /// <summary>
        /// The logger is static and readonly, so one instance serves every wrapper, and only the
        /// validation methods use it.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(SoObjectNumber));

        public const string FEATURE_CLASS_NAME = "LM_SO_OBJECT_NUMBER";
        /// <summary>
        /// This column holds the FID of the parent LM_SO_SINGLE_OBJECT row, which GetSoSingleObject
        /// reads through SoSingleObjectFID.
        /// </summary>
        public const string ATTRIBUTE_FID_SO_SINGLE_OBJECT = "FID_SO_SINGLE_OBJECT";
        public const string ATTRIBUTE_SEQUENCE_NUMBER = "SEQUENCE_NUMBER";
        public const string ATTRIBUTE_UFID = "UFID";
        #endregion

        #region Feature Attribute Properties
        /// <summary>
        /// Gets / Sets the value of attribute FID_SO_SINGLE_OBJECT (FID_SO_SINGLE_OBJECT)
        ///         Nullable
        /// </summary>
        [Autodesk.Map.IM.Modules.Common.API.FeatureAttribute("FID_SO_SINGLE_OBJECT")]
        [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_SO_OBJECT_NUMBER", "FID_SO_SINGLE_OBJECT")]
        public Nullable<long> SoSingleObjectFID
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_FID_SO_SINGLE_OBJECT];
                // NULL means there is no parent link, and GetSoSingleObject turns that into a null
                // result without running any query.
                if(attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }

            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_FID_SO_SINGLE_OBJECT];
                attribute.Value = value;
            }
        }


        /// <summary>
        /// Gets / Sets the value of attribute SEQUENCE_NUMBER (SEQUENCE_NUMBER)
        /// </summary>
        [Autodesk.Map.IM.Modules.Common.API.FeatureAttribute("SEQUENCE_NUMBER")]
        [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_SO_OBJECT_NUMBER", "SEQUENCE_NUMBER")]
        public string SequenceNumber
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_SEQUENCE_NUMBER];
                // The sequence number is text, so a database NULL comes back as a null string, not
                // an empty one; stored values are read through ValueString.
                if(attribute.IsDBNull)
                    return null;

                return attribute.ValueString;
            }

            set
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_SEQUENCE_NUMBER];
                // The string goes into the attribute as given, with no format or uniqueness check
                // on this side.
                attribute.Value = value;
            }
        }


        /// <summary>
        /// Gets / Sets the value of attribute UFID (UFID)
        ///         Nullable
        /// </summary>
        [Autodesk.Map.IM.Modules.Common.API.FeatureAttribute("UFID")]
        [Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute("LM_SO_OBJECT_NUMBER", "UFID")]
        public Nullable<long> UFID
        {
            get
            {
                var attribute = this.Feature.Attributes[ATTRIBUTE_UFID];
                // The UFID uses the same NULL-to-null mapping as the other nullable properties.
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
        /// Gets the object from parent relation GetSoSingleObject via FID_SO_SINGLE_OBJECT
        /// </summary>
        [Autodesk.Map.IM.Modules.Common.API.ParentRelation("LM_SO_SINGLE_OBJECT", "FID", "FID_SO_SINGLE_OBJECT")]
        public SoSingleObject GetSoSingleObject()
        {
            // Testing HasValue first avoids reading .Value from an empty Nullable, which would
            // throw InvalidOperationException, so an unlinked number returns null.
            if(!this.SoSingleObjectFID.HasValue)
                return null;

            // The parent is looked up in LM_SO_SINGLE_OBJECT by the stored FID; what comes back
            // for an FID with no matching row depends on FeatureItem.Get.
            return Autodesk.Map.IM.Modules.Common.API.FeatureItem.Get<SoSingleObject>(Connection, "LM_SO_SINGLE_OBJECT", this.SoSingleObjectFID.Value);
        }
        #endregion


        #region Child Relations
        /// <summary>
        /// Gets the object from child relation GetSoObjectNumberLabels via FID_PARENT
        /// </summary>
        [Autodesk.Map.IM.Modules.Common.API.ChildRelation("LM_SO_OBJECT_NUMBER_TBL", "FID_PARENT", "FID", Autodesk.Map.IM.Modules.Common.API.RelationType.OneToMany)]
        public Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<SoObjectNumberLabel> GetSoObjectNumberLabels()
        {
            // Labels are selected where FID_PARENT equals this.FID. For example, a number with FID
            // 42 gets every LM_SO_OBJECT_NUMBER_TBL row whose FID_PARENT is 42.
            var collection = Autodesk.Map.IM.Modules.Common.API.FeatureItem.Get<SoObjectNumberLabel, Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<SoObjectNumberLabel>>(
                        Connection, "LM_SO_OBJECT_NUMBER_TBL", "FID_PARENT", this.FID);
            return collection;
        }
        #endregion

        #region Static Methods for manipulation
        /// <summary>
        /// The result is true only when the class name equals LM_SO_OBJECT_NUMBER, ignoring case
        /// under invariant culture, so "Lm_So_Object_Number" also passes. A null class logs and
        /// returns false.
        /// </summary>
        protected override bool IsValidFeatureClass(Autodesk.Map.IM.Data.FeatureClass featureClass)
        {
            if(featureClass == null) {
                Log.Debug("argument is null");
                return false;
            }

            // The IsDebugEnabled guard avoids building the message when debug logging is off.
            if(Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            return System.String.Equals(SoObjectNumber.FEATURE_CLASS_NAME, featureClass.Name, System.StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// A null feature gives false; otherwise the owning class name of the feature is compared
        /// as in IsValidFeatureClass.
        /// </summary>
        public static bool IsValidFeature(Autodesk.Map.IM.Data.Feature feature)
        {
            if(feature == null) {
                Log.Debug("argument is null");
                return false;
            }

            if(Log.IsDebugEnabled)
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            return System.String.Equals(SoObjectNumber.FEATURE_CLASS_NAME, feature.FeatureClass.Name, System.StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// A null connection throws ArgumentNullException, and a connection without this feature
        /// class throws FeatureClassNotFoundException, before CreateFeature is reached.
        /// </summary>
        public static SoObjectNumber CreateNew(Autodesk.Map.IM.Data.TBConnection connection)
        {
            if(connection == null)
                throw new System.ArgumentNullException("connection");

            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if(featureClass == null)
                throw new Autodesk.Map.IM.Data.FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            // The new feature comes back with no attribute set here, so the caller fills in the
            // single-object link and the sequence number.
            var feature = featureClass.CreateFeature();
            return new SoObjectNumber(feature);
        }
        /// <summary>
        /// Gets the Feature Object from <see cref="SoObjectNumber" /><br/>
        /// Returns null if there is no such.
        /// </summary>
        public static SoObjectNumber Get(Autodesk.Map.IM.Data.TBConnection connection, long fid)
        {
            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = featureClass.GetFeature(fid);
            // Wrapping happens only when GetFeature found a row, so an unknown FID never produces
            // an empty wrapper.
            if(feature == null)
                return null;

            return new SoObjectNumber(feature);
        }

        /// <summary>
        /// Gets the Feature objects from <see cref="SoObjectNumber" /> via fids.
        /// </summary>
        public static Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<SoObjectNumber> Get(Autodesk.Map.IM.Data.TBConnection connection, long[] fids)
        {
            // Loading several FIDs is handed to the generic FeatureItem.Get, which builds the
            // typed collection for this class name.
            return Autodesk.Map.IM.Modules.Common.API.FeatureItem.Get<SoObjectNumber, Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<SoObjectNumber>>(connection, SoObjectNumber.FEATURE_CLASS_NAME, fids);
        }
        #endregion
    }
}
