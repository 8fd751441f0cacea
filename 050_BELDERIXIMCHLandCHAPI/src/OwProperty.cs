using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// API Wrapper for feature class 'LM_OW_PROPERTY'
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class OwProperty : FeatureItem
    {
        /// <summary>
        /// Feature class name 'LM_OW_PROPERTY'
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_OW_PROPERTY";

        /// <summary>
        /// Attribute name 'AREA_TOTAL'
        /// </summary>
        public const string ATTRIBUTE_AREA_TOTAL = "AREA_TOTAL";

        /// <summary>
        /// Attribute name 'EGRIS_EGRID'
        /// </summary>
        public const string ATTRIBUTE_EGRIS_EGRID = "EGRIS_EGRID";

        /// <summary>
        /// Attribute name 'FID_AD_MUTPERIMETER'
        /// </summary>
        public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";

        /// <summary>
        /// Attribute name 'FID_IDENTND'
        /// </summary>
        public const string ATTRIBUTE_FID_IDENTND = "FID_IDENTND";

        /// <summary>
        /// Attribute name 'ID_COMPLETENESS'
        /// </summary>
        public const string ATTRIBUTE_ID_COMPLETENESS = "ID_COMPLETENESS";

        /// <summary>
        /// Attribute name 'ID_PROPERTY_TYPE'
        /// </summary>
        public const string ATTRIBUTE_ID_PROPERTY_TYPE = "ID_PROPERTY_TYPE";

        /// <summary>
        /// Attribute name 'ID_QUALITY'
        /// </summary>
        public const string ATTRIBUTE_ID_QUALITY = "ID_QUALITY";

        /// <summary>
        /// Attribute name 'ID_VALIDITY'
        /// </summary>
        public const string ATTRIBUTE_ID_VALIDITY = "ID_VALIDITY";

        /// <summary>
        /// Attribute name 'LEGALLY_VALID'
        /// </summary>
        public const string ATTRIBUTE_LEGALLY_VALID = "LEGALLY_VALID";

        /// <summary>
        /// Attribute name 'ORIGIN'
        /// </summary>
        public const string ATTRIBUTE_ORIGIN = "ORIGIN";

        /// <summary>
        /// Attribute name 'PROPERTY_INDEX'
        /// </summary>
        public const string ATTRIBUTE_PROPERTY_INDEX = "PROPERTY_INDEX";

        /// <summary>
        /// Attribute name 'PROPERTY_NUMBER'
        /// </summary>
        public const string ATTRIBUTE_PROPERTY_NUMBER = "PROPERTY_NUMBER";

        /// <summary>
        /// Attribute name 'UFID'
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";

        /// <summary>
        /// Static logger shared by all instances; used by both the instance and the static
        /// validation methods, so it has to stay static.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(OwProperty));

        /// <summary>
        /// Create wrapper class around existing feature
        /// </summary>
        public OwProperty(Feature feature) : base(feature)
		{}

		/// <summary>
		/// Flaeche AREA_TOTAL
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_AREA_TOTAL)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_AREA_TOTAL)]
        public double? AreaTotal
        {
             get
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_AREA_TOTAL];
                // A database NULL is returned as null rather than read through ValueDouble, so
                // callers can tell an unset area from an area of zero.
                return attribute.IsDBNull ? default(double?) : attribute.ValueDouble;
             }
             set
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_AREA_TOTAL];
                // Assigning null writes a database NULL; a value reaches the database only when
                // the feature is saved by the caller.
                attribute.Value = value;
             }
        }

		/// <summary>
		///  EGRIS_EGRID
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_EGRIS_EGRID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_EGRIS_EGRID)]
        public string EgrisEgrid
        {
             get
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_EGRIS_EGRID];
                // A database NULL comes back as null, not as an empty string, so callers must
                // check for null before using the identifier.
                return attribute.IsDBNull ? null : attribute.ValueString;
             }
             set
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_EGRIS_EGRID];
                attribute.Value = value;
             }
        }

		/// <summary>
		///  FID_AD_MUTPERIMETER
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_FID_AD_MUTPERIMETER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_AD_MUTPERIMETER)]
        public long? AdMutperimeterFID
        {
             get
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                // Nullable so that a parcel without a linked mutation perimeter reads as null
                // instead of zero.
                return attribute.IsDBNull ? default(long?) : attribute.ValueLong;
             }
             set
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                attribute.Value = value;
             }
        }

		/// <summary>
		/// Identifikator der Grundstueck-Nummer FID_IDENTND
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_FID_IDENTND)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_IDENTND)]
        public long? IdentndFID
        {
             get
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
                // Null means no number domain is linked; GetNdNumberDomain relies on this and
                // returns null in that case.
                return attribute.IsDBNull ? default(long?) : attribute.ValueLong;
             }
             set
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
                attribute.Value = value;
             }
        }

		/// <summary>
		/// Identifikator der Vollstaendigkeit ID_COMPLETENESS
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_COMPLETENESS)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_COMPLETENESS)]
        public long? CompletenessID
        {
             get
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_COMPLETENESS];
                return attribute.IsDBNull ? default(long?) : attribute.ValueLong;
             }
             set
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_COMPLETENESS];
                attribute.Value = value;
             }
        }

		/// <summary>
		/// Stammartennummer ID_PROPERTY_TYPE
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_PROPERTY_TYPE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_PROPERTY_TYPE)]
        public long? PropertyTypeID
        {
             get
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_PROPERTY_TYPE];
                return attribute.IsDBNull ? default(long?) : attribute.ValueLong;
             }
             set
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_PROPERTY_TYPE];
                attribute.Value = value;
             }
        }

		/// <summary>
		/// Identifikator wie gut die Abgrenzung vermittelt wurde ID_QUALITY
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_QUALITY)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_QUALITY)]
        public long? QualityID
        {
             get
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_QUALITY];
                return attribute.IsDBNull ? default(long?) : attribute.ValueLong;
             }
             set
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_QUALITY];
                attribute.Value = value;
             }
        }

		/// <summary>
		/// Identifikator wie gut das Grundbuch auf die Abgrenzung zutrifft ID_VALIDITY
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_VALIDITY)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_VALIDITY)]
        public long? ValidityID
        {
             get
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_VALIDITY];
                return attribute.IsDBNull ? default(long?) : attribute.ValueLong;
             }
             set
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_VALIDITY];
                attribute.Value = value;
             }
        }

		/// <summary>
		///  LEGALLY_VALID
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_LEGALLY_VALID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_LEGALLY_VALID)]
        public double? LegallyValid
        {
             get
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_LEGALLY_VALID];
                // Stored and returned as a double rather than a bool, so callers compare the
                // number and do not test it as a flag.
                return attribute.IsDBNull ? default(double?) : attribute.ValueDouble;
             }
             set
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_LEGALLY_VALID];
                attribute.Value = value;
             }
        }

		/// <summary>
		///  ORIGIN
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_ORIGIN)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ORIGIN)]
        public string Origin
        {
             get
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_ORIGIN];
                return attribute.IsDBNull ? null : attribute.ValueString;
             }
             set
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_ORIGIN];
                attribute.Value = value;
             }
        }

		/// <summary>
		///  PROPERTY_INDEX
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_PROPERTY_INDEX)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_PROPERTY_INDEX)]
        public string PropertyIndex
        {
             get
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_PROPERTY_INDEX];
                return attribute.IsDBNull ? null : attribute.ValueString;
             }
             set
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_PROPERTY_INDEX];
                attribute.Value = value;
             }
        }

		/// <summary>
		/// Grundstück-Nummer PROPERTY_NUMBER
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_PROPERTY_NUMBER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_PROPERTY_NUMBER)]
        public string PropertyNumber
        {
             get
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_PROPERTY_NUMBER];
                return attribute.IsDBNull ? null : attribute.ValueString;
             }
             set
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_PROPERTY_NUMBER];
                attribute.Value = value;
             }
        }

		/// <summary>
		///  UFID
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public long? UFID
        {
             get
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
                // Read through ValueLong like the other ids; a NULL UFID is returned as null and
                // not as zero.
                return attribute.IsDBNull ? default(long?) : attribute.ValueLong;
             }
             set
             {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
                attribute.Value = value;
             }
        }

		/// <summary>
		/// Get related LM_BU_BUILDING features for LM_OW_PROPERTY
		/// </summary>
        [ChildRelation("LM_BU_BUILDING", "FID", "FID", RelationType.Composite)]
        public FeatureItemCollection<BuBuilding> GetBuBuildings()
        {
            // Children are found by their FID_OW_PROPERTY column matching this parcel's FID, not
            // through the attribute named in the relation tag. A parcel with no buildings gets an
            // empty collection.
            FeatureItemCollection<BuBuilding> items = Get<BuBuilding, FeatureItemCollection<BuBuilding>>(Connection,
                "LM_BU_BUILDING", "FID_OW_PROPERTY", FID);
            return items;
        }

		/// <summary>
		/// Get number of related LM_BU_BUILDING features for LM_OW_PROPERTY
		/// </summary>
		public  long GetBuBuildingsCount()
        {
            // Counts in the database with a filter built from the column name and this FID,
            // without loading the buildings. FID is a number, so it goes in unquoted; for FID 42
            // the filter reads "FID_OW_PROPERTY" = 42.
            return Connection.FeatureClasses["LM_BU_BUILDING"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_OW_PROPERTY", FID));
        }

		/// <summary>
		/// Get related LM_OW_DPR features for LM_OW_PROPERTY
		/// </summary>
        [ChildRelation("LM_OW_DPR", "FID", "FID", RelationType.Composite)]
        public FeatureItemCollection<OwDpr> GetOwDprs()
        {
            // Same lookup pattern as for buildings: rows of LM_OW_DPR whose FID_OW_PROPERTY equals
            // this FID.
            FeatureItemCollection<OwDpr> items = Get<OwDpr, FeatureItemCollection<OwDpr>>(Connection,
                "LM_OW_DPR", "FID_OW_PROPERTY", FID);
            return items;
        }

		/// <summary>
		/// Get number of related LM_OW_DPR features for LM_OW_PROPERTY
		/// </summary>
		public  long GetOwDprsCount()
        {
            // Filter format as in GetBuBuildingsCount; the count runs in the database and no
            // features are built.
            return Connection.FeatureClasses["LM_OW_DPR"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_OW_PROPERTY", FID));
        }

		/// <summary>
		/// Get related LM_OW_MINE features for LM_OW_PROPERTY
		/// </summary>
        [ChildRelation("LM_OW_MINE", "FID", "FID", RelationType.Composite)]
        public FeatureItemCollection<OwMine> GetOwMines()
        {
            // Mines are linked through the FID_OW_PROPERTY column, as the other child classes are.
            FeatureItemCollection<OwMine> items = Get<OwMine, FeatureItemCollection<OwMine>>(Connection,
                "LM_OW_MINE", "FID_OW_PROPERTY", FID);
            return items;
        }

		/// <summary>
		/// Get number of related LM_OW_MINE features for LM_OW_PROPERTY
		/// </summary>
		public  long GetOwMinesCount()
        {
            // Counts mines with the same numeric filter on FID_OW_PROPERTY.
            return Connection.FeatureClasses["LM_OW_MINE"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_OW_PROPERTY", FID));
        }

		/// <summary>
		/// Get related LM_ND_NUMBER_DOMAIN feature for LM_OW_PROPERTY
		/// </summary>
        [ParentRelation("LM_ND_NUMBER_DOMAIN", "FID", "FID_IDENTND")]
        public NdNumberDomain GetNdNumberDomain()
        {
            // Without a number domain id there is nothing to look up, so no query is made and null
            // is returned.
            if (!IdentndFID.HasValue)
                return null;

            // Loads the parent by its FID, taken from this parcel's FID_IDENTND value.
            return Get<NdNumberDomain>(Connection, "LM_ND_NUMBER_DOMAIN", IdentndFID.Value);
        }

		/// <summary>
		/// Get related LM_OW_PROPERTY_ADDRESS features for LM_OW_PROPERTY
		/// </summary>
        [ChildRelation("LM_OW_PROPERTY_ADDRESS", "FID", "FID", RelationType.Composite)]
        public FeatureItemCollection<OwPropertyAddress> GetOwPropertyAddresss()
        {
            // Addresses are linked through FID_OW_PROPERTY. The doubled "s" in the method name is
            // part of the public name, so renaming it breaks callers.
            FeatureItemCollection<OwPropertyAddress> items = Get<OwPropertyAddress, FeatureItemCollection<OwPropertyAddress>>(Connection,
                "LM_OW_PROPERTY_ADDRESS", "FID_OW_PROPERTY", FID);
            return items;
        }

		/// <summary>
		/// Get number of related LM_OW_PROPERTY_ADDRESS features for LM_OW_PROPERTY
		/// </summary>
		public  long GetOwPropertyAddresssCount()
        {
            // Counts addresses with the same filter format on FID_OW_PROPERTY.
            return Connection.FeatureClasses["LM_OW_PROPERTY_ADDRESS"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_OW_PROPERTY", FID));
        }

		/// <summary>
		/// Get related LM_OW_PROPERTY_DPR features for LM_OW_PROPERTY
		/// </summary>
        [ChildRelation("LM_OW_PROPERTY_DPR", "FID", "FID", RelationType.Composite)]
        public FeatureItemCollection<OwPropertyDpr> GetOwPropertyDprs()
        {
            // Property DPR rows are linked through FID_OW_PROPERTY, as the other children are.
            FeatureItemCollection<OwPropertyDpr> items = Get<OwPropertyDpr, FeatureItemCollection<OwPropertyDpr>>(Connection,
                "LM_OW_PROPERTY_DPR", "FID_OW_PROPERTY", FID);
            return items;
        }

		/// <summary>
		/// Get number of related LM_OW_PROPERTY_DPR features for LM_OW_PROPERTY
		/// </summary>
		public  long GetOwPropertyDprsCount()
        {
            // Counts property DPR rows with the same numeric filter.
            return Connection.FeatureClasses["LM_OW_PROPERTY_DPR"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_OW_PROPERTY", FID));
        }

		/// <summary>
		/// Get related LM_OW_REAL_ESTATE features for LM_OW_PROPERTY
		/// </summary>
        [ChildRelation("LM_OW_REAL_ESTATE", "FID", "FID", RelationType.Composite)]
        public FeatureItemCollection<OwRealEstate> GetOwRealEstates()
        {
            // Real estate rows are linked through FID_OW_PROPERTY.
            FeatureItemCollection<OwRealEstate> items = Get<OwRealEstate, FeatureItemCollection<OwRealEstate>>(Connection,
                "LM_OW_REAL_ESTATE", "FID_OW_PROPERTY", FID);
            return items;
        }

		/// <summary>
		/// Get number of related LM_OW_REAL_ESTATE features for LM_OW_PROPERTY
		/// </summary>
		public  long GetOwRealEstatesCount()
        {
            // Counts real estate rows with the same numeric filter.
            return Connection.FeatureClasses["LM_OW_REAL_ESTATE"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_OW_PROPERTY", FID));
        }

		/// <summary>
		/// Get related LM_OW_PROPERTY_TBL features for LM_OW_PROPERTY
		/// </summary>
        [ChildRelation("LM_OW_PROPERTY_TBL", "FID_PARENT", "FID", RelationType.Composite)]
        public FeatureItemCollection<OwPropertyLabel> GetOwPropertyLabels()
        {
            // Labels are the one child type linked through FID_PARENT instead of FID_OW_PROPERTY,
            // so this lookup cannot share the column used by the other children.
            FeatureItemCollection<OwPropertyLabel> items = Get<OwPropertyLabel, FeatureItemCollection<OwPropertyLabel>>(Connection,
                "LM_OW_PROPERTY_TBL", "FID_PARENT", FID);
            return items;
        }

		/// <summary>
		/// Checks that feature-class is valid for this FeatureItem
		/// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A missing class is logged and reported as not valid; no exception is thrown.
			if (featureClass == null)
			{
                Log.Debug("argument is null");
				return false;
			}

			// The check only skips building the log text when debug logging is off; the result
			// does not depend on it.
			if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

			// Class names are compared without regard to case, so "lm_ow_property" is accepted as
			// well.
			return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Test, if the features has the correct feature class for this feature item.<br/>
		/// Parameter <b>feature</b> is not supposed to be Null.
		/// </summary>
		/// <param name="feature">a database feature</param>
		/// <returns>true if valid.</returns>
		public static bool IsValidFeature(Feature feature)
		{
			// A null feature is logged and gives false rather than an exception.
			if (feature == null)
			{
                Log.Debug("argument is null");
				return false;
			}

            // Formatting the feature class for the log is done only when debug output is enabled.
            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            // Compares case-insensitively, like IsValidFeatureClass, so both checks accept the
            // same class names.
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name,
                        StringComparison.InvariantCultureIgnoreCase);
        }

		/// <summary>
		/// Creates a new feature within database as transient feature.<br/>
		/// Use this method to create new features.
		/// </summary>
		/// <returns>new wrapper</returns>
        public static OwProperty CreateNew(TBConnection connection)
        {
			// Fails at once on a null connection, before the feature class lookup is tried.
			if (connection == null)
				throw new ArgumentNullException("connection");

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			// A missing feature class is reported by a typed exception rather than surfacing later
			// as a null reference.
			if(fc == null)
				throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

			// The new feature is transient: it exists only in memory until the caller stores it.
			Feature feature = fc.CreateFeature();
            return new OwProperty(feature);
		}

		/// <summary>
		/// Get a feature from the feature class by feature id
		/// </summary>
		/// <param name="fid">feature id of the feature</param>
		/// <returns>null if the expected feature can not be found.</returns>
        public static OwProperty Get(TBConnection connection, long fid)
		{
            // Unlike CreateNew, this does not check for a null connection or a missing feature
            // class.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];

			Feature feature = fc.GetFeature(fid);
			// An unknown fid gives null instead of an exception, so callers must check the result.
			if (feature == null)
				return null;

            return new OwProperty(feature);
		}

		/// <summary>
		/// Get features from the feature class by an array of ids
		/// </summary>
		/// <param name="fids">feature ids of the feature</param>
        public static FeatureItemCollection<OwProperty> Get(TBConnection connection,long[] fids)
		{
			// The array is passed as IEnumerable<long> so that the call picks the base overload
			// that loads many features by id.
			return Get<OwProperty, FeatureItemCollection<OwProperty>>(connection, FEATURE_CLASS_NAME,
				(System.Collections.Generic.IEnumerable<long>)fids);
		}

	}
}
