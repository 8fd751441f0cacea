using System;
using log4net;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using Attribute = Autodesk.Map.IM.Data.Attribute;
namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// Represents a 'Classification Project' object in FeatureClass 'LM_LC_CLASSIFICATION_PROJ'. 
	/// 
	/// The following methods can be used to communicate with the database: 
	///		Create a new 'Classification Project':  LcClassificationProject.CreateNew(TBConnection)
	///		Load a 'Classification Project' by FID: LcClassificationProject.Get(TBConnection, long fid)
	///		Load a 'Classification Project' by FIDs: LcClassificationProject.Get(TBConnection, long[] fids)
	/// 
	/// Relation based methods: 
	///		This item references:
	///			'LM_LC_CODE': LcClassificationProject.GetLcCode() 
	///			'LM_PA_SURFACE_PROJ': LcClassificationProject.GetPaSurfaceProject() 
	///	
	/// Attributes present on this object: 
	///		'FID_LC_CODE': LcClassificationProject.LcCodeFID
	///		'FID_PA_SURFACE_PROJ': LcClassificationProject.PaSurfaceProjectFID
	///		'UFID': LcClassificationProject.UFID
	/// </summary>
	[FeatureItem(FEATURE_CLASS_NAME)]
	public class LcClassificationProject : FeatureItem
	{
		/// <summary>
		/// One logger per wrapper type lets debug output for project classifications be filtered
		/// separately.
		/// </summary>
		private static readonly ILog Log = LogManager.GetLogger(typeof(LcClassificationProject));
		
		#region Constants
        
		/// <summary>
		/// Name of the FeatureClass 'LM_LC_CLASSIFICATION_PROJ'. 
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_LC_CLASSIFICATION_PROJ"; 

		#region Attribute constants
		/// <summary>
		/// Name of the attribute 'FID_LC_CODE'.
		/// </summary>
		/// <remarks>Linked to code list 'LM_LC_CODE', see Relation method: GetLcCode()</remarks>
		public const string ATTRIBUTE_FID_LC_CODE = "FID_LC_CODE";
		/// <summary>
		/// Name of the attribute 'FID_PA_SURFACE_PROJ'.
		/// </summary>
		/// <remarks>Linked to code list 'LM_PA_SURFACE_PROJ', see Relation method: GetPaSurfaceProject()</remarks>
		public const string ATTRIBUTE_FID_PA_SURFACE_PROJ = "FID_PA_SURFACE_PROJ";
		/// <summary>
		/// Name of the attribute 'UFID'.
		/// </summary>
		public const string ATTRIBUTE_UFID = "UFID";
		#endregion
		
		#endregion

		#region Constructor
		/// <summary>
		/// Creates a new instance of the <see cref="LcClassificationProject"/>. 
		/// </summary>
		/// <param name="feature">The feature that is deferred</param>
		public LcClassificationProject(Feature feature) : base(feature)
        {
        }
		#endregion
		
		#region Attribute properties

		/// <summary>
		/// Gets or sets the attribute 'FID_LC_CODE'. 
		/// </summary>
		/// <remarks>Due to this item having a 1-1 relation with the code list 'LM_LC_CODE', the following methods are also exposed: GetLcCode()</remarks>
		[FeatureAttribute(ATTRIBUTE_FID_LC_CODE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_LC_CODE)]
        public long? LcCodeFID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_LC_CODE]; 
                // A NULL code reference returns null, which GetLcCode relies on to skip the
                // lookup.
                if (attribute.IsDBNull) return null; 
                return attribute.ValueLong; 
            }
            set
            {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_LC_CODE];
				// Setting null writes a database NULL and removes the link to LM_LC_CODE.
				attribute.Value = value; 
            }
        }

		/// <summary>
		/// Gets or sets the attribute 'FID_PA_SURFACE_PROJ'. 
		/// </summary>
		/// <remarks>Due to this item having a 1-1 relation with the code list 'LM_PA_SURFACE_PROJ', the following methods are also exposed: GetPaSurfaceProject()</remarks>
		[FeatureAttribute(ATTRIBUTE_FID_PA_SURFACE_PROJ)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_PA_SURFACE_PROJ)]
        public long? PaSurfaceProjectFID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_PA_SURFACE_PROJ]; 
                // The project surface reference may be unset; null then means there is no
                // LM_PA_SURFACE_PROJ parent.
                if (attribute.IsDBNull) return null; 
                return attribute.ValueLong; 
            }
            set
            {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_PA_SURFACE_PROJ];
				// The value is only staged on the feature and is persisted when the feature is
				// saved.
				attribute.Value = value; 
            }
        }

		/// <summary>
		/// Gets or sets the attribute 'UFID'. 
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_UFID)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public long? UFID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID]; 
                // UFID is nullable because a newly created feature may not have it assigned yet.
                if (attribute.IsDBNull) return null; 
                return attribute.ValueLong; 
            }
            set
            {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
				attribute.Value = value; 
            }
        }

		#endregion

		#region Relation methods

		/// <summary>
		/// Loads the 'Lc Code' related to this item.
		/// </summary>
		[ParentRelation("LM_LC_CODE", "FID", ATTRIBUTE_FID_LC_CODE)]
		public LcCode GetLcCode()
        {
			// Returning null early avoids a database call when no code is referenced.
			if (!(LcCodeFID.HasValue)) return null; 
            // The parent is loaded by its FID, as declared in the ParentRelation attribute.
            return Get<LcCode>(Connection, "LM_LC_CODE", LcCodeFID.Value);
        }

		/// <summary>
		/// Loads the 'Pa Surface Project' related to this item.
		/// </summary>
		[ParentRelation("LM_PA_SURFACE_PROJ", "FID", ATTRIBUTE_FID_PA_SURFACE_PROJ)]
		public PaSurfaceProject GetPaSurfaceProject()
        {
			// An unset FID_PA_SURFACE_PROJ yields null instead of an attempted load.
			if (!(PaSurfaceProjectFID.HasValue)) return null; 
            // The target is the project surface class, not LM_LC_SURFACE, so this wrapper links to
            // project-side data.
            return Get<PaSurfaceProject>(Connection, "LM_PA_SURFACE_PROJ", PaSurfaceProjectFID.Value);
        }

		#endregion

		#region Overrides
		/// <summary>
		/// Tests if the FeatureClass passed as argument is a valid FeatureClass. 
		/// 
		/// Beware that this check is not about equality, but about compatibility: the argument
		/// may be a child class of the FeatureClass; in that case, the method will consider 
		/// this FeatureClass as a valid FeatureClass. 
		/// </summary>
		/// <returns>True if the FeatureClass passed as argument is a valid FeatureClass.</returns>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A null argument counts as invalid and is logged rather than raising an exception.
			if (featureClass == null) 
			{ 
				Log.Debug("argument is null");
				return false;
			}
            // The IsDebugEnabled guard skips string formatting when debug logging is disabled.
            if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            // Validity rests on a case-insensitive match of the class name against
            // LM_LC_CLASSIFICATION_PROJ.
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		#endregion
		
		#region Static methods
		/// <summary>
		/// Checks if the specified <paramref name="feature"/> is a valid LcClassificationProject. 
		/// </summary>
		/// <param name="feature">Feature that must be checked.</param>
		/// <returns>True if <paramref name="feature"/> is a valid LcClassificationProject; otherwise false.</returns>
		public static bool IsValidFeature(Feature feature)
		{
			if (feature == null) 
			{ 
				Log.Debug("argument is null");
				return false;
			}
            // Both the FID and the feature class object are logged, which helps trace which record
            // was rejected.
            if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            // This uses the same case-insensitive name test as IsValidFeatureClass, applied to the
            // feature's class.
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		#endregion

		#region CRUD
		/// <summary>
		/// Create a new instance of the LcClassificationProject. 
		/// </summary>
		/// <param name="connection">Connection to the database.</param>
		public static LcClassificationProject CreateNew(TBConnection connection)
		{
			// The connection is checked before the lookup, so a null connection gives an
			// ArgumentNullException naming the parameter.
			if (connection == null) throw new ArgumentNullException("connection");
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME]; 
			// A missing feature class throws with its name instead of surfacing later as a null
			// dereference.
			if (featureClass == null) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME); 
			// The feature is created in memory and still needs to be saved to exist in the
			// database.
			Feature feature = featureClass.CreateFeature();
			return new LcClassificationProject(feature);
		}

		/// <summary>
		/// Gets the specified item.
		/// </summary>
		/// <param name="connection">Connection to the database</param>
		/// <param name="fid">FID of the item.</param>
		/// <returns>Item identified by FID or null if not found.</returns>
		public static LcClassificationProject Get(TBConnection connection, long fid)
		{
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME]; 
			Feature feature = featureClass.GetFeature(fid); 
			// A FID with no matching record produces null, as the documentation promises.
			if (feature == null) return null; 
			return new LcClassificationProject(feature);
		}

		/// <summary>
		/// Gets the specified item.
		/// </summary>
		/// <param name="connection">Connection to the database</param>
		/// <param name="fids">FID of the item.</param>
		/// <returns>Item identified by FID or null if not found.</returns>
		public static FeatureItemCollection<LcClassificationProject> Get(TBConnection connection, long[] fids)
		{
			// Bulk loading is delegated to the base helper, which returns the typed collection.
			return Get<LcClassificationProject, FeatureItemCollection<LcClassificationProject>>(connection, FEATURE_CLASS_NAME, fids);
		}
		#endregion
	}
}
