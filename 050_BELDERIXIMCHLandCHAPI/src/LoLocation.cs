/*
 * Wraps one feature of LM_LO_LOCATION as a typed item, with its twelve columns as nullable
 * properties that read and write the wrapped Feature's attributes directly. Two columns,
 * FID_AD_MUTPERIMETER and FID_IDENTND, hold parent FIDs, which GetAdMutperimeter and
 * GetNdNumberDomain follow when set. Eight child tables point back to a location through their
 * FID_LO_LOCATION column. For each one, a method loads the related items and a companion counts
 * them with a filter on that column. Items come from CreateNew or the Get overloads, and the
 * validation methods accept only features whose class name matches LM_LO_LOCATION.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;
using System;

namespace BELDERIX.IM.CH.LandCH.API
{
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class LoLocation : FeatureItem
    {
        /// <summary>
        /// Class-wide logger, used only by the two validation methods to report a null argument
        /// and, at debug level, the name being checked.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(LoLocation));

        /// <summary>
        /// Matched case-insensitively by the validation methods and used by the attribute, the
        /// validation rules and the factories, so changing it retargets them all.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_LO_LOCATION";
        /// <summary>
        /// Each column constant feeds its property's FeatureAttribute, its AttributeValidationRule
        /// and its Attributes lookup, so one change moves all three together.
        /// </summary>
        public const string ATTRIBUTE_CHANGING = "CHANGING";
        public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";
        public const string ATTRIBUTE_FID_IDENTND = "FID_IDENTND";
        public const string ATTRIBUTE_GRUDA_NUMBER = "GRUDA_NUMBER";
        public const string ATTRIBUTE_ID_NAME_TYPE = "ID_NAME_TYPE";
        public const string ATTRIBUTE_ID_NUMBERING_PRINCIPLE = "ID_NUMBERING_PRINCIPLE";
        public const string ATTRIBUTE_ID_STATE = "ID_STATE";
        public const string ATTRIBUTE_ID_TYPE = "ID_TYPE";
        public const string ATTRIBUTE_IS_TEMPORARY_ATTRIBUTE = "IS_TEMPORARY_ATTRIBUTE";
        public const string ATTRIBUTE_LOCATION_NUMBER = "LOCATION_NUMBER";
        public const string ATTRIBUTE_OFFICIAL_DESIGNATION = "OFFICIAL_DESIGNATION";
        public const string ATTRIBUTE_UFID = "UFID";

        /// <summary>
        /// The base class keeps the Feature; every property and relation method below works against
        /// it and its Connection.
        /// </summary>
        public LoLocation(Feature feature) : base(feature)
        {
           
        }

        #region Properties

        [FeatureAttribute(ATTRIBUTE_CHANGING)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_CHANGING)]
        public double? Changing
        {
            // A database NULL comes back as null so callers can tell an unset value from a stored
            // one; otherwise the column is read as a double.
            get 
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_CHANGING];
                if (a.IsDBNull)
                {
                    return null;
                }
                return a.ValueDouble;
            }
			// Writes the nullable value straight into the attribute; no conversion or range check
			// happens here.
			set
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_CHANGING];
                a.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_FID_AD_MUTPERIMETER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_AD_MUTPERIMETER)]
        public long? AdMutperimeterFID
        {
            // Holds the FID of the parent LM_AD_MUTPERIMETER row; GetAdMutperimeter reads this
            // property and skips the lookup when it is null.
            get 
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                if (a.IsDBNull)
                {
                    return null;
                }
                return a.ValueLong;
            }
			set
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                a.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_FID_IDENTND)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_IDENTND)]
        public long? IdentndFID
        {
            // Holds the FID of the parent LM_ND_NUMBER_DOMAIN row that GetNdNumberDomain follows;
            // null means no parent is set.
            get 
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
                if (a.IsDBNull)
                {
                    return null;
                }
                return a.ValueLong;
            }
			set
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
                a.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_GRUDA_NUMBER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_GRUDA_NUMBER)]
        public double? GrudaNumber
        {
            // Read as a double, not a long, with the same NULL-to-null mapping.
            get 
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_GRUDA_NUMBER];
                if (a.IsDBNull)
                {
                    return null;
                }
                return a.ValueDouble;
            }
			set
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_GRUDA_NUMBER];
                a.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_ID_NAME_TYPE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_NAME_TYPE)]
        public long? NameTypeID
        {
            // Same NULL-to-null mapping; the value is read as a long.
            get 
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_ID_NAME_TYPE];
                if (a.IsDBNull)
                {
                    return null;
                }
                return a.ValueLong;
            }
			set
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_ID_NAME_TYPE];
                a.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_ID_NUMBERING_PRINCIPLE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_NUMBERING_PRINCIPLE)]
        public long? NumberingPrincipleID
        {
            get 
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_ID_NUMBERING_PRINCIPLE];
                if (a.IsDBNull)
                {
                    return null;
                }
                return a.ValueLong;
            }
			set
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_ID_NUMBERING_PRINCIPLE];
                a.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_ID_STATE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_STATE)]
        public long? StateID
        {
            get 
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_ID_STATE];
                if (a.IsDBNull)
                {
                    return null;
                }
                return a.ValueLong;
            }
			set
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_ID_STATE];
                a.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_ID_TYPE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_TYPE)]
        public long? TypeID
        {
            get 
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_ID_TYPE];
                if (a.IsDBNull)
                {
                    return null;
                }
                return a.ValueLong;
            }
			set
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_ID_TYPE];
                a.Value = value;
            }
        }

        /// <summary>
        /// Read as a double like Changing and GrudaNumber, not as a bool; a database NULL gives
        /// null.
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_IS_TEMPORARY_ATTRIBUTE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_IS_TEMPORARY_ATTRIBUTE)]
        public double? IsTemporaryAttribute
        {
            get 
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_IS_TEMPORARY_ATTRIBUTE];
                if (a.IsDBNull)
                {
                    return null;
                }
                return a.ValueDouble;
            }
			set
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_IS_TEMPORARY_ATTRIBUTE];
                a.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_LOCATION_NUMBER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_LOCATION_NUMBER)]
        public string LocationNumber
        {
            // The only string column; a database NULL gives null rather than any stored text.
            get 
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_LOCATION_NUMBER];
                if (a.IsDBNull)
                {
                    return null;
                }
                return a.ValueString;
            }
			set
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_LOCATION_NUMBER];
                a.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_OFFICIAL_DESIGNATION)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_OFFICIAL_DESIGNATION)]
        public double? OfficialDesignation
        {
            // Read as a double, with the same NULL-to-null mapping as the other numeric columns.
            get 
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_OFFICIAL_DESIGNATION];
                if (a.IsDBNull)
                {
                    return null;
                }
                return a.ValueDouble;
            }
			set
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_OFFICIAL_DESIGNATION];
                a.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public long? UFID
        {
            // Read as a long; the property shares its name with the UFID column constant.
            get 
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
                if (a.IsDBNull)
                {
                    return null;
                }
                return a.ValueLong;
            }
			set
            {
                Autodesk.Map.IM.Data.Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
                a.Value = value;
            }
        }

        #endregion

        #region Relation methods

        /// <summary>
        /// The ChildRelation attribute records the link as metadata; the query itself selects
        /// LM_BU_HOUSE_ENTRANCE rows whose FID_LO_LOCATION equals this item's FID.
        /// </summary>
        [ChildRelation(
            "LM_BU_HOUSE_ENTRANCE",
            "FID",
            "FID",
            RelationType.ONE_TO_MANY)]
        public FeatureItemCollection<BuHouseEntrance> GetBuHouseEntrances()
        {
            // All matching rows are loaded into one collection through the shared generic loader;
            // the method adds no paging or sorting of its own.
            FeatureItemCollection<BuHouseEntrance> fic =
                               FeatureItem.Get<BuHouseEntrance, FeatureItemCollection<BuHouseEntrance>>(
                                                      Connection, "LM_BU_HOUSE_ENTRANCE", 
                                                      "FID_LO_LOCATION", this.FID);
            return fic;
        }

        /// <summary>
        /// Counts rows without loading them by passing a filter string to GetFeatureCount. For FID
        /// 42 the filter reads "FID_LO_LOCATION" = 42, with the column name in double quotes. This
        /// count and GetBuHouseEntrances key on the same column and value.
        /// </summary>
        public long GetBuHouseEntrancesCount()
        {
            return Connection.FeatureClasses["LM_BU_HOUSE_ENTRANCE"]
                             .GetFeatureCount(String.Format("\"{0}\" = {1}", "FID_LO_LOCATION", FID));
        }
        /// <summary>
        /// Parent lookup: a NULL FID_AD_MUTPERIMETER returns null without querying; otherwise the
        /// parent is loaded by that FID from LM_AD_MUTPERIMETER.
        /// </summary>
        [ParentRelation(
            "LM_AD_MUTPERIMETER", 
            "FID", 
            ATTRIBUTE_FID_AD_MUTPERIMETER)]
        public AdMutperimeter GetAdMutperimeter()
        {
            if ( !AdMutperimeterFID.HasValue )
            {
                return null;
            }
            return FeatureItem.Get<AdMutperimeter>(Connection, "LM_AD_MUTPERIMETER", AdMutperimeterFID.Value);
        }
        /// <summary>
        /// Same parent pattern as GetAdMutperimeter, following FID_IDENTND into
        /// LM_ND_NUMBER_DOMAIN.
        /// </summary>
        [ParentRelation(
            "LM_ND_NUMBER_DOMAIN", 
            "FID", 
            ATTRIBUTE_FID_IDENTND)]
        public NdNumberDomain GetNdNumberDomain()
        {
            if ( !IdentndFID.HasValue )
            {
                return null;
            }
            return FeatureItem.Get<NdNumberDomain>(Connection, "LM_ND_NUMBER_DOMAIN", IdentndFID.Value);
        }

        /// <summary>
        /// Same child pattern as the house entrances, for LM_LO_LOCATION_NAME rows keyed on
        /// FID_LO_LOCATION.
        /// </summary>
        [ChildRelation(
            "LM_LO_LOCATION_NAME",
            "FID",
            "FID",
            RelationType.ONE_TO_MANY)]
        public FeatureItemCollection<LoLocationName> GetLoLocationNames()
        {
            FeatureItemCollection<LoLocationName> fic =
                               FeatureItem.Get<LoLocationName, FeatureItemCollection<LoLocationName>>(
                                                      Connection, "LM_LO_LOCATION_NAME", 
                                                      "FID_LO_LOCATION", this.FID);
            return fic;
        }

        /// <summary>
        /// Counts the same LM_LO_LOCATION_NAME rows that GetLoLocationNames loads, using the
        /// quoted-column filter on this FID.
        /// </summary>
        public long GetLoLocationNamesCount()
        {
            return Connection.FeatureClasses["LM_LO_LOCATION_NAME"]
                             .GetFeatureCount(String.Format("\"{0}\" = {1}", "FID_LO_LOCATION", FID));
        }

        /// <summary>
        /// Child rows from LM_LO_NAMED_AREA whose FID_LO_LOCATION equals this FID.
        /// </summary>
        [ChildRelation(
            "LM_LO_NAMED_AREA",
            "FID",
            "FID",
            RelationType.ONE_TO_MANY)]
        public FeatureItemCollection<LoNamedArea> GetLoNamedAreas()
        {
            FeatureItemCollection<LoNamedArea> fic =
                               FeatureItem.Get<LoNamedArea, FeatureItemCollection<LoNamedArea>>(
                                                      Connection, "LM_LO_NAMED_AREA", 
                                                      "FID_LO_LOCATION", this.FID);
            return fic;
        }

        /// <summary>
        /// Filter-string count for the named areas; it must use the same column as GetLoNamedAreas
        /// to agree with it.
        /// </summary>
        public long GetLoNamedAreasCount()
        {
            return Connection.FeatureClasses["LM_LO_NAMED_AREA"]
                             .GetFeatureCount(String.Format("\"{0}\" = {1}", "FID_LO_LOCATION", FID));
        }

        /// <summary>
        /// Child rows from LM_LO_ROAD_CLASSIFICATION linked by FID_LO_LOCATION.
        /// </summary>
        [ChildRelation(
            "LM_LO_ROAD_CLASSIFICATION",
            "FID",
            "FID",
            RelationType.ONE_TO_MANY)]
        public FeatureItemCollection<LoRoadClassification> GetLoRoadClassifications()
        {
            FeatureItemCollection<LoRoadClassification> fic =
                               FeatureItem.Get<LoRoadClassification, FeatureItemCollection<LoRoadClassification>>(
                                                      Connection, "LM_LO_ROAD_CLASSIFICATION", 
                                                      "FID_LO_LOCATION", this.FID);
            return fic;
        }

        /// <summary>
        /// Count of road classifications via the same filter string shape as the other counts.
        /// </summary>
        public long GetLoRoadClassificationsCount()
        {
            return Connection.FeatureClasses["LM_LO_ROAD_CLASSIFICATION"]
                             .GetFeatureCount(String.Format("\"{0}\" = {1}", "FID_LO_LOCATION", FID));
        }

        /// <summary>
        /// Child rows from LM_LO_ROAD_SECTION linked by FID_LO_LOCATION.
        /// </summary>
        [ChildRelation(
            "LM_LO_ROAD_SECTION",
            "FID",
            "FID",
            RelationType.ONE_TO_MANY)]
        public FeatureItemCollection<LoRoadSection> GetLoRoadSections()
        {
            FeatureItemCollection<LoRoadSection> fic =
                               FeatureItem.Get<LoRoadSection, FeatureItemCollection<LoRoadSection>>(
                                                      Connection, "LM_LO_ROAD_SECTION", 
                                                      "FID_LO_LOCATION", this.FID);
            return fic;
        }

        /// <summary>
        /// Count of road sections, built the same way from this FID.
        /// </summary>
        public long GetLoRoadSectionsCount()
        {
            return Connection.FeatureClasses["LM_LO_ROAD_SECTION"]
                             .GetFeatureCount(String.Format("\"{0}\" = {1}", "FID_LO_LOCATION", FID));
        }

        /// <summary>
        /// Child rows from LM_LO_WAY linked by FID_LO_LOCATION.
        /// </summary>
        [ChildRelation(
            "LM_LO_WAY",
            "FID",
            "FID",
            RelationType.ONE_TO_MANY)]
        public FeatureItemCollection<LoWay> GetLoWays()
        {
            FeatureItemCollection<LoWay> fic =
                               FeatureItem.Get<LoWay, FeatureItemCollection<LoWay>>(
                                                      Connection, "LM_LO_WAY", 
                                                      "FID_LO_LOCATION", this.FID);
            return fic;
        }

        /// <summary>
        /// Count of ways for this location, without loading the items.
        /// </summary>
        public long GetLoWaysCount()
        {
            return Connection.FeatureClasses["LM_LO_WAY"]
                             .GetFeatureCount(String.Format("\"{0}\" = {1}", "FID_LO_LOCATION", FID));
        }

        /// <summary>
        /// Child rows from LM_OW_PROP_ADDRESS_PROJ linked by FID_LO_LOCATION; the table name is
        /// shorter than the wrapper type name OwPropAddressProject.
        /// </summary>
        [ChildRelation(
            "LM_OW_PROP_ADDRESS_PROJ",
            "FID",
            "FID",
            RelationType.ONE_TO_MANY)]
        public FeatureItemCollection<OwPropAddressProject> GetOwPropAddressProjects()
        {
            FeatureItemCollection<OwPropAddressProject> fic =
                               FeatureItem.Get<OwPropAddressProject, FeatureItemCollection<OwPropAddressProject>>(
                                                      Connection, "LM_OW_PROP_ADDRESS_PROJ", 
                                                      "FID_LO_LOCATION", this.FID);
            return fic;
        }

        /// <summary>
        /// Count of LM_OW_PROP_ADDRESS_PROJ rows for this FID.
        /// </summary>
        public long GetOwPropAddressProjectsCount()
        {
            return Connection.FeatureClasses["LM_OW_PROP_ADDRESS_PROJ"]
                             .GetFeatureCount(String.Format("\"{0}\" = {1}", "FID_LO_LOCATION", FID));
        }

        /// <summary>
        /// Child rows from LM_OW_PROPERTY_ADDRESS linked by FID_LO_LOCATION; the method name keeps
        /// its triple "s".
        /// </summary>
        [ChildRelation(
            "LM_OW_PROPERTY_ADDRESS",
            "FID",
            "FID",
            RelationType.ONE_TO_MANY)]
        public FeatureItemCollection<OwPropertyAddress> GetOwPropertyAddresss()
        {
            FeatureItemCollection<OwPropertyAddress> fic =
                               FeatureItem.Get<OwPropertyAddress, FeatureItemCollection<OwPropertyAddress>>(
                                                      Connection, "LM_OW_PROPERTY_ADDRESS", 
                                                      "FID_LO_LOCATION", this.FID);
            return fic;
        }

        /// <summary>
        /// Count of property addresses for this FID, using the same filter as the loader.
        /// </summary>
        public long GetOwPropertyAddresssCount()
        {
            return Connection.FeatureClasses["LM_OW_PROPERTY_ADDRESS"]
                             .GetFeatureCount(String.Format("\"{0}\" = {1}", "FID_LO_LOCATION", FID));
        }

        #endregion

        #region Validation

        /// <summary>
        /// Accepts a class only when its name equals LM_LO_LOCATION under an invariant,
        /// case-ignoring comparison, so "lm_lo_location" passes; a null class returns false after a
        /// debug message.
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            // The IsDebugEnabled guard skips building the formatted message when debug output is
            // off.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Static version of the class check for a raw Feature, usable before wrapping; a null
        /// feature gives false.
        /// </summary>
        public static bool IsValidFeature(Feature feature)
        {
            if (feature == null)
            { 
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}",feature.FID, feature.FeatureClass);
            }
            // Compares the name of the feature's own class, under the same case-ignoring rule as
            // IsValidFeatureClass.
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion

        #region CreateNew factory method

        /// <summary>
        /// A null connection throws ArgumentNullException, and a class lookup that returns null
        /// throws FeatureClassNotFoundException; only after both checks is a feature created.
        /// </summary>
        public static LoLocation CreateNew(TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            // This method makes no save call; the feature is wrapped and returned as the class
            // created it, with every property left to the caller.
            Feature f = fc.CreateFeature();
            return new LoLocation(f);
        }

        #endregion

        #region Get factory methods

        /// <summary>
        /// Returns null instead of a wrapper when GetFeature finds no feature for the FID.
        /// </summary>
        public static LoLocation Get(TBConnection connection, long fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature f = fc.GetFeature(fid);
            if (f == null)
            {
                return null;
            }
            else
            {
                return new LoLocation(f);
            }
        }

        /// <summary>
        /// Batch load by an array of FIDs, delegated to the shared generic FeatureItem.Get with
        /// this class's table name.
        /// </summary>
        public static FeatureItemCollection<LoLocation> Get(TBConnection connection, long[] fids)
        {
            return FeatureItem.Get<LoLocation, FeatureItemCollection<LoLocation>>(
                connection, FEATURE_CLASS_NAME, fids);
        }

        #endregion

    }
}
