using System;
using log4net;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using Attribute = Autodesk.Map.IM.Data.Attribute;
namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// Represents a 'Object Name' object in FeatureClass 'LM_LC_OBJECT_NAME'. 
	/// 
	/// The following methods can be used to communicate with the database: 
	///		Create a new 'Object Name':  LcObjectName.CreateNew(TBConnection)
	///		Load a 'Object Name' by FID: LcObjectName.Get(TBConnection, long fid)
	///		Load a 'Object Name' by FIDs: LcObjectName.Get(TBConnection, long[] fids)
	/// 
	/// Relation based methods: 
	///		This item references:
	///			'LM_LC_SURFACE': LcObjectName.GetLcSurface() 
	///		The following relations reference this item:
	///			'LM_LC_OBJECT_NAME_TBL': LcObjectName.GetLcObjectNameLabels()
	///	
	/// Attributes present on this object: 
	///		'FID_LC_SURFACE': LcObjectName.LcSurfaceFID
	///		'NAME_NUMBER': LcObjectName.NameNumber
	///		'UFID': LcObjectName.UFID
	/// </summary>
	[FeatureItem(FEATURE_CLASS_NAME)]
	public class LcObjectName : FeatureItem
	{
		/// <summary>
		/// One logger per wrapper type, shared by all object-name instances.
		/// </summary>
		private static readonly ILog Log = LogManager.GetLogger(typeof(LcObjectName));
		
		#region Constants
        
		/// <summary>
		/// Name of the FeatureClass 'LM_LC_OBJECT_NAME'. 
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_LC_OBJECT_NAME"; 

		#region Attribute constants
		/// <summary>
		/// Name of the attribute 'FID_LC_SURFACE'.
		/// </summary>
		/// <remarks>Linked to code list 'LM_LC_SURFACE', see Relation method: GetLcSurface()</remarks>
		public const string ATTRIBUTE_FID_LC_SURFACE = "FID_LC_SURFACE";
		/// <summary>
		/// Name of the attribute 'NAME_NUMBER'.
		/// </summary>
		public const string ATTRIBUTE_NAME_NUMBER = "NAME_NUMBER";
		/// <summary>
		/// Name of the attribute 'UFID'.
		/// </summary>
		public const string ATTRIBUTE_UFID = "UFID";
		#endregion
		
		#endregion

		#region Constructor
		/// <summary>
		/// Creates a new instance of the <see cref="LcObjectName"/>. 
		/// </summary>
		/// <param name="feature">The feature that is deferred</param>
		public LcObjectName(Feature feature) : base(feature)
        {
        }
		#endregion
		
		#region Attribute properties

		/// <summary>
		/// Gets or sets the attribute 'FID_LC_SURFACE'. 
		/// </summary>
		/// <remarks>Due to this item having a 1-1 relation with the code list 'LM_LC_SURFACE', the following methods are also exposed: GetLcSurface()</remarks>
		[FeatureAttribute(ATTRIBUTE_FID_LC_SURFACE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_LC_SURFACE)]
        public long? LcSurfaceFID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_LC_SURFACE]; 
                // A NULL surface reference returns null, which GetLcSurface uses to skip loading.
                if (attribute.IsDBNull) return null; 
                return attribute.ValueLong; 
            }
            set
            {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_LC_SURFACE];
				// Assigning null clears the surface link by storing a database NULL.
				attribute.Value = value; 
            }
        }

		/// <summary>
		/// Gets or sets the attribute 'NAME_NUMBER'. 
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_NAME_NUMBER)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_NAME_NUMBER)]
        public string NameNumber
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_NAME_NUMBER]; 
                // NAME_NUMBER is read as a string, and a NULL becomes null rather than an empty
                // string.
                if (attribute.IsDBNull) return null; 
                return attribute.ValueString; 
            }
            set
            {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_NAME_NUMBER];
				// The change is staged on the feature and persisted when the feature is saved.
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
                // UFID is nullable because a new feature may not have it assigned yet.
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
		/// Loads the 'Lc Surface' related to this item.
		/// </summary>
		[ParentRelation("LM_LC_SURFACE", "FID", ATTRIBUTE_FID_LC_SURFACE)]
		public LcSurface GetLcSurface()
        {
			// With no surface referenced, this returns null without a database call.
			if (!(LcSurfaceFID.HasValue)) return null; 
            // The parent surface is loaded by primary key, as declared in the ParentRelation
            // attribute.
            return Get<LcSurface>(Connection, "LM_LC_SURFACE", LcSurfaceFID.Value);
        }
		
		/// <summary>
		/// Get the 'Lc Object Name Label' list related to this item.
		/// </summary>
		[ChildRelation("LM_LC_OBJECT_NAME_TBL", "FID_PARENT", "FID")]
		public FeatureItemCollection<LcObjectNameLabel> GetLcObjectNameLabels()
		{
			// Label rows link back through FID_PARENT rather than a FID_* column, so they are
			// matched on FID_PARENT equal to this FID.
			FeatureItemCollection<LcObjectNameLabel> list = Get<LcObjectNameLabel, FeatureItemCollection<LcObjectNameLabel>>(Connection, "LM_LC_OBJECT_NAME_TBL", "FID_PARENT", this.FID);
			return list;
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
			// A null class is invalid and logged instead of throwing.
			if (featureClass == null) 
			{ 
				Log.Debug("argument is null");
				return false;
			}
            // The IsDebugEnabled guard skips message formatting when debug logging is off.
            if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            // The class name must equal LM_LC_OBJECT_NAME, ignoring case.
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		#endregion
		
		#region Static methods
		/// <summary>
		/// Checks if the specified <paramref name="feature"/> is a valid LcObjectName. 
		/// </summary>
		/// <param name="feature">Feature that must be checked.</param>
		/// <returns>True if <paramref name="feature"/> is a valid LcObjectName; otherwise false.</returns>
		public static bool IsValidFeature(Feature feature)
		{
			if (feature == null) 
			{ 
				Log.Debug("argument is null");
				return false;
			}
            // This logs the FID and the feature class before the comparison.
            if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            // This uses the same case-insensitive name rule as IsValidFeatureClass, applied to the
            // feature's class.
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		#endregion

		#region CRUD
		/// <summary>
		/// Create a new instance of the LcObjectName. 
		/// </summary>
		/// <param name="connection">Connection to the database.</param>
		public static LcObjectName CreateNew(TBConnection connection)
		{
			// A null connection fails immediately, with the parameter named.
			if (connection == null) throw new ArgumentNullException("connection");
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME]; 
			// A missing feature class throws with its name before anything is created.
			if (featureClass == null) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME); 
			// The feature is created in memory and must be saved to persist.
			Feature feature = featureClass.CreateFeature();
			return new LcObjectName(feature);
		}

		/// <summary>
		/// Gets the specified item.
		/// </summary>
		/// <param name="connection">Connection to the database</param>
		/// <param name="fid">FID of the item.</param>
		/// <returns>Item identified by FID or null if not found.</returns>
		public static LcObjectName Get(TBConnection connection, long fid)
		{
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME]; 
			Feature feature = featureClass.GetFeature(fid); 
			// A FID that is not found gives null.
			if (feature == null) return null; 
			return new LcObjectName(feature);
		}

		/// <summary>
		/// Gets the specified item.
		/// </summary>
		/// <param name="connection">Connection to the database</param>
		/// <param name="fids">FID of the item.</param>
		/// <returns>Item identified by FID or null if not found.</returns>
		public static FeatureItemCollection<LcObjectName> Get(TBConnection connection, long[] fids)
		{
			// Loading several FIDs is delegated to the shared base helper.
			return Get<LcObjectName, FeatureItemCollection<LcObjectName>>(connection, FEATURE_CLASS_NAME, fids);
		}
		#endregion
	}
}
