using System;
using log4net;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// Gesteck, welches im Profil kontrolliert wird 
    /// </summary>
    [FeatureItemAttribute(FEATURE_CLASS_NAME)]
    public class PaStakeout : FeatureItem
    {
        /// <summary>
        /// Logger shared by all stakeout wrappers; only used for debug output while checking types.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(PaStakeout));

        /// <summary>
        /// Class name of stakeouts. Its FID_PA_PLANNING_PERMISSION column is the key that
        /// PaPlanningPermission uses to find its children.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_PA_STAKEOUT";
        public const string ATTRIBUTE_DESCRIPTION = "DESCRIPTION";
        /// <summary>
        /// Foreign key to LM_BU_BUILDING. GetBuBuilding only follows it when it is set.
        /// </summary>
        public const string ATTRIBUTE_FID_BU_BUILDING = "FID_BU_BUILDING";
        /// <summary>
        /// Foreign key to LM_PA_PLANNING_PERMISSION. PaPlanningPermission builds its child query
        /// and its count filter from this constant.
        /// </summary>
        public const string ATTRIBUTE_FID_PA_PLANNING_PERMISSION = "FID_PA_PLANNING_PERMISSION";

        /// <summary>
        /// Creates a new instance of the <see cref="PaStakeout">PaStakeout</see> class.
        /// </summary>
        /// <param name="feature">Underlying InfoMaster features, must be of the type LM_PA_STAKEOUT</param>
        public PaStakeout(Feature feature) : base(feature)
        {
        }
        /// <summary>
        /// Description for each stakeout                                                               (DB-Typ: STRING)
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_DESCRIPTION)]
        [AttributeValidationRule("LM_PA_STAKEOUT", "DESCRIPTION")]
        public string Description
        {
            get
            {
                // An empty column reads as null.
                Attribute attribute = Feature.Attributes[ATTRIBUTE_DESCRIPTION];
                return attribute.IsDBNull ? null : attribute.ValueString;
            }
            set
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_DESCRIPTION];
                attribute.Value = value;
            }
        }
        
        /// <summary>
        /// Bezihungsattribut zur Klasse LM_BU_BUILDING (DB-Typ: NUMBER)
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_BU_BUILDING)]
        [AttributeValidationRule("LM_PA_STAKEOUT", "FID_BU_BUILDING")]
        public long? BuBuildingFID
        {
            get
            {
                // The DB-null check comes first so an unlinked stakeout gives null and not a typed
                // value.
                Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_BU_BUILDING];
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }
            set
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_BU_BUILDING];
                // Setting null removes the building link, and GetBuBuilding then returns null.
                attribute.Value = value;
            }
        }
        
        /// <summary>
        /// Bezihungsattribut zur Klasse LM_PA_PLANNING_PERMISSION (DB-Typ: NUMBER)
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_PA_PLANNING_PERMISSION)]
        [AttributeValidationRule("LM_PA_STAKEOUT", "FID_PA_PLANNING_PERMISSION")]
        public long? PaPlanningPermissionFID
        {
            get
            {
                // An empty key reads as null, which means the stakeout has no planning permission.
                Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_PA_PLANNING_PERMISSION];
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }
            set
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_PA_PLANNING_PERMISSION];
                // Setting null detaches the stakeout. It then drops out of the parent's
                // GetPaStakeouts and its count.
                attribute.Value = value;
            }
        }
        /// <title>
        /// Gets the <see cref="BuBuilding">BuBuilding</see> related to this feature.
        /// </title>
        /// <description>
        /// Parent relation: Gets the <see cref="BuBuilding">BuBuilding</see> related to this feature.
        /// </description>
        /// <remarks>
        /// Attribute my be null.<br />
        /// The foreign key is the attribute "FID_BU_BUILDING"<br />
        /// </remarks>
        [ParentRelationAttribute("LM_BU_BUILDING", "FID","FID_BU_BUILDING")]
        public BuBuilding GetBuBuilding()
        {
            // An unset key returns null without querying the database.
            if (!BuBuildingFID.HasValue)
            {
                return null;
            }
            
            // The class name is a literal here, unlike GetPaPlanningPermission, which uses the
            // constant.
            return Get<BuBuilding>(Connection, "LM_BU_BUILDING", BuBuildingFID.Value);
        }
        /// <title>
        /// Gets the <see cref="PaPlanningPermission">PaPlanningPermission</see> related to this feature.
        /// </title>
        /// <description>
        /// Parent relation: Gets the <see cref="PaPlanningPermission">PaPlanningPermission</see> related to this feature.
        /// </description>
        /// <remarks>
        /// Attribute my be null.<br />
        /// The foreign key is the attribute "FID_PA_PLANNING_PERMISSION"<br />
        /// </remarks>
        [ParentRelationAttribute("LM_PA_PLANNING_PERMISSION", "FID","FID_PA_PLANNING_PERMISSION")]
        public PaPlanningPermission GetPaPlanningPermission()
        {
            // An unset key returns null without querying the database.
            if (!PaPlanningPermissionFID.HasValue)
            {
                return null;
            }
            
            // Looks the parent up by the stored FID through the base class helper.
            return Get<PaPlanningPermission>(Connection, PaPlanningPermission.FEATURE_CLASS_NAME, PaPlanningPermissionFID.Value);
        }
        /// <title>
        /// Gets the <see cref="PaStakeoutLine">PaStakeoutLine</see>s related to this feature.
        /// </title>
        /// <description>
        /// Child relation: Gets the <see cref="PaStakeoutLine">PaStakeoutLine</see>s related to this feature.
        /// </description>
        /// <remarks>
        /// Attribute my be null.<br />
        /// The foreign key is the attribute "FID_PA_STAKEOUT"<br />
        /// </remarks>
        [ChildRelationAttribute("LM_PA_STAKEOUT_LINE", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<PaStakeoutLine> GetPaStakeoutLines()
        {
            // Loads every stakeout line whose FID_PA_STAKEOUT equals this FID. With no matches the
            // collection is empty.
            FeatureItemCollection<PaStakeoutLine> result = Get<PaStakeoutLine, FeatureItemCollection<PaStakeoutLine>>(
                Connection,
                "LM_PA_STAKEOUT_LINE",
                "FID_PA_STAKEOUT",
                FID);
            
            return result;
        }
        /// <title>
        /// Number of <see cref="PaStakeoutLine">PaStakeoutLine</see> instances related to this feature.
        /// </title>
        /// <description>
        /// Number of <see cref="PaStakeoutLine">PaStakeoutLine</see> instances related to this feature.
        /// </description>
        public long GetPaStakeoutLinesCount()
        {
            // Uses the same class and key as GetPaStakeoutLines. For FID 7 the filter is
            // "FID_PA_STAKEOUT" = 7.
            return Connection.FeatureClasses["LM_PA_STAKEOUT_LINE"].GetFeatureCount(
                 string.Format("\"{0}\" = {1}", "FID_PA_STAKEOUT", FID));
        }
        /// <title>
        /// Gets the <see cref="PaStakeoutPoint">PaStakeoutPoint</see>s related to this feature.
        /// </title>
        /// <description>
        /// Child relation: Gets the <see cref="PaStakeoutPoint">PaStakeoutPoint</see>s related to this feature.
        /// </description>
        /// <remarks>
        /// Attribute my be null.<br />
        /// The foreign key is the attribute "FID_PA_STAKEOUT"<br />
        /// </remarks>
        [ChildRelationAttribute("LM_PA_STAKEOUT_POINT", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<PaStakeoutPoint> GetPaStakeoutPoints()
        {
            // Loads every stakeout point whose FID_PA_STAKEOUT equals this FID. With no matches
            // the collection is empty.
            FeatureItemCollection<PaStakeoutPoint> result = Get<PaStakeoutPoint, FeatureItemCollection<PaStakeoutPoint>>(
                Connection,
                "LM_PA_STAKEOUT_POINT",
                "FID_PA_STAKEOUT",
                FID);
            
            return result;
        }
        /// <title>
        /// Number of <see cref="PaStakeoutPoint">PaStakeoutPoint</see> instances related to this feature.
        /// </title>
        /// <description>
        /// Number of <see cref="PaStakeoutPoint">PaStakeoutPoint</see> instances related to this feature.
        /// </description>
        public long GetPaStakeoutPointsCount()
        {
            // Uses the same key as GetPaStakeoutPoints, so the count matches the number of items
            // that method returns. For FID 7 the filter is "FID_PA_STAKEOUT" = 7.
            return Connection.FeatureClasses["LM_PA_STAKEOUT_POINT"].GetFeatureCount(
                 string.Format("\"{0}\" = {1}", "FID_PA_STAKEOUT", FID));
        }
        /// <title>
        /// Gets the <see cref="PaStakeoutSurface">PaStakeoutSurface</see>s related to this feature.
        /// </title>
        /// <description>
        /// Child relation: Gets the <see cref="PaStakeoutSurface">PaStakeoutSurface</see>s related to this feature.
        /// </description>
        /// <remarks>
        /// Attribute my be null.<br />
        /// The foreign key is the attribute "FID_PA_STAKEOUT"<br />
        /// </remarks>
        [ChildRelationAttribute("LM_PA_STAKEOUT_SURFACE", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<PaStakeoutSurface> GetPaStakeoutSurfaces()
        {
            // Loads every stakeout surface whose FID_PA_STAKEOUT equals this FID. With no matches
            // the collection is empty.
            FeatureItemCollection<PaStakeoutSurface> result = Get<PaStakeoutSurface, FeatureItemCollection<PaStakeoutSurface>>(
                Connection,
                "LM_PA_STAKEOUT_SURFACE",
                "FID_PA_STAKEOUT",
                FID);
            
            return result;
        }
        /// <title>
        /// Number of <see cref="PaStakeoutSurface">PaStakeoutSurface</see> instances related to this feature.
        /// </title>
        /// <description>
        /// Number of <see cref="PaStakeoutSurface">PaStakeoutSurface</see> instances related to this feature.
        /// </description>
        public long GetPaStakeoutSurfacesCount()
        {
            // Uses the same key as GetPaStakeoutSurfaces. For FID 7 the filter is
            // "FID_PA_STAKEOUT" = 7 on LM_PA_STAKEOUT_SURFACE.
            return Connection.FeatureClasses["LM_PA_STAKEOUT_SURFACE"].GetFeatureCount(
                 string.Format("\"{0}\" = {1}", "FID_PA_STAKEOUT", FID));
        }
        /// <summary>
        /// Null gives false instead of throwing, and the name match ignores case.
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // The guard skips building the log message when debug logging is off.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }

            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Static type check before wrapping. Null gives false, and the name is compared ignoring
        /// case.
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
                Log.DebugFormat(
                    "Validate feature {0} fc: {1}", 
                    feature.FID, 
                    feature.FeatureClass);
            }

            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <title>
        /// Creates new instance of a FeatureClass item PaStakeout
        /// </title>
        /// <description>
        /// Creates new instance of a FeatureClass item PaStakeout
        /// </description>
        /// <param name="connection">The database connection</param>
        /// <example>
        /// How to call:
        /// <para>PaStakeout featureItem = PaStakeout.CreateNew(connection);</para>
        /// </example>
        public static PaStakeout CreateNew(TBConnection connection)
        {
            // A missing connection fails at once with the parameter name.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            
            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A class absent from the connection raises FeatureClassNotFoundException.
            if (featureClass == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            
            // The new stakeout has both foreign keys unset, so its parent getters return null
            // until they are assigned.
            Feature feature = featureClass.CreateFeature();

            return new PaStakeout(feature);
        }
        /// <title>
        /// Get instance of a FeatureClass item PaStakeout
        /// </title>
        /// <description>
        /// Get instance of a FeatureClass item PaStakeout
        /// </description>
        /// <param name="connection">The database connection</param>
        /// <param name="fid">The FID of the feature</param>
        /// <example>
        /// How to call:
        /// <para>PaStakeout featureItem = PaStakeout.Get(connection, fid);</para>
        /// </example>
        public static PaStakeout Get(TBConnection connection, long fid)
        {
            // No checks on connection or class lookup here; only an unknown fid gives null.
            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = featureClass.GetFeature(fid);

            // An unknown fid returns null rather than throwing.
            if (feature == null)
            {
                return null;
            }
            
            return new PaStakeout(feature);
        }

        /// <title>
        /// Get instances of a FeatureClass item <see cref="PaStakeout">PaStakeout</see>
        /// </title>
        /// <description>
        /// Get instances of a FeatureClass item <see cref="PaStakeout">PaStakeout</see>
        /// </description>
        /// <param name="connection">The database connection</param>
        /// <param name="fids">The FID's of the features</param>
        public static FeatureItemCollection<PaStakeout> Get(TBConnection connection, long[] fids)
        {
            // Bulk load of the given fids from LM_PA_STAKEOUT through the base class helper.
            return Get<PaStakeout, FeatureItemCollection<PaStakeout>>(connection, FEATURE_CLASS_NAME, fids);
        }
    }
}
