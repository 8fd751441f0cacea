using System;
using log4net;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using Attribute = Autodesk.Map.IM.Data.Attribute;
namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// Represents a 'Classification' object in FeatureClass 'LM_LC_CLASSIFICATION'. 
	/// 
	/// The following methods can be used to communicate with the database: 
	///		Create a new 'Classification':  LcClassification.CreateNew(TBConnection)
	///		Load a 'Classification' by FID: LcClassification.Get(TBConnection, long fid)
	///		Load a 'Classification' by FIDs: LcClassification.Get(TBConnection, long[] fids)
	/// 
	/// Relation based methods: 
	///		This item references:
	///			'LM_LC_CODE': LcClassification.GetLcCode() 
	///			'LM_LC_SURFACE': LcClassification.GetLcSurface() 
	///	
	/// Attributes present on this object: 
	///		'FID_LC_CODE': LcClassification.LcCodeFID
	///		'FID_LC_SURFACE': LcClassification.LcSurfaceFID
	///		'UFID': LcClassification.UFID
	/// </summary>
	[FeatureItem(FEATURE_CLASS_NAME)]
	public class LcClassification : FeatureItem
	{
		/// <summary>
		/// One logger per wrapper type, shared by all instances, so debug output can be filtered by
		/// class name.
		/// </summary>
		private static readonly ILog Log = LogManager.GetLogger(typeof(LcClassification));
		
		#region Constants
        
		/// <summary>
		/// Name of the FeatureClass 'LM_LC_CLASSIFICATION'. 
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_LC_CLASSIFICATION"; 

		#region Attribute constants
		/// <summary>
		/// Name of the attribute 'FID_LC_CODE'.
		/// </summary>
		/// <remarks>Linked to code list 'LM_LC_CODE', see Relation method: GetLcCode()</remarks>
		public const string ATTRIBUTE_FID_LC_CODE = "FID_LC_CODE";
		/// <summary>
		/// Name of the attribute 'FID_LC_SURFACE'.
		/// </summary>
		/// <remarks>Linked to code list 'LM_LC_SURFACE', see Relation method: GetLcSurface()</remarks>
		public const string ATTRIBUTE_FID_LC_SURFACE = "FID_LC_SURFACE";
		/// <summary>
		/// Name of the attribute 'UFID'.
		/// </summary>
		public const string ATTRIBUTE_UFID = "UFID";
		#endregion
		
		#endregion

		#region Constructor
		/// <summary>
		/// Creates a new instance of the <see cref="LcClassification"/>. 
		/// </summary>
		/// <param name="feature">The feature that is deferred</param>
		public LcClassification(Feature feature) : base(feature)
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
                // A database NULL is returned as null rather than read through ValueLong, so an
                // unset code reference stays distinguishable from a real identifier.
                if (attribute.IsDBNull) return null; 
                return attribute.ValueLong; 
            }
            set
            {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_LC_CODE];
				// Assigning null stores a database NULL, which clears the link to the code list
				// and makes GetLcCode return null.
				attribute.Value = value; 
            }
        }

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
                // A NULL surface reference maps to null here, which is the signal GetLcSurface
                // uses to skip the lookup.
                if (attribute.IsDBNull) return null; 
                return attribute.ValueLong; 
            }
            set
            {
				Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_LC_SURFACE];
				// This only changes the in-memory feature; the new surface reference takes effect
				// in the database once the feature itself is saved.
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
                // UFID is nullable because a freshly created feature may not have it set yet.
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
			// Without a stored reference there is nothing to load, so this returns null before any
			// database access is made.
			if (!(LcCodeFID.HasValue)) return null; 
            // This reads by primary key in the parent class, matching the ParentRelation
            // declaration of FID against FID_LC_CODE.
            return Get<LcCode>(Connection, "LM_LC_CODE", LcCodeFID.Value);
        }

		/// <summary>
		/// Loads the 'Lc Surface' related to this item.
		/// </summary>
		[ParentRelation("LM_LC_SURFACE", "FID", ATTRIBUTE_FID_LC_SURFACE)]
		public LcSurface GetLcSurface()
        {
			// The same null rule as GetLcCode applies: an unset FID_LC_SURFACE yields null, not an
			// exception.
			if (!(LcSurfaceFID.HasValue)) return null; 
            return Get<LcSurface>(Connection, "LM_LC_SURFACE", LcSurfaceFID.Value);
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
			// A null class is reported as invalid instead of throwing, so callers can test
			// candidates without guarding first.
			if (featureClass == null) 
			{ 
				Log.Debug("argument is null");
				return false;
			}
            // The IsDebugEnabled check avoids formatting the message when debug logging is off.
            if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            // The comparison is on the class name only and ignores case, so "lm_lc_classification"
            // and "LM_LC_CLASSIFICATION" both match.
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		#endregion
		
		#region Static methods
		/// <summary>
		/// Checks if the specified <paramref name="feature"/> is a valid LcClassification. 
		/// </summary>
		/// <param name="feature">Feature that must be checked.</param>
		/// <returns>True if <paramref name="feature"/> is a valid LcClassification; otherwise false.</returns>
		public static bool IsValidFeature(Feature feature)
		{
			if (feature == null) 
			{ 
				Log.Debug("argument is null");
				return false;
			}
            // The feature's class is logged as an object here, so the output depends on that
            // type's ToString.
            if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            // This uses the same case-insensitive name rule as IsValidFeatureClass, applied to the
            // feature's own class.
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		#endregion

		#region CRUD
		/// <summary>
		/// Create a new instance of the LcClassification. 
		/// </summary>
		/// <param name="connection">Connection to the database.</param>
		public static LcClassification CreateNew(TBConnection connection)
		{
			// The connection is checked up front so a missing connection fails with a named
			// argument rather than deep inside the lookup.
			if (connection == null) throw new ArgumentNullException("connection");
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME]; 
			// A schema without this feature class fails here with the class name, before any
			// feature is created.
			if (featureClass == null) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME); 
			// The new feature exists only in memory until it is saved through the API.
			Feature feature = featureClass.CreateFeature();
			return new LcClassification(feature);
		}

		/// <summary>
		/// Gets the specified item.
		/// </summary>
		/// <param name="connection">Connection to the database</param>
		/// <param name="fid">FID of the item.</param>
		/// <returns>Item identified by FID or null if not found.</returns>
		public static LcClassification Get(TBConnection connection, long fid)
		{
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME]; 
			Feature feature = featureClass.GetFeature(fid); 
			// An unknown FID gives null rather than an exception, matching the documented return
			// value.
			if (feature == null) return null; 
			return new LcClassification(feature);
		}

		/// <summary>
		/// Gets the specified item.
		/// </summary>
		/// <param name="connection">Connection to the database</param>
		/// <param name="fids">FID of the item.</param>
		/// <returns>Item identified by FID or null if not found.</returns>
		public static FeatureItemCollection<LcClassification> Get(TBConnection connection, long[] fids)
		{
			// Loading goes through the shared base helper, which builds the typed collection for
			// the given FIDs.
			return Get<LcClassification, FeatureItemCollection<LcClassification>>(connection, FEATURE_CLASS_NAME, fids);
		}
		#endregion
	}
}
