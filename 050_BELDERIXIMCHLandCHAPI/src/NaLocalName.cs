/*
 * Wraps one feature of LM_NA_LOCAL_NAME as a typed object whose properties read and write its
 * attributes in place on the wrapped Feature, mapping database NULL to C# null. Two of those
 * attributes, FID_AD_MUTPERIMETER and FID_IDENTND, hold the FIDs of parent features, which
 * GetAdMutperimeter and GetNdNumberDomain resolve. GetNaLocalNameLabels goes the other way and
 * collects the label features whose FID_PARENT is this feature's FID. Creation, lookup by FID and
 * name validation follow the same pattern as the label and line classes, through a TBConnection.
 */
using System;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using System.Diagnostics;
using Autodesk.Map.IM.Modules.Common;
using System.Data;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// FeatureItem Class of FeatureClass LM_NA_LOCAL_NAME
    /// </summary>
    [FeatureItem("LM_NA_LOCAL_NAME")]
    public class NaLocalName : FeatureItem
    {
        #region Class Definition

        /// <summary>
        /// Static so that both the instance override and the static IsValidFeature can log.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(NaLocalName));
        /// <summary>
        /// Used by the validation attributes, both name checks and the factory lookups; the
        /// FeatureItem attribute on the class repeats it as a literal, so the two must stay equal.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_NA_LOCAL_NAME";
	
        public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";
        public const string ATTRIBUTE_FID_IDENTND = "FID_IDENTND";
        public const string ATTRIBUTE_GRUDA_NUMBER = "GRUDA_NUMBER";
        public const string ATTRIBUTE_ID_NAME_ORIGIN = "ID_NAME_ORIGIN";
        public const string ATTRIBUTE_LN_NAME = "LN_NAME";
        public const string ATTRIBUTE_LN_NUMBER = "LN_NUMBER";
        public const string ATTRIBUTE_UFID = "UFID";

        #endregion

        #region Default Constructors

        public NaLocalName(Feature feature)
            : base(feature)
        {
		}

        #endregion

        #region Attribute Properties

        /// <summary>
        /// Holds the FID of the parent LM_AD_MUTPERIMETER feature that GetAdMutperimeter resolves;
        /// a null here means no parent is linked.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_AD_MUTPERIMETER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_AD_MUTPERIMETER)]
        public long? AdMutperimeterFID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = this.Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = this.Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                attribute.Value = value;
            }
        }
        /// <summary>
        /// Holds the FID of the parent LM_ND_NUMBER_DOMAIN feature that GetNdNumberDomain resolves;
        /// a database NULL reads as null.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_IDENTND)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_IDENTND)]
        public long? IdentndFID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = this.Feature.Attributes[ATTRIBUTE_FID_IDENTND];
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = this.Feature.Attributes[ATTRIBUTE_FID_IDENTND];
                attribute.Value = value;
            }
        }
        /// <summary>
        /// The only floating-point attribute in this class: it is read through ValueDouble rather
        /// than ValueLong, with NULL still mapped to null.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_GRUDA_NUMBER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_GRUDA_NUMBER)]
        public double? GrudaNumber
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = this.Feature.Attributes[ATTRIBUTE_GRUDA_NUMBER];
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueDouble;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = this.Feature.Attributes[ATTRIBUTE_GRUDA_NUMBER];
                attribute.Value = value;
            }
        }
        [FeatureAttribute(ATTRIBUTE_ID_NAME_ORIGIN)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_NAME_ORIGIN)]
        public long? NameOriginID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = this.Feature.Attributes[ATTRIBUTE_ID_NAME_ORIGIN];
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = this.Feature.Attributes[ATTRIBUTE_ID_NAME_ORIGIN];
                attribute.Value = value;
            }
        }
        /// <summary>
        /// String attributes also map NULL to null, so callers can tell an empty column apart from
        /// an empty string.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_LN_NAME)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_LN_NAME)]
        public string LnName
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = this.Feature.Attributes[ATTRIBUTE_LN_NAME];
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueString;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = this.Feature.Attributes[ATTRIBUTE_LN_NAME];
                attribute.Value = value;
            }
        }
        [FeatureAttribute(ATTRIBUTE_LN_NUMBER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_LN_NUMBER)]
        public string LnNumber
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = this.Feature.Attributes[ATTRIBUTE_LN_NUMBER];
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueString;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = this.Feature.Attributes[ATTRIBUTE_LN_NUMBER];
                attribute.Value = value;
            }
        }
        /// <summary>
        /// The UFID getter follows the same NULL-to-null rule as the other long attributes.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public long? UFID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attribute = this.Feature.Attributes[ATTRIBUTE_UFID];
                if (attribute.IsDBNull)
                    return null;
                return attribute.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attribute = this.Feature.Attributes[ATTRIBUTE_UFID];
                attribute.Value = value;
            }
        }

        #endregion

        #region Relation Members
        /// <summary>
		/// Represents the relation to LM_AD_MUTPERIMETER
		/// </summary>
		[ParentRelation("LM_AD_MUTPERIMETER", "FID", NaLocalName.ATTRIBUTE_FID_AD_MUTPERIMETER)]
		public AdMutperimeter GetAdMutperimeter()
		{
			// A null link returns null without any query. Otherwise the stored FID is resolved in
			// LM_AD_MUTPERIMETER by the inherited generic Get. AdMutperimeterFID is read from the
			// feature twice, once for the test and once for Value.
			if (AdMutperimeterFID == null)
				return null;
			return FeatureItem.Get<AdMutperimeter>(Connection, "LM_AD_MUTPERIMETER", AdMutperimeterFID.Value);
		}

        /// <summary>
		/// Represents the relation to LM_ND_NUMBER_DOMAIN
		/// </summary>
		[ParentRelation("LM_ND_NUMBER_DOMAIN", "FID", NaLocalName.ATTRIBUTE_FID_IDENTND)]
		public NdNumberDomain GetNdNumberDomain()
		{
			// Same pattern for FID_IDENTND: with FID_IDENTND = 42 the LM_ND_NUMBER_DOMAIN feature
			// with FID 42 is fetched, and with NULL nothing is fetched and null is returned.
			if (IdentndFID == null)
				return null;
			return FeatureItem.Get<NdNumberDomain>(Connection, "LM_ND_NUMBER_DOMAIN", IdentndFID.Value);
		}

        /// <summary>
		/// Represents the relation to LM_NA_LOCAL_NAME_TBL
		/// </summary>
		[ChildRelation(NaLocalNameLabel.FEATURE_CLASS_NAME, "FID_PARENT", "FID", RelationType.Label)]
		public FeatureItemCollection<NaLocalNameLabel> GetNaLocalNameLabels()
		{
			// Child lookup: selects the NaLocalNameLabel features whose FID_PARENT equals this
			// feature's FID. The link is therefore stored on the label rows, not in any attribute
			// of this feature.
			var items = FeatureItem.Get<NaLocalNameLabel, FeatureItemCollection<NaLocalNameLabel>>(Connection, NaLocalNameLabel.FEATURE_CLASS_NAME, "FID_PARENT", base.FID);
			return items;
		}
        #endregion

        #region IsValidFeatureClass

        /// <summary>
        /// Name-only check, case-insensitive under the invariant culture, so "lm_na_local_name"
        /// passes; a null class is logged and rejected.
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // The guard avoids reading featureClass.Name for a message that is discarded when
            // debug logging is off.
            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion

        #region IsValidFeature

        /// <summary>
        /// Static check usable on a raw Feature before wrapping. It logs the FID and the
        /// FeatureClass object, then compares the class Name the same way as the override.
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

            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion

        #region Factory Methods
        /// <summary>
        /// Create a new instance
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        public static NaLocalName CreateNew(TBConnection connection)
        {
            // Order matters: a null connection throws ArgumentNullException, an absent class
            // throws FeatureClassNotFoundException, and only after both pass is a feature created.
            if (connection == null)
                throw new ArgumentNullException("connection");

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];

            if (fc == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            Feature feature = fc.CreateFeature();

            return new NaLocalName(feature);
        }

        /// <summary>
        /// Gets a feature using the fid. 
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="fid"></param> 
        /// <returns></returns>
        public static NaLocalName Get(TBConnection connection, long fid)
        {
            // The only null case handled is GetFeature returning null for an unknown fid, which
            // comes back as null rather than as a wrapper.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);
            if (feature == null)
                return null;
            return new NaLocalName(feature);
        }

        /// <summary>
        /// Get Features by using the feature identifier.
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="fids">Collection of FIDS.</param>
        public static FeatureItemCollection<NaLocalName> Get(TBConnection connection, long[] fids)
        {
            // Batch lookup is delegated to the inherited generic Get with this class name; the
            // handling of empty or unknown fids is up to it.
            return Get<NaLocalName, FeatureItemCollection<NaLocalName>>(connection, FEATURE_CLASS_NAME, fids);
        }
        #endregion
    }
}
