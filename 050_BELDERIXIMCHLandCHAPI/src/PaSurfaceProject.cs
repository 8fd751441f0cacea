#region Using directives

using System;
using System.Linq;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using log4net;

#endregion

namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// Featureclass <b>LM_PA_SURFACE_PROJ</b><br />
    /// 
    /// Projektierte Bodenbedeckung
    /// 
    /// <ul>
    /// <li>Configuration: LandCH</li>
    /// <li>Package: Objektbildung</li>
    /// </ul>
    /// </summary>
	[FeatureItem(FEATURE_CLASS_NAME)]
    public class PaSurfaceProject: CompoundPolygonFeatureItem
    {
        /// <summary>
        /// Featureclass name
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_PA_SURFACE_PROJ";

        /// <summary>
        /// Attribute name {@link #DateAcquired}
        /// </summary>
        public const string ATTRIBUTE_DATE_ACQUIRED = "DATE_ACQUIRED";

        /// <summary>
        /// Attribute name {@link #DateCompleted}
        /// </summary>
        public const string ATTRIBUTE_DATE_COMPLETED = "DATE_COMPLETED";

        /// <summary>
        /// Attribute name {@link #DateCreated}
        /// </summary>
        public const string ATTRIBUTE_DATE_CREATED = "DATE_CREATED";

        /// <summary>
        /// Attribute name {@link #AdMutperimeterFid}
        /// </summary>
        public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";

        /// <summary>
        /// Attribute name {@link #BuBuildingFid}
        /// </summary>
        public const string ATTRIBUTE_FID_BU_BUILDING = "FID_BU_BUILDING";

        /// <summary>
        /// Attribute name {@link #PaPlanningPermissionFid}
        /// </summary>
        public const string ATTRIBUTE_FID_PA_PLANNING_PERMISSION = "FID_PA_PLANNING_PERMISSION";

        /// <summary>
        /// Attribute name {@link #ApprovalId}
        /// </summary>
        public const string ATTRIBUTE_ID_APPROVAL = "ID_APPROVAL";

        /// <summary>
        /// Attribute name {@link #LcTypeId}
        /// </summary>
        public const string ATTRIBUTE_ID_LC_TYPE = "ID_LC_TYPE";

        /// <summary>
        /// Attribute name {@link #OriginId}
        /// </summary>
        public const string ATTRIBUTE_ID_ORIGIN = "ID_ORIGIN";

        /// <summary>
        /// Attribute name {@link #QualityId}
        /// </summary>
        public const string ATTRIBUTE_ID_QUALITY = "ID_QUALITY";

        /// <summary>
        /// Attribute name {@link #TypeId}
        /// </summary>
        public const string ATTRIBUTE_ID_TYPE = "ID_TYPE";

        /// <summary>
        /// Attribute name {@link #Ufid}
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";

        private static readonly ILog Log = LogManager.GetLogger(typeof(PaSurfaceProject));

        #region Constructor

        /// <summary>
        /// Creates a new wrapper object for the given feature. Use <b>PaSurfaceProject.CreateNew(TBConnection)</b> to create new instance.
        /// </summary>
        /// <param name="feature">Feature from featureclass <b>LM_PA_SURFACE_PROJ</b></param>
        public PaSurfaceProject(Feature feature)
            : base(feature)
        {
        }

        #endregion



        #region Attribute Properties
        /// <summary>
        /// Attribute <b>DATE_ACQUIRED</b><br />
		/// 
        /// Datum der Aufnahme (aktueller Stand)
        /// 
        /// Type: <b>date</b>, AllowDBNull: <b>True</b><br />
        /// Package: Objektbildung<br />
        /// Configuration: LandCH
        /// </summary>
		[FeatureAttribute(ATTRIBUTE_DATE_ACQUIRED)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DATE_ACQUIRED)]
        public DateTime? DateAcquired
        {
            get
            {
                // DATE_ACQUIRED is nullable, so a DB null maps to null rather than to a default
                // date; reading ValueDateTime on a null cell is never attempted.
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_DATE_ACQUIRED];
                if (attr.IsDBNull) return null;
                return attr.ValueDateTime;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_DATE_ACQUIRED];
                // Assigning null stores a DB null; the value is written to the in-memory feature
                // only and reaches the database when the feature is saved elsewhere.
                attr.Value = value;
            }
        }

        /// <summary>
        /// Attribute <b>DATE_COMPLETED</b><br />
		/// 
        /// Datum der letzten Aenderung
        /// 
        /// Type: <b>date</b>, AllowDBNull: <b>True</b><br />
        /// Package: Objektbildung<br />
        /// Configuration: LandCH
        /// </summary>
		[FeatureAttribute(ATTRIBUTE_DATE_COMPLETED)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DATE_COMPLETED)]
        public DateTime? DateCompleted
        {
            get
            {
                // Same null mapping as DateAcquired: a DB null returns null, so callers must
                // handle HasValue before using the date.
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_DATE_COMPLETED];
                if (attr.IsDBNull) return null;
                return attr.ValueDateTime;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_DATE_COMPLETED];
                attr.Value = value;
            }
        }

        /// <summary>
        /// Attribute <b>DATE_CREATED</b><br />
		/// 
        /// Datum der Aufnahme (historisch)
        /// 
        /// Type: <b>date</b>, AllowDBNull: <b>True</b><br />
        /// Package: Objektbildung<br />
        /// Configuration: LandCH
        /// </summary>
		[FeatureAttribute(ATTRIBUTE_DATE_CREATED)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DATE_CREATED)]
        public DateTime? DateCreated
        {
            get
            {
                // DATE_CREATED holds the historical acquisition date, distinct from DATE_ACQUIRED;
                // both may be null independently.
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_DATE_CREATED];
                if (attr.IsDBNull) return null;
                return attr.ValueDateTime;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_DATE_CREATED];
                attr.Value = value;
            }
        }

        /// <summary>
        /// Attribute <b>FID_AD_MUTPERIMETER</b><br />
		/// 
        /// 
        /// Type: <b>long</b>, AllowDBNull: <b>True</b><br />
        /// Package: Objektbildung<br />
        /// Configuration: LandCH
        /// </summary>
		[FeatureAttribute(ATTRIBUTE_FID_AD_MUTPERIMETER)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_AD_MUTPERIMETER)]
        public Int64? AdMutperimeterFID
        {
            get
            {
                // This FID links to LM_AD_MUTPERIMETER; GetAdMutperimeter relies on null here to
                // mean "no parent".
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                if (attr.IsDBNull) return null;
                return attr.ValueLong;
            }
            set
            {
                // Setting null detaches the change perimeter; no check is made that a non-null FID
                // exists in LM_AD_MUTPERIMETER.
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                attr.Value = value;
            }
        }

        /// <summary>
        /// Attribute <b>FID_BU_BUILDING</b><br />
		/// 
        /// 
        /// Type: <b>long</b>, AllowDBNull: <b>True</b><br />
        /// Package: Objektbildung<br />
        /// Configuration: LandCH
        /// </summary>
		[FeatureAttribute(ATTRIBUTE_FID_BU_BUILDING)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_BU_BUILDING)]
        public Int64? BuBuildingFID
        {
            get
            {
                // Null means no linked building, and GetBuBuilding then returns null without
                // querying.
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_FID_BU_BUILDING];
                if (attr.IsDBNull) return null;
                return attr.ValueLong;
            }
            set
            {
                // The FID is stored as given; an FID with no matching building only shows up when
                // GetBuBuilding is called.
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_FID_BU_BUILDING];
                attr.Value = value;
            }
        }

        /// <summary>
        /// Attribute <b>FID_PA_PLANNING_PERMISSION</b><br />
		/// 
        /// 
        /// Type: <b>long</b>, AllowDBNull: <b>True</b><br />
        /// Package: Objektbildung<br />
        /// Configuration: LandCH
        /// </summary>
		[FeatureAttribute(ATTRIBUTE_FID_PA_PLANNING_PERMISSION)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_PA_PLANNING_PERMISSION)]
        public Int64? PaPlanningPermissionFID
        {
            get
            {
                // Null means no linked planning permission; GetPaPlanningPermission checks this
                // before querying.
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_FID_PA_PLANNING_PERMISSION];
                if (attr.IsDBNull) return null;
                return attr.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_FID_PA_PLANNING_PERMISSION];
                attr.Value = value;
            }
        }

        /// <summary>
        /// Attribute <b>ID_APPROVAL</b><br />
		/// 
        /// Kodierte Werte fuer providers#providerApproval (DSM05.03) 
        /// 
        /// 
        /// Type: <b>long</b>, AllowDBNull: <b>True</b><br />
        /// Package: Objektbildung<br />
        /// Configuration: LandCH
        /// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_APPROVAL)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_APPROVAL)]
        public Int64? ApprovalID
        {
            get
            {
                // Coded value; the getter returns the raw code and does no lookup of its meaning.
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_APPROVAL];
                if (attr.IsDBNull) return null;
                return attr.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_APPROVAL];
                attr.Value = value;
            }
        }

        /// <summary>
        /// Attribute <b>ID_LC_TYPE</b><br />
		/// 
        /// Kodierte Werte fuer Objektart (LC_TYPE) (DSM03.01)
        /// 
        /// 
        /// Type: <b>long</b>, AllowDBNull: <b>True</b><br />
        /// Package: Objektbildung<br />
        /// Configuration: LandCH
        /// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_LC_TYPE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_LC_TYPE)]
        public Int64? LcTypeID
        {
            get
            {
                // Coded object-type value returned as a raw long; null when the cell is DB null.
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_LC_TYPE];
                if (attr.IsDBNull) return null;
                return attr.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_LC_TYPE];
                attr.Value = value;
            }
        }

        /// <summary>
        /// Attribute <b>ID_ORIGIN</b><br />
		/// 
        /// Kodierte Werte fuer objectOrigin (DSM05.03)
        /// 
        /// 
        /// Type: <b>long</b>, AllowDBNull: <b>True</b><br />
        /// Package: Objektbildung<br />
        /// Configuration: LandCH
        /// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_ORIGIN)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_ORIGIN)]
        public Int64? OriginID
        {
            get
            {
                // Coded origin value, returned unresolved; null for DB null.
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_ORIGIN];
                if (attr.IsDBNull) return null;
                return attr.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_ORIGIN];
                attr.Value = value;
            }
        }

        /// <summary>
        /// Attribute <b>ID_QUALITY</b><br />
		/// 
        /// 
        /// Type: <b>long</b>, AllowDBNull: <b>True</b><br />
        /// Package: Objektbildung<br />
        /// Configuration: LandCH
        /// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_QUALITY)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_QUALITY)]
        public Int64? QualityID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_QUALITY];
                if (attr.IsDBNull) return null;
                return attr.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_QUALITY];
                attr.Value = value;
            }
        }

        /// <summary>
        /// Attribute <b>ID_TYPE</b><br />
		/// 
        /// Kodierte Werte fuer photogrammetrisches Objekt (Photo_Obj) (DSM03.01)
        /// 
        /// 
        /// Type: <b>long</b>, AllowDBNull: <b>True</b><br />
        /// Package: Objektbildung<br />
        /// Configuration: LandCH
        /// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_TYPE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_TYPE)]
        public Int64? TypeID
        {
            get
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_TYPE];
                if (attr.IsDBNull) return null;
                return attr.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_TYPE];
                attr.Value = value;
            }
        }

        /// <summary>
        /// Attribute <b>UFID</b><br />
		/// 
        /// Metadataidentifikation (fuer Uebertrag ins FDS) 
        /// 
        /// Type: <b>long</b>, AllowDBNull: <b>True</b><br />
        /// Package: Objektbildung<br />
        /// Configuration: LandCH
        /// </summary>
		[FeatureAttribute(ATTRIBUTE_UFID)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public Int64? UFID
        {
            get
            {
                // UFID is read as a long; null means no metadata identification has been set.
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_UFID];
                if (attr.IsDBNull) return null;
                return attr.ValueLong;
            }
            set
            {
                Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_UFID];
                attr.Value = value;
            }
        }
        #endregion

        #region Relationship Methods

        /// <summary>
		/// Returns child objects to parent featureclass <b>LM_PA_SURFACE_PROJ</b><br />
		/// 
		/// LandCH: Attributreferenz zu den fuer einen Eintrag zutreffenden Objektarten.
		/// <ul>
		/// <li>Configuration: LandCH</li>
		/// <li>Package: Objektbildung</li>
		/// <li>Child Featureclass: <b>LM_LC_CLASSIFICATION_PROJ</b></li>
		/// <li>Child Relation Field: <b>FID_PA_SURFACE_PROJ</b></li>
		/// <li>Parent Field: <b>FID</b></li>
		/// </ul>
		/// </summary>
		[ChildRelation("LM_LC_CLASSIFICATION_PROJ", "FID", "FID", RelationType.Multiple)]
        public FeatureItemCollection<LcClassificationProject> GetLcClassificationProjects()
        {
            // Children are matched where their FID_PA_SURFACE_PROJ equals this FID, not by the
            // "FID", "FID" pair named in the attribute; an unsaved feature's FID finds no real
            // children.
            FeatureItemCollection<LcClassificationProject> children = FeatureItem.Get<LcClassificationProject, FeatureItemCollection<LcClassificationProject>>(this.Connection, "LM_LC_CLASSIFICATION_PROJ", "FID_PA_SURFACE_PROJ", this.FID);
            return children;
        }

        /// <summary>
		/// Returns the number of child objects to parent featureclass <b>LM_PA_SURFACE_PROJ</b><br />
		/// 
		/// LandCH: Attributreferenz zu den fuer einen Eintrag zutreffenden Objektarten.
		/// </summary>
        public long GetLcClassificationProjectsCount()
        {
			// The filter is built as "FID_PA_SURFACE_PROJ" = 123 for FID 123; the column name is
			// quoted, the number is not, so the count comes from the database without loading
			// features.
			return this.Connection.FeatureClasses["LM_LC_CLASSIFICATION_PROJ"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_PA_SURFACE_PROJ", this.FID));
        }

        /// <summary>
		/// Returns child objects to parent featureclass <b>LM_PA_SURFACE_PROJ</b><br />
		/// 
		/// LandCH: Attributreferenz eines Namens fuer ein Geoobjekt, der sich auf ein Element ohne nationale oder kantonale Bedeutung bezieht. (geographische Namen)  
		/// <ul>
		/// <li>Configuration: LandCH</li>
		/// <li>Package: Objektbildung</li>
		/// <li>Child Featureclass: <b>LM_PA_OBJECT_NAME_PROJ</b></li>
		/// <li>Child Relation Field: <b>FID_PA_SURFACE_PROJ</b></li>
		/// <li>Parent Field: <b>FID</b></li>
		/// </ul>
		/// </summary>
		[ChildRelation("LM_PA_OBJECT_NAME_PROJ", "FID", "FID", RelationType.Multiple)]
        public FeatureItemCollection<PaObjectNameProject> GetPaObjectNameProjects()
        {
            // Same child lookup pattern as the classifications, keyed on FID_PA_SURFACE_PROJ.
            FeatureItemCollection<PaObjectNameProject> children = FeatureItem.Get<PaObjectNameProject, FeatureItemCollection<PaObjectNameProject>>(this.Connection, "LM_PA_OBJECT_NAME_PROJ", "FID_PA_SURFACE_PROJ", this.FID);
            return children;
        }

        /// <summary>
		/// Returns the number of child objects to parent featureclass <b>LM_PA_SURFACE_PROJ</b><br />
		/// 
		/// LandCH: Attributreferenz eines Namens fuer ein Geoobjekt, der sich auf ein Element ohne nationale oder kantonale Bedeutung bezieht. (geographische Namen)  
		/// </summary>
        public long GetPaObjectNameProjectsCount()
        {
			// Counts in the database with the same quoted-column filter as the other count
			// methods.
			return this.Connection.FeatureClasses["LM_PA_OBJECT_NAME_PROJ"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_PA_SURFACE_PROJ", this.FID));
        }

        /// <summary>
		/// Returns child objects to parent featureclass <b>LM_PA_SURFACE_PROJ</b><br />
		/// 
		/// Georeferenz eines numerischen Namens (Hilfsnummer, Postleitzahl, usw.).
		/// <ul>
		/// <li>Configuration: LandCH</li>
		/// <li>Package: Objektbildung</li>
		/// <li>Child Featureclass: <b>LM_PA_OBJECT_NUMBER_PROJ</b></li>
		/// <li>Child Relation Field: <b>FID_PA_SURFACE_PROJ</b></li>
		/// <li>Parent Field: <b>FID</b></li>
		/// </ul>
		/// </summary>
		[ChildRelation("LM_PA_OBJECT_NUMBER_PROJ", "FID", "FID", RelationType.Multiple)]
        public FeatureItemCollection<PaObjectNumberProject> GetPaObjectNumberProjects()
        {
            FeatureItemCollection<PaObjectNumberProject> children = FeatureItem.Get<PaObjectNumberProject, FeatureItemCollection<PaObjectNumberProject>>(this.Connection, "LM_PA_OBJECT_NUMBER_PROJ", "FID_PA_SURFACE_PROJ", this.FID);
            return children;
        }

        /// <summary>
		/// Returns the number of child objects to parent featureclass <b>LM_PA_SURFACE_PROJ</b><br />
		/// 
		/// Georeferenz eines numerischen Namens (Hilfsnummer, Postleitzahl, usw.).
		/// </summary>
        public long GetPaObjectNumberProjectsCount()
        {
			return this.Connection.FeatureClasses["LM_PA_OBJECT_NUMBER_PROJ"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_PA_SURFACE_PROJ", this.FID));
        }

        /// <summary>
		/// Returns parent object from featureclass <b>LM_AD_MUTPERIMETER</b><br />
		/// 
		/// 
		/// <ul>
		/// <li>Configuration: LandCH</li>
		/// <li>Package: Objektbildung</li>
		/// <li>Parent Featureclass: <b>LM_AD_MUTPERIMETER</b></li>
		/// <li>Parent Relation Field: <b>FID</b></li>
		/// <li>Child Field: <b>FID_AD_MUTPERIMETER</b></li>
		/// </ul>
		/// </summary>
		[ParentRelation("LM_AD_MUTPERIMETER", "FID", "FID_AD_MUTPERIMETER")]
        public AdMutperimeter GetAdMutperimeter()
        {
            // Returns null without a database call when no perimeter FID is set; a set FID that
            // matches nothing is left to FeatureItem.Get.
            if (!this.AdMutperimeterFID.HasValue)
                return null;

            return FeatureItem.Get<AdMutperimeter>(this.Connection, "LM_AD_MUTPERIMETER", this.AdMutperimeterFID.Value);
        }

        /// <summary>
		/// Returns parent object from featureclass <b>LM_BU_BUILDING</b><br />
		/// 
		/// 
		/// <ul>
		/// <li>Configuration: LandCH</li>
		/// <li>Package: Objektbildung</li>
		/// <li>Parent Featureclass: <b>LM_BU_BUILDING</b></li>
		/// <li>Parent Relation Field: <b>FID</b></li>
		/// <li>Child Field: <b>FID_BU_BUILDING</b></li>
		/// </ul>
		/// </summary>
		[ParentRelation("LM_BU_BUILDING", "FID", "FID_BU_BUILDING")]
        public BuBuilding GetBuBuilding()
        {
            // No building FID means no parent, so null is returned before any lookup.
            if (!this.BuBuildingFID.HasValue)
                return null;

            return FeatureItem.Get<BuBuilding>(this.Connection, "LM_BU_BUILDING", this.BuBuildingFID.Value);
        }

        /// <summary>
		/// Returns parent object from featureclass <b>LM_PA_PLANNING_PERMISSION</b><br />
		/// 
		/// 
		/// <ul>
		/// <li>Configuration: LandCH</li>
		/// <li>Package: Objektbildung</li>
		/// <li>Parent Featureclass: <b>LM_PA_PLANNING_PERMISSION</b></li>
		/// <li>Parent Relation Field: <b>FID</b></li>
		/// <li>Child Field: <b>FID_PA_PLANNING_PERMISSION</b></li>
		/// </ul>
		/// </summary>
		[ParentRelation("LM_PA_PLANNING_PERMISSION", "FID", "FID_PA_PLANNING_PERMISSION")]
        public PaPlanningPermission GetPaPlanningPermission()
        {
            // No permission FID means no parent, so null is returned before any lookup.
            if (!this.PaPlanningPermissionFID.HasValue)
                return null;

            return FeatureItem.Get<PaPlanningPermission>(this.Connection, "LM_PA_PLANNING_PERMISSION", this.PaPlanningPermissionFID.Value);
        }

        /// <summary>
		/// Returns child objects to parent featureclass <b>LM_PA_SURFACE_PROJ</b><br />
		/// 
		/// 
		/// <ul>
		/// <li>Configuration: LandCH</li>
		/// <li>Package: Objektbildung</li>
		/// <li>Child Featureclass: <b>LM_PA_SYMBOL_PROJ</b></li>
		/// <li>Child Relation Field: <b>FID_PA_SURFACE_PROJ</b></li>
		/// <li>Parent Field: <b>FID</b></li>
		/// </ul>
		/// </summary>
		[ChildRelation("LM_PA_SYMBOL_PROJ", "FID", "FID", RelationType.Multiple)]
        public FeatureItemCollection<PaSymbolProject> GetPaSymbolProjects()
        {
            // Symbols reference this surface through FID_PA_SURFACE_PROJ; the collection may be
            // empty.
            FeatureItemCollection<PaSymbolProject> children = FeatureItem.Get<PaSymbolProject, FeatureItemCollection<PaSymbolProject>>(this.Connection, "LM_PA_SYMBOL_PROJ", "FID_PA_SURFACE_PROJ", this.FID);
            return children;
        }

        /// <summary>
		/// Returns the number of child objects to parent featureclass <b>LM_PA_SURFACE_PROJ</b><br />
		/// 
		/// 
		/// </summary>
        public long GetPaSymbolProjectsCount()
        {
			return this.Connection.FeatureClasses["LM_PA_SYMBOL_PROJ"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_PA_SURFACE_PROJ", this.FID));
        }
        #endregion


        #region Item Methods

        /// <summary>
        /// Accepts only LM_PA_SURFACE_PROJ, compared ignoring case, so the projected line class
        /// LM_PA_SURFACE_PROJ_L is rejected.
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            // The guard avoids formatting the message when debug logging is off.
            if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Static check for callers before wrapping a feature; null yields false rather than an
        /// exception.
        /// </summary>
        public static bool IsValidFeature(Feature feature)
        {
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            // Case-insensitive name match, so "lm_pa_surface_proj" also passes; a feature with a
            // null FeatureClass would throw here.
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Creates the feature through the feature class so it belongs to LM_PA_SURFACE_PROJ from
        /// the start; attributes are left unset.
        /// </summary>
        public static PaSurfaceProject CreateNew(TBConnection connection)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A missing feature class raises a typed exception instead of failing later on a null
            // reference.
            if (null == fc)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            Feature feature = fc.CreateFeature();

            return new PaSurfaceProject(feature);
        }

        /// <summary>
        /// Unlike CreateNew, the connection and feature class are not checked, so a null connection
        /// or missing class throws a NullReferenceException; a missing FID returns null.
        /// </summary>
        public static PaSurfaceProject Get(TBConnection connection, Int64 fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);
            if (null == feature)
                return null;
            return new PaSurfaceProject(feature);
        }

        public static FeatureItemCollection<PaSurfaceProject> Get(TBConnection connection, Int64[] fids)
        {
            // Bulk load by FIDs through the shared FeatureItem helper; handling of empty or
            // unknown FIDs is left to that helper.
            return FeatureItem.Get<PaSurfaceProject, FeatureItemCollection<PaSurfaceProject>>(connection, FEATURE_CLASS_NAME, fids);
        }
        #endregion
    }
}
