using System;
using log4net;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// A planning permission of a building project
    /// </summary>
    [FeatureItemAttribute(FEATURE_CLASS_NAME)]
    public class PaPlanningPermission : PointFeatureItem
    {
        /// <summary>
        /// Logger shared by all planning permission wrappers; only used for debug output while
        /// checking types.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(PaPlanningPermission));

        /// <summary>
        /// Class name of planning permissions. PaStakeout links back to it through its
        /// FID_PA_PLANNING_PERMISSION attribute.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_PA_PLANNING_PERMISSION";
        public const string ATTRIBUTE_AUTHORIZED_NUMBER = "AUTHORIZED_NUMBER";
        public const string ATTRIBUTE_DATE_ANNOUNCED = "DATE_ANNOUNCED";
        public const string ATTRIBUTE_DATE_AUTHORIZED = "DATE_AUTHORIZED";
        public const string ATTRIBUTE_DESCRIPTION = "DESCRIPTION";
        public const string ATTRIBUTE_IDENTIFICATION = "IDENTIFICATION";
        public const string ATTRIBUTE_UFID = "UFID";

        /// <summary>
        /// Creates a new instance of the <see cref="PaPlanningPermission">PaPlanningPermission</see> class.
        /// </summary>
        /// <param name="feature">Underlying InfoMaster features, must be of the type LM_PA_PLANNING_PERMISSION</param>
        public PaPlanningPermission(Feature feature) : base(feature)
        {
        }
        /// <summary>
        /// Number with Baupolize                                                                       (DB-Typ: STRING)
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_AUTHORIZED_NUMBER)]
        [AttributeValidationRule("LM_PA_PLANNING_PERMISSION", "AUTHORIZED_NUMBER")]
        public string AuthorizedNumber
        {
            get
            {
                // An empty column reads as null, not as an empty string.
                Attribute attribute = Feature.Attributes[ATTRIBUTE_AUTHORIZED_NUMBER];
                return attribute.IsDBNull ? null : attribute.ValueString;
            }
            set
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_AUTHORIZED_NUMBER];
                // Assigning null writes a DB null into the column.
                attribute.Value = value;
            }
        }
        
        /// <summary>
        /// Date planning project announced                                                             (DB-Typ: DATETIME)
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_DATE_ANNOUNCED)]
        [AttributeValidationRule("LM_PA_PLANNING_PERMISSION", "DATE_ANNOUNCED")]
        public DateTime? DateAnnounced
        {
            get
            {
                // The DB-null check comes first so an unset date gives null instead of a default
                // DateTime.
                Attribute attribute = Feature.Attributes[ATTRIBUTE_DATE_ANNOUNCED];
                return attribute.IsDBNull ? (DateTime?)null : attribute.ValueDateTime;
            }
            set
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_DATE_ANNOUNCED];
                attribute.Value = value;
            }
        }
        
        /// <summary>
        /// Date of authoritative zoning informaiton planning project                                   (DB-Typ: DATETIME)
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_DATE_AUTHORIZED)]
        [AttributeValidationRule("LM_PA_PLANNING_PERMISSION", "DATE_AUTHORIZED")]
        public DateTime? DateAuthorized
        {
            get
            {
                // Same null handling as DateAnnounced: an unset date gives null.
                Attribute attribute = Feature.Attributes[ATTRIBUTE_DATE_AUTHORIZED];
                return attribute.IsDBNull ? (DateTime?)null : attribute.ValueDateTime;
            }
            set
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_DATE_AUTHORIZED];
                attribute.Value = value;
            }
        }
        
        /// <summary>
        /// Description of the planning project                                                         (DB-Typ: STRING)
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_DESCRIPTION)]
        [AttributeValidationRule("LM_PA_PLANNING_PERMISSION", "DESCRIPTION")]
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
        /// Identification code planning project                                                        (DB-Typ: STRING)
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_IDENTIFICATION)]
        [AttributeValidationRule("LM_PA_PLANNING_PERMISSION", "IDENTIFICATION")]
        public string Identification
        {
            get
            {
                // An empty column reads as null.
                Attribute attribute = Feature.Attributes[ATTRIBUTE_IDENTIFICATION];
                return attribute.IsDBNull ? null : attribute.ValueString;
            }
            set
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_IDENTIFICATION];
                attribute.Value = value;
            }
        }
        
        /// <summary>
        /// Projektplanung Identifikationsnummer                                                        (DB-Typ: NUMBER)
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule("LM_PA_PLANNING_PERMISSION", "UFID")]
        public long? Ufid
        {
            get
            {
                // An empty column reads as null.
                Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }
            set
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
                attribute.Value = value;
            }
        }
        /// <title>
        /// Gets the <see cref="PaStakeout">PaStakeout</see>s related to this feature.
        /// </title>
        /// <description>
        /// Child relation: Gets the <see cref="PaStakeout">PaStakeout</see>s related to this feature.
        /// </description>
        /// <remarks>
        /// Attribute my be null.<br />
        /// The foreign key is the attribute "FID_PA_PLANNING_PERMISSION"<br />
        /// </remarks>
        [ChildRelationAttribute("LM_PA_STAKEOUT", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<PaStakeout> GetPaStakeouts()
        {
            // Loads every stakeout whose FID_PA_PLANNING_PERMISSION equals this feature's FID.
            // With no matches the collection is empty.
            FeatureItemCollection<PaStakeout> result = Get<PaStakeout, FeatureItemCollection<PaStakeout>>(
                Connection,
                PaStakeout.FEATURE_CLASS_NAME,
                PaStakeout.ATTRIBUTE_FID_PA_PLANNING_PERMISSION,
                FID);
            
            return result;
        }
        /// <title>
        /// Number of <see cref="PaStakeout">PaStakeout</see> instances related to this feature.
        /// </title>
        /// <description>
        /// Number of <see cref="PaStakeout">PaStakeout</see> instances related to this feature.
        /// </description>
        public long GetPaStakeoutsCount()
        {
            // Counts with the same key as GetPaStakeouts, so the count matches the number of items
            // that method returns. For FID 42 the filter is "FID_PA_PLANNING_PERMISSION" = 42. The
            // column name is double-quoted and the FID goes in as a bare number.
            return Connection.FeatureClasses[PaStakeout.FEATURE_CLASS_NAME].GetFeatureCount(
                 string.Format("\"{0}\" = {1}", PaStakeout.ATTRIBUTE_FID_PA_PLANNING_PERMISSION, FID));
        }
        /// <title>
        /// Gets the <see cref="PaSurfaceProject">PaSurfaceProject</see>s related to this feature.
        /// </title>
        /// <description>
        /// Child relation: Gets the <see cref="PaSurfaceProject">PaSurfaceProject</see>s related to this feature.
        /// </description>
        /// <remarks>
        /// Attribute my be null.<br />
        /// The foreign key is the attribute "FID_PA_PLANNING_PERMISSION"<br />
        /// </remarks>
        [ChildRelationAttribute("LM_PA_SURFACE_PROJ", "FID", "FID", RelationType.OneToMany)]
        public FeatureItemCollection<PaSurfaceProject> GetPaSurfaceProjects()
        {
            // Class and key names are written out as literals here. Renaming them in the schema
            // must change both this method and GetPaSurfaceProjectsCount.
            FeatureItemCollection<PaSurfaceProject> result = Get<PaSurfaceProject, FeatureItemCollection<PaSurfaceProject>>(
                Connection,
                "LM_PA_SURFACE_PROJ",
                "FID_PA_PLANNING_PERMISSION",
                FID);
            
            return result;
        }
        /// <title>
        /// Number of <see cref="PaSurfaceProject">PaSurfaceProject</see> instances related to this feature.
        /// </title>
        /// <description>
        /// Number of <see cref="PaSurfaceProject">PaSurfaceProject</see> instances related to this feature.
        /// </description>
        public long GetPaSurfaceProjectsCount()
        {
            // For FID 42 the filter is "FID_PA_PLANNING_PERMISSION" = 42 on LM_PA_SURFACE_PROJ,
            // the same set that GetPaSurfaceProjects loads.
            return Connection.FeatureClasses["LM_PA_SURFACE_PROJ"].GetFeatureCount(
                 string.Format("\"{0}\" = {1}", "FID_PA_PLANNING_PERMISSION", FID));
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
        /// Creates new instance of a FeatureClass item PaPlanningPermission
        /// </title>
        /// <description>
        /// Creates new instance of a FeatureClass item PaPlanningPermission
        /// </description>
        /// <param name="connection">The database connection</param>
        /// <example>
        /// How to call:
        /// <para>PaPlanningPermission featureItem = PaPlanningPermission.CreateNew(connection);</para>
        /// </example>
        public static PaPlanningPermission CreateNew(TBConnection connection)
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
            
            // The new feature has no attributes set yet. UFID and the other fields are filled by
            // the caller.
            Feature feature = featureClass.CreateFeature();

            return new PaPlanningPermission(feature);
        }
        /// <title>
        /// Get instance of a FeatureClass item PaPlanningPermission
        /// </title>
        /// <description>
        /// Get instance of a FeatureClass item PaPlanningPermission
        /// </description>
        /// <param name="connection">The database connection</param>
        /// <param name="fid">The FID of the feature</param>
        /// <example>
        /// How to call:
        /// <para>PaPlanningPermission featureItem = PaPlanningPermission.Get(connection, fid);</para>
        /// </example>
        public static PaPlanningPermission Get(TBConnection connection, long fid)
        {
            // No checks on connection or class lookup here; only an unknown fid gives null.
            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = featureClass.GetFeature(fid);

            // An unknown fid returns null rather than throwing.
            if (feature == null)
            {
                return null;
            }
            
            return new PaPlanningPermission(feature);
        }

        /// <title>
        /// Get instances of a FeatureClass item <see cref="PaPlanningPermission">PaPlanningPermission</see>
        /// </title>
        /// <description>
        /// Get instances of a FeatureClass item <see cref="PaPlanningPermission">PaPlanningPermission</see>
        /// </description>
        /// <param name="connection">The database connection</param>
        /// <param name="fids">The FID's of the features</param>
        public static FeatureItemCollection<PaPlanningPermission> Get(TBConnection connection, long[] fids)
        {
            // Bulk load of the given fids from LM_PA_PLANNING_PERMISSION through the base class
            // helper.
            return Get<PaPlanningPermission, FeatureItemCollection<PaPlanningPermission>>(connection, FEATURE_CLASS_NAME, fids);
        }
    }
}
