using System;
using log4net;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using Attribute = Autodesk.Map.IM.Data.Attribute;
namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// Represents a 'Code' object in FeatureClass 'LM_LC_CODE'. 
	/// 
	/// The following methods can be used to communicate with the database: 
	///		Create a new 'Code':  LcCode.CreateNew(TBConnection)
	///		Load a 'Code' by FID: LcCode.Get(TBConnection, long fid)
	///		Load a 'Code' by FIDs: LcCode.Get(TBConnection, long[] fids)
	/// 
	/// Relation based methods: 
	///		The following relations reference this item:
	///			'LM_LC_CLASSIFICATION': LcCode.GetLcClassifications()
	///			'LM_LC_CLASSIFICATION_PROJ': LcCode.GetLcClassificationProjects()
	///	
	/// Attributes present on this object: 
	///		'DESCRIPTION_DE': LcCode.DescriptionDe
	///		'DESCRIPTION_FR': LcCode.DescriptionFr
	///		'LC_CODE': LcCode.Lc_Code
	///		'UFID': LcCode.UFID
	/// </summary>
	[FeatureItem(FEATURE_CLASS_NAME)]
	public class LcCode : FeatureItem
	{
		/// <summary>
		/// One logger per wrapper type, shared by all code-list instances.
		/// </summary>
		private static readonly ILog Log = LogManager.GetLogger(typeof(LcCode));
		
		#region Constants
        
		/// <summary>
		/// Name of the FeatureClass 'LM_LC_CODE'. 
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_LC_CODE"; 

		#region Attribute constants
		/// <summary>
		/// Name of the attribute 'DESCRIPTION_DE'.
		/// </summary>
		public const string ATTRIBUTE_DESCRIPTION_DE = "DESCRIPTION_DE";
		/// <summary>
		/// Name of the attribute 'DESCRIPTION_FR'.
		/// </summary>
		public const string ATTRIBUTE_DESCRIPTION_FR = "DESCRIPTION_FR";
		/// <summary>
		/// Name of the attribute 'LC_CODE'.
		/// </summary>
		public const string ATTRIBUTE_LC_CODE = "LC_CODE";
		/// <summary>
		/// Name of the attribute 'UFID'.
		/// </summary>
		public const string ATTRIBUTE_UFID = "UFID";
		#endregion
		
		#endregion

		#region Constructor
		/// <summary>
		/// Creates a new instance of the <see cref="LcCode"/>. 
		/// </summary>
		/// <param name="feature">The feature that is deferred</param>
		public LcCode(Feature feature) : base(feature)
        {
        }
		#endregion
		
		#region Attribute properties

		/// <summary>
		/// Gets or sets the attribute 'DESCRIPTION_DE'. 
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_DESCRIPTION_DE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DESCRIPTION_DE)]
        public string DescriptionDe
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_DESCRIPTION_DE]; 
                // A NULL German description comes back as null, not as an empty string.
                if (attribute.IsDBNull) return null; 
                return attribute.ValueString; 
            }
            set
            {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_DESCRIPTION_DE];
				// Assigning null stores a database NULL for the German description.
				attribute.Value = value; 
            }
        }

		/// <summary>
		/// Gets or sets the attribute 'DESCRIPTION_FR'. 
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_DESCRIPTION_FR)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DESCRIPTION_FR)]
        public string DescriptionFr
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_DESCRIPTION_FR]; 
                // The French description follows the same NULL-to-null rule as DescriptionDe.
                if (attribute.IsDBNull) return null; 
                return attribute.ValueString; 
            }
            set
            {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_DESCRIPTION_FR];
				attribute.Value = value; 
            }
        }

		/// <summary>
		/// Gets or sets the attribute 'LC_CODE'. 
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_LC_CODE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_LC_CODE)]
        public string Lc_Code
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_LC_CODE]; 
                // A missing code value returns null, so callers must handle an unset LC_CODE.
                if (attribute.IsDBNull) return null; 
                return attribute.ValueString; 
            }
            set
            {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_LC_CODE];
				// The change is staged on the feature and written when the feature is saved.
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
                // UFID is nullable because a newly created code may not have one yet.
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
		/// Get the 'Lc Classification' list related to this item.
		/// </summary>
		[ChildRelation("LM_LC_CLASSIFICATION", "FID", "FID")]
		public FeatureItemCollection<LcClassification> GetLcClassifications()
		{
			// Children are found by matching their FID_LC_CODE column to this item's FID, so
			// classifications that point at another code are excluded.
			FeatureItemCollection<LcClassification> list = Get<LcClassification, FeatureItemCollection<LcClassification>>(Connection, "LM_LC_CLASSIFICATION", "FID_LC_CODE", this.FID);
			return list;
		}
		
		/// <summary>
		/// Get the current count of 'Lc Classification' list  related to this item.
		/// </summary>
		public long GetLcClassificationsCount()
		{
			// The filter is built as "FID_LC_CODE" = FID with the column name quoted; for FID 42
			// it reads "FID_LC_CODE" = 42. It counts matching rows without loading the features.
			return Connection.FeatureClasses["LM_LC_CLASSIFICATION"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_LC_CODE", FID));
		}
		
		/// <summary>
		/// Get the 'Lc Classification Project' list related to this item.
		/// </summary>
		[ChildRelation("LM_LC_CLASSIFICATION_PROJ", "FID", "FID")]
		public FeatureItemCollection<LcClassificationProject> GetLcClassificationProjects()
		{
			// Project classifications use the same FID_LC_CODE column name as the non-project
			// class, so a single code can have children in both.
			FeatureItemCollection<LcClassificationProject> list = Get<LcClassificationProject, FeatureItemCollection<LcClassificationProject>>(Connection, "LM_LC_CLASSIFICATION_PROJ", "FID_LC_CODE", this.FID);
			return list;
		}
		
		/// <summary>
		/// Get the current count of 'Lc Classification Project' list  related to this item.
		/// </summary>
		public long GetLcClassificationProjectsCount()
		{
			// This builds the same quoted filter against LM_LC_CLASSIFICATION_PROJ; for FID 7 it
			// reads "FID_LC_CODE" = 7.
			return Connection.FeatureClasses["LM_LC_CLASSIFICATION_PROJ"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_LC_CODE", FID));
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
			// A null class is reported as invalid and logged, without throwing.
			if (featureClass == null) 
			{ 
				Log.Debug("argument is null");
				return false;
			}
            // The IsDebugEnabled guard avoids formatting the message when debug logging is off.
            if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            // The class name is matched against LM_LC_CODE, ignoring case.
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		#endregion
		
		#region Static methods
		/// <summary>
		/// Checks if the specified <paramref name="feature"/> is a valid LcCode. 
		/// </summary>
		/// <param name="feature">Feature that must be checked.</param>
		/// <returns>True if <paramref name="feature"/> is a valid LcCode; otherwise false.</returns>
		public static bool IsValidFeature(Feature feature)
		{
			if (feature == null) 
			{ 
				Log.Debug("argument is null");
				return false;
			}
            // This logs the FID and the feature class before the name comparison.
            if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            // This uses the same case-insensitive name rule as IsValidFeatureClass, applied to the
            // feature's class.
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		#endregion

		#region CRUD
		/// <summary>
		/// Create a new instance of the LcCode. 
		/// </summary>
		/// <param name="connection">Connection to the database.</param>
		public static LcCode CreateNew(TBConnection connection)
		{
			// A null connection is rejected before any feature class lookup.
			if (connection == null) throw new ArgumentNullException("connection");
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME]; 
			// A missing LM_LC_CODE class throws with its name.
			if (featureClass == null) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME); 
			// The new code exists only in memory until it is saved.
			Feature feature = featureClass.CreateFeature();
			return new LcCode(feature);
		}

		/// <summary>
		/// Gets the specified item.
		/// </summary>
		/// <param name="connection">Connection to the database</param>
		/// <param name="fid">FID of the item.</param>
		/// <returns>Item identified by FID or null if not found.</returns>
		public static LcCode Get(TBConnection connection, long fid)
		{
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME]; 
			Feature feature = featureClass.GetFeature(fid); 
			// An unknown FID yields null.
			if (feature == null) return null; 
			return new LcCode(feature);
		}

		/// <summary>
		/// Gets the specified item.
		/// </summary>
		/// <param name="connection">Connection to the database</param>
		/// <param name="fids">FID of the item.</param>
		/// <returns>Item identified by FID or null if not found.</returns>
		public static FeatureItemCollection<LcCode> Get(TBConnection connection, long[] fids)
		{
			// The base helper loads all the requested FIDs into a typed collection.
			return Get<LcCode, FeatureItemCollection<LcCode>>(connection, FEATURE_CLASS_NAME, fids);
		}
		#endregion
	}
}
