/*
 * Wraps one feature of the LM_ND_NUMBER_DOMAIN feature class as a typed object, so callers work
 * with properties and methods instead of raw attribute names. Each property reads or writes one
 * attribute of the underlying Row and turns a database null into a C# null. The GetXxx methods
 * load child features from other feature classes, matching a foreign-key column against this
 * feature's FID; most of them have a Count twin that sends a filter to the database instead of
 * loading the features. The static members check that a feature or feature class carries this
 * class name, create a new feature through a connection, or fetch existing ones by FID. Connection
 * and FID come from the FeatureItem base, so an instance depends on the Feature given to its
 * constructor.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// The FeatureItem attribute binds this class to the feature class by name. The string has to
    /// stay equal to FEATURE_CLASS_NAME, because validation and creation look the class up through
    /// that constant.
    /// </summary>
    [FeatureItem("LM_ND_NUMBER_DOMAIN")]
    public class NdNumberDomain : FeatureItem
    {
        /// <summary>
        /// Single source of the feature class name. IsValidFeatureClass, IsValidFeature, CreateNew
        /// and both Get overloads all use it, so a rename here changes every lookup together.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_ND_NUMBER_DOMAIN";

        /// <summary>
        /// Column names of the feature class. Each one is used twice, in the FeatureAttribute and
        /// validation attributes on its property and in the Attributes indexer inside the getter
        /// and setter, so a renamed column only needs changing here.
        /// </summary>
        public const string ATTRIBUTE_DATE_LEGALIZED = "DATE_LEGALIZED";
        public const string ATTRIBUTE_ID_CANTON = "ID_CANTON";
        public const string ATTRIBUTE_ID_NDCATEGORY = "ID_NDCATEGORY";
        public const string ATTRIBUTE_NAME_SCAD = "NAME_SCAD";
        public const string ATTRIBUTE_NAME_SECTOR = "NAME_SECTOR";
        public const string ATTRIBUTE_NUMBERND = "NUMBERND";
        public const string ATTRIBUTE_TECHDOSSIER = "TECHDOSSIER";
        public const string ATTRIBUTE_UFID = "UFID";
        
        /// <summary>
        /// One shared logger for the type, because the static IsValidFeature has no instance to log
        /// through.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(NdNumberDomain));

        /// <summary>
        /// The feature goes to the base unchanged; nothing here checks that it belongs to
        /// LM_ND_NUMBER_DOMAIN, so callers can use IsValidFeature beforehand.
        /// </summary>
        public NdNumberDomain(Feature feature)
            : base(feature)
        {
        }

        /// <summary>
        /// Datum der Rechtskraft
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_DATE_LEGALIZED)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DATE_LEGALIZED)]
        public DateTime? DateLegalized
        {
            // Reads the legal-force date, with null meaning the column holds no value.
            get
            {
                // Feature is cast to Row to reach the Attributes indexer. Every property getter
                // and setter below looks its attribute up again by name on each call; nothing is
                // cached.
                var attribute = ((Row)Feature).Attributes[ATTRIBUTE_DATE_LEGALIZED];
                // IsDBNull is checked before ValueDateTime is read, so a missing date comes back
                // as null rather than as a value read from an empty column.
                if (attribute.IsDBNull)
                {
                    return null;
                }
                return attribute.ValueDateTime;
            }
            // Writes the date straight to the attribute, with no range or format check here;
            // validation is left to the AttributeValidationRule declared on the property.
            set
            {
                var attribute = ((Row)Feature).Attributes[ATTRIBUTE_DATE_LEGALIZED];
                // The nullable is assigned as it is, so a null value reaches the attribute without
                // being converted to DBNull in this class.
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Kantons-Id
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_CANTON)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_CANTON)]
        public long? CantonID
        {
            // The canton ID is read as a long, with a database null mapped to null.
            get
            {
                var attribute = ((Row)Feature).Attributes[ATTRIBUTE_ID_CANTON];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                // ValueLong is only reached once the null check has passed, so the nullable result
                // is null or a real stored number.
                return attribute.ValueLong;
            }
            set
            {
                // Setting null hands null to the attribute; a number is stored as the boxed long.
                var attribute = ((Row)Feature).Attributes[ATTRIBUTE_ID_CANTON];
                attribute.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_ID_NDCATEGORY)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_NDCATEGORY)]
        public long? NdcategoryID
        {
            // Reads the category ID in the same way as CantonID: DB null gives null, anything else
            // is read through ValueLong.
            get
            {
                var attribute = ((Row)Feature).Attributes[ATTRIBUTE_ID_NDCATEGORY];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                return attribute.ValueLong;
            }
            // Any long is accepted here; whether it refers to an existing category is not checked
            // in this class.
            set
            {
                var attribute = ((Row)Feature).Attributes[ATTRIBUTE_ID_NDCATEGORY];
                attribute.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_NAME_SCAD)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_NAME_SCAD)]
        public double? NameScad
        {
            // This attribute is read as a double, so the property type must match the column's
            // numeric type for ValueDouble to return the stored value.
            get
            {
                var attribute = ((Row)Feature).Attributes[ATTRIBUTE_NAME_SCAD];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                return attribute.ValueDouble;
            }
            set
            {
                // The double? is written unchanged, so null clears the value just as in the other
                // setters.
                var attribute = ((Row)Feature).Attributes[ATTRIBUTE_NAME_SCAD];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Besondere Flurnamen innerhalb des N°d
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_NAME_SECTOR)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_NAME_SECTOR)]
        public string NameSector
        {
            // Reads the sector name. Only a database null becomes null; an empty string stored in
            // the column is returned as an empty string.
            get
            {
                var attribute = ((Row)Feature).Attributes[ATTRIBUTE_NAME_SECTOR];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                return attribute.ValueString;
            }
            // The string goes to the attribute without trimming or length checks.
            set
            {
                var attribute = ((Row)Feature).Attributes[ATTRIBUTE_NAME_SECTOR];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Nummernbereich des N°d
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_NUMBERND)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_NUMBERND)]
        public string Numbernd
        {
            // Returns the number range text as stored, or null when the column is DB null. The
            // text is not parsed, so a range like "100-199" stays one string.
            get
            {
                var attribute = ((Row)Feature).Attributes[ATTRIBUTE_NUMBERND];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                return attribute.ValueString;
            }
            // The range string is stored as given; no check here that it is well formed.
            set
            {
                var attribute = ((Row)Feature).Attributes[ATTRIBUTE_NUMBERND];
                attribute.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_TECHDOSSIER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TECHDOSSIER)]
        public string TechDossier
        {
            // Reads the technical dossier reference text, null when the column has no value.
            get
            {
                var attribute = ((Row)Feature).Attributes[ATTRIBUTE_TECHDOSSIER];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                return attribute.ValueString;
            }
            set
            {
                var attribute = ((Row)Feature).Attributes[ATTRIBUTE_TECHDOSSIER];
                attribute.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public long? UFID
        {
            // UFID is read through ValueLong like the other ID columns, with DB null mapped to
            // null.
            get
            {
                var attribute = ((Row)Feature).Attributes[ATTRIBUTE_UFID];
                if (attribute.IsDBNull)
                {
                    return null;
                }
                return attribute.ValueLong;
            }
            // The setter writes whatever long is given; uniqueness is not enforced in this class.
            set
            {
                var attribute = ((Row)Feature).Attributes[ATTRIBUTE_UFID];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// getter for related table LM_AD_MUTPERIMETER
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_AD_MUTPERIMETER", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<AdMutperimeter> GetAdMutperimeters()
        {
            // Loads every LM_AD_MUTPERIMETER feature whose FID_IDENTND column equals this
            // feature's FID. The ChildRelation attribute above lists FID and FID, while the query
            // itself filters on FID_IDENTND.
            var result = Get<AdMutperimeter, FeatureItemCollection<AdMutperimeter>>(Connection, "LM_AD_MUTPERIMETER", "FID_IDENTND", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_AD_MUTPERIMETER count call
        /// </summary>
        public long GetAdMutperimetersCount()
        {
            // Counts the same children without loading them. With FID 42 the filter becomes
            // "FID_IDENTND" = 42: the column name is quoted and the FID is written as a plain
            // number. The feature class is looked up by name on every call.
            return Connection.FeatureClasses["LM_AD_MUTPERIMETER"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_IDENTND", FID));
        }

        /// <summary>
        /// getter for related table LM_BU_BUILDING
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_BU_BUILDING", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<BuBuilding> GetBuBuildings()
        {
            // The building children are filtered on FID_IDENTND against this FID, following the
            // same pattern as the other child getters.
            var result = Get<BuBuilding, FeatureItemCollection<BuBuilding>>(Connection, "LM_BU_BUILDING", "FID_IDENTND", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_BU_BUILDING count call
        /// </summary>
        public long GetBuBuildingsCount()
        {
            // The filter string matches the one GetBuBuildings uses, so the count equals the size
            // of that collection as long as the data doesn't change between the two calls.
            return Connection.FeatureClasses["LM_BU_BUILDING"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_IDENTND", FID));
        }

        /// <summary>
        /// getter for related table LM_CP_ACP
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_CP_ACP", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<CpAcp> GetCpAcps()
        {
            // Returns the LM_CP_ACP features that point to this domain through FID_IDENTND.
            var result = Get<CpAcp, FeatureItemCollection<CpAcp>>(Connection, "LM_CP_ACP", "FID_IDENTND", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_CP_ACP count call
        /// </summary>
        public long GetCpAcpsCount()
        {
            // The count runs against the feature class, which avoids building FeatureItem wrappers
            // just to get a number.
            return Connection.FeatureClasses["LM_CP_ACP"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_IDENTND", FID));
        }

        /// <summary>
        /// getter for related table LM_CP_PCP
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_CP_PCP", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<CpPcp> GetCpPcps()
        {
            // Returns the LM_CP_PCP features linked by FID_IDENTND.
            var result = Get<CpPcp, FeatureItemCollection<CpPcp>>(Connection, "LM_CP_PCP", "FID_IDENTND", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_CP_PCP count call
        /// </summary>
        public long GetCpPcpsCount()
        {
            return Connection.FeatureClasses["LM_CP_PCP"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_IDENTND", FID));
        }

        /// <summary>
        /// getter for related table LM_LC_OBJECT_NUMBER
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_LC_OBJECT_NUMBER", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<LcObjectNumber> GetLcObjectNumbers()
        {
            // Returns the LM_LC_OBJECT_NUMBER features linked by FID_IDENTND.
            var result = Get<LcObjectNumber, FeatureItemCollection<LcObjectNumber>>(Connection, "LM_LC_OBJECT_NUMBER", "FID_IDENTND", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_LC_OBJECT_NUMBER count call
        /// </summary>
        public long GetLcObjectNumbersCount()
        {
            return Connection.FeatureClasses["LM_LC_OBJECT_NUMBER"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_IDENTND", FID));
        }

        /// <summary>
        /// getter for related table LM_LC_SINGLE_POINT
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_LC_SINGLE_POINT", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<LcSinglePoint> GetLcSinglePoints()
        {
            // Returns the LM_LC_SINGLE_POINT features linked by FID_IDENTND.
            var result = Get<LcSinglePoint, FeatureItemCollection<LcSinglePoint>>(Connection, "LM_LC_SINGLE_POINT", "FID_IDENTND", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_LC_SINGLE_POINT count call
        /// </summary>
        public long GetLcSinglePointsCount()
        {
            return Connection.FeatureClasses["LM_LC_SINGLE_POINT"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_IDENTND", FID));
        }

        /// <summary>
        /// getter for related table LM_LO_LOCATION
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_LO_LOCATION", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<LoLocation> GetLoLocations()
        {
            // Returns the LM_LO_LOCATION features linked by FID_IDENTND.
            var result = Get<LoLocation, FeatureItemCollection<LoLocation>>(Connection, "LM_LO_LOCATION", "FID_IDENTND", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_LO_LOCATION count call
        /// </summary>
        public long GetLoLocationsCount()
        {
            return Connection.FeatureClasses["LM_LO_LOCATION"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_IDENTND", FID));
        }

        /// <summary>
        /// getter for related table LM_LS_LAND_SLIDE
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_LS_LAND_SLIDE", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<LsLandSlide> GetLsLandSlides()
        {
            // Returns the LM_LS_LAND_SLIDE features linked by FID_IDENTND.
            var result = Get<LsLandSlide, FeatureItemCollection<LsLandSlide>>(Connection, "LM_LS_LAND_SLIDE", "FID_IDENTND", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_LS_LAND_SLIDE count call
        /// </summary>
        public long GetLsLandSlidesCount()
        {
            return Connection.FeatureClasses["LM_LS_LAND_SLIDE"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_IDENTND", FID));
        }

        /// <summary>
        /// getter for related table LM_NA_LOCAL_NAME
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_NA_LOCAL_NAME", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<NaLocalName> GetNaLocalNames()
        {
            // Returns the LM_NA_LOCAL_NAME features linked by FID_IDENTND.
            var result = Get<NaLocalName, FeatureItemCollection<NaLocalName>>(Connection, "LM_NA_LOCAL_NAME", "FID_IDENTND", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_NA_LOCAL_NAME count call
        /// </summary>
        public long GetNaLocalNamesCount()
        {
            return Connection.FeatureClasses["LM_NA_LOCAL_NAME"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_IDENTND", FID));
        }

        /// <summary>
        /// getter for related table LM_NA_NAMED_LOCALITY
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_NA_NAMED_LOCALITY", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<NaNamedLocality> GetNaNamedLocalitys()
        {
            // Returns the LM_NA_NAMED_LOCALITY features linked by FID_IDENTND.
            var result = Get<NaNamedLocality, FeatureItemCollection<NaNamedLocality>>(Connection, "LM_NA_NAMED_LOCALITY", "FID_IDENTND", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_NA_NAMED_LOCALITY count call
        /// </summary>
        public long GetNaNamedLocalitysCount()
        {
            return Connection.FeatureClasses["LM_NA_NAMED_LOCALITY"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_IDENTND", FID));
        }

        /// <summary>
        /// getter for related table LM_NA_PLACE_NAME
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_NA_PLACE_NAME", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<NaPlaceName> GetNaPlaceNames()
        {
            // Returns the LM_NA_PLACE_NAME features linked by FID_IDENTND.
            var result = Get<NaPlaceName, FeatureItemCollection<NaPlaceName>>(Connection, "LM_NA_PLACE_NAME", "FID_IDENTND", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_NA_PLACE_NAME count call
        /// </summary>
        public long GetNaPlaceNamesCount()
        {
            return Connection.FeatureClasses["LM_NA_PLACE_NAME"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_IDENTND", FID));
        }

        /// <summary>
        /// getter for related table LM_ND_NDGEOMETRY
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_ND_NDGEOMETRY", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<NdNdgeometry> GetNdNdgeometrys()
        {
            // This child table is the one exception: it is joined on FID_ND_NUMBER_DOMAIN instead
            // of FID_IDENTND, so copying another getter here would need the column changed.
            var result = Get<NdNdgeometry, FeatureItemCollection<NdNdgeometry>>(Connection, "LM_ND_NDGEOMETRY", "FID_ND_NUMBER_DOMAIN", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_ND_NDGEOMETRY count call
        /// </summary>
        public long GetNdNdgeometrysCount()
        {
            // Uses the same FID_ND_NUMBER_DOMAIN column as GetNdNdgeometrys, so the count and the
            // collection stay consistent.
            return Connection.FeatureClasses["LM_ND_NDGEOMETRY"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_ND_NUMBER_DOMAIN", FID));
        }

        /// <summary>
        /// getter for related table LM_OW_BOUNDARYPOINT
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_OW_BOUNDARYPOINT", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<OwBoundarypoint> GetOwBoundarypoints()
        {
            // Returns the LM_OW_BOUNDARYPOINT features linked by FID_IDENTND.
            var result = Get<OwBoundarypoint, FeatureItemCollection<OwBoundarypoint>>(Connection, "LM_OW_BOUNDARYPOINT", "FID_IDENTND", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_OW_BOUNDARYPOINT count call
        /// </summary>
        public long GetOwBoundarypointsCount()
        {
            return Connection.FeatureClasses["LM_OW_BOUNDARYPOINT"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_IDENTND", FID));
        }

        /// <summary>
        /// getter for related table LM_OW_PROP_ADDRESS_PROJ
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_OW_PROP_ADDRESS_PROJ", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<OwPropAddressProject> GetOwPropAddressProjects()
        {
            // The table name LM_OW_PROP_ADDRESS_PROJ is abbreviated and does not match the wrapper
            // type's name, so it has to be given exactly as it appears in the data model.
            var result = Get<OwPropAddressProject, FeatureItemCollection<OwPropAddressProject>>(Connection, "LM_OW_PROP_ADDRESS_PROJ", "FID_IDENTND", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_OW_PROP_ADDRESS_PROJ count call
        /// </summary>
        public long GetOwPropAddressProjectsCount()
        {
            return Connection.FeatureClasses["LM_OW_PROP_ADDRESS_PROJ"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_IDENTND", FID));
        }

        /// <summary>
        /// getter for related table LM_OW_PROP_PROJ
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_OW_PROP_PROJ", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<OwPropProject> GetOwPropProjects()
        {
            // Returns the LM_OW_PROP_PROJ features linked by FID_IDENTND.
            var result = Get<OwPropProject, FeatureItemCollection<OwPropProject>>(Connection, "LM_OW_PROP_PROJ", "FID_IDENTND", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_OW_PROP_PROJ count call
        /// </summary>
        public long GetOwPropProjectsCount()
        {
            return Connection.FeatureClasses["LM_OW_PROP_PROJ"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_IDENTND", FID));
        }

        /// <summary>
        /// getter for related table LM_OW_PROPERTY
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_OW_PROPERTY", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<OwProperty> GetOwProperties()
        {
            // Returns the LM_OW_PROPERTY features linked by FID_IDENTND.
            var result = Get<OwProperty, FeatureItemCollection<OwProperty>>(Connection, "LM_OW_PROPERTY", "FID_IDENTND", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_OW_PROPERTY count call
        /// </summary>
        public long GetOwPropertiesCount()
        {
            return Connection.FeatureClasses["LM_OW_PROPERTY"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_IDENTND", FID));
        }

        /// <summary>
        /// getter for related table LM_OW_PROPERTY_ADDRESS
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_OW_PROPERTY_ADDRESS", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<OwPropertyAddress> GetOwPropertyAddresss()
        {
            // Returns the LM_OW_PROPERTY_ADDRESS features linked by FID_IDENTND.
            var result = Get<OwPropertyAddress, FeatureItemCollection<OwPropertyAddress>>(Connection, "LM_OW_PROPERTY_ADDRESS", "FID_IDENTND", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_OW_PROPERTY_ADDRESS count call
        /// </summary>
        public long GetOwPropertyAddresssCount()
        {
            return Connection.FeatureClasses["LM_OW_PROPERTY_ADDRESS"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_IDENTND", FID));
        }

        /// <summary>
        /// getter for related table LM_PA_OBJECT_NUMBER_PROJ
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_PA_OBJECT_NUMBER_PROJ", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<PaObjectNumberProject> GetPaObjectNumberProjects()
        {
            // Returns the LM_PA_OBJECT_NUMBER_PROJ features linked by FID_IDENTND.
            var result = Get<PaObjectNumberProject, FeatureItemCollection<PaObjectNumberProject>>(Connection, "LM_PA_OBJECT_NUMBER_PROJ", "FID_IDENTND", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_PA_OBJECT_NUMBER_PROJ count call
        /// </summary>
        public long GetPaObjectNumberProjectsCount()
        {
            return Connection.FeatureClasses["LM_PA_OBJECT_NUMBER_PROJ"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_IDENTND", FID));
        }

        /// <summary>
        /// getter for related table LM_PI_SINGLE_POINT
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_PI_SINGLE_POINT", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<PiSinglePoint> GetPiSinglePoints()
        {
            // Returns the LM_PI_SINGLE_POINT features linked by FID_IDENTND.
            var result = Get<PiSinglePoint, FeatureItemCollection<PiSinglePoint>>(Connection, "LM_PI_SINGLE_POINT", "FID_IDENTND", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_PI_SINGLE_POINT count call
        /// </summary>
        public long GetPiSinglePointsCount()
        {
            return Connection.FeatureClasses["LM_PI_SINGLE_POINT"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_IDENTND", FID));
        }

        /// <summary>
        /// getter for related table LM_SE_SERVITUDE
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_SE_SERVITUDE", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<SeServitude> GetSeServitudes()
        {
            // Returns the LM_SE_SERVITUDE features linked by FID_IDENTND.
            var result = Get<SeServitude, FeatureItemCollection<SeServitude>>(Connection, "LM_SE_SERVITUDE", "FID_IDENTND", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_SE_SERVITUDE count call
        /// </summary>
        public long GetSeServitudesCount()
        {
            return Connection.FeatureClasses["LM_SE_SERVITUDE"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_IDENTND", FID));
        }

        /// <summary>
        /// getter for related table LM_SE_SINGLE_POINT
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_SE_SINGLE_POINT", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<SeSinglePoint> GetSeSinglePoints()
        {
            // Returns the LM_SE_SINGLE_POINT features linked by FID_IDENTND.
            var result = Get<SeSinglePoint, FeatureItemCollection<SeSinglePoint>>(Connection, "LM_SE_SINGLE_POINT", "FID_IDENTND", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_SE_SINGLE_POINT count call
        /// </summary>
        public long GetSeSinglePointsCount()
        {
            return Connection.FeatureClasses["LM_SE_SINGLE_POINT"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_IDENTND", FID));
        }

        /// <summary>
        /// getter for related table LM_SO_SINGLE_POINT
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_SO_SINGLE_POINT", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<SoSinglePoint> GetSoSinglePoints()
        {
            // Returns the LM_SO_SINGLE_POINT features linked by FID_IDENTND.
            var result = Get<SoSinglePoint, FeatureItemCollection<SoSinglePoint>>(Connection, "LM_SO_SINGLE_POINT", "FID_IDENTND", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_SO_SINGLE_POINT count call
        /// </summary>
        public long GetSoSinglePointsCount()
        {
            return Connection.FeatureClasses["LM_SO_SINGLE_POINT"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_IDENTND", FID));
        }

        /// <summary>
        /// getter for related table LM_TD_TOLERANCEDEGREE
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_TD_TOLERANCEDEGREE", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<TdToleranceDegree> GetTdTolerancedegrees()
        {
            // Returns the LM_TD_TOLERANCEDEGREE features linked by FID_IDENTND.
            var result = Get<TdToleranceDegree, FeatureItemCollection<TdToleranceDegree>>(Connection, "LM_TD_TOLERANCEDEGREE", "FID_IDENTND", FID);
            return result;
        }

        /// <summary>
        /// getter for related table LM_TD_TOLERANCEDEGREE count call
        /// </summary>
        public long GetTdTolerancedegreesCount()
        {
            return Connection.FeatureClasses["LM_TD_TOLERANCEDEGREE"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_IDENTND", FID));
        }

        /// <summary>
        /// getter for related table LM_ND_NUMBER_DOMAIN_TBL
        /// </summary>
        /// <returns></returns>
        [ChildRelation("LM_ND_NUMBER_DOMAIN_TBL", "FID_PARENT", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<NdNumberDomainLabel> GetNdNumberDomainLabels()
        {
            // The label rows are found through FID_PARENT, which matches the attribute's first
            // column. This relation has no count method.
            var result = Get<NdNumberDomainLabel, FeatureItemCollection<NdNumberDomainLabel>>(Connection, "LM_ND_NUMBER_DOMAIN_TBL", "FID_PARENT", FID);
            return result;
        }

        /// <summary>
        /// Reports whether a feature class is the one this wrapper handles. A null argument returns
        /// false, after a debug log entry, instead of throwing.
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // The IsDebugEnabled guard skips building the formatted message when debug logging is
            // off.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }

            // The name comparison ignores case, so a class reported as "lm_nd_number_domain" is
            // accepted as well.
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Static check that callers can run on a raw Feature before wrapping it. It follows the
        /// same null and case-insensitive rules as IsValidFeatureClass, but reads the name through
        /// feature.FeatureClass.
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
                // Logs the FID together with the feature class object, to trace which feature was
                // checked.
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }

            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Creates a new feature in LM_ND_NUMBER_DOMAIN and wraps it. A null connection throws
        /// ArgumentNullException, and a connection without this feature class throws
        /// FeatureClassNotFoundException, so no wrapper is ever built around a missing class.
        /// </summary>
        public static NdNumberDomain CreateNew(TBConnection connection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }

            // The feature comes from the class itself, so the new wrapper is tied to that class
            // from the start.
            var feature = fc.CreateFeature();
            return new NdNumberDomain(feature);
        }

        /// <summary>
        /// Loads one feature by FID. A null from GetFeature, for example when no feature has that
        /// FID, is passed on as null, so callers must check the result. Unlike CreateNew, this
        /// method makes no explicit check on the connection or the feature class.
        /// </summary>
        public static NdNumberDomain Get(TBConnection connection, long fid)
        {
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = fc.GetFeature(fid);
            if (feature == null)
            {
                return null;
            }
            return new NdNumberDomain(feature);
        }

        /// <summary>
        /// Loads several features in one call through the base class's generic Get.
        /// </summary>
        public static FeatureItemCollection<NdNumberDomain> Get(TBConnection connection, long[] fids)
        {
            // The cast to IEnumerable<long> makes the call bind to the base overload that takes a
            // sequence of FIDs, and the result comes back as a typed collection of NdNumberDomain.
            FeatureItemCollection<NdNumberDomain> results = Get<NdNumberDomain, FeatureItemCollection<NdNumberDomain>>(connection, FEATURE_CLASS_NAME, (IEnumerable<long>)fids);
            return results;
        }
    }
}
