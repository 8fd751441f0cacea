using System;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// Wraps one line-string feature of LM_LO_WAY; unlike the point and slide types it has no label
	/// children.
	/// </summary>
	[FeatureItemAttribute("LM_LO_WAY")]
	public class LoWay : LineStringFeatureItem
	{
    	 #region FeatureClass and Attributes
    	
    	/// <summary>
    	/// Feature Class name of LM_LO_WAY
    	/// </summary>
    	public const string FEATURE_CLASS_NAME = "LM_LO_WAY";
    	
    		/// <summary>
    		/// FID_LO_LOCATION is the foreign key GetLoLocation follows; ID_WAY_TYPE holds a type
    		/// id.
    		/// </summary>
    		public const string ATTRIBUTE_FID_LO_LOCATION = "FID_LO_LOCATION";
		public const string ATTRIBUTE_ID_WAY_TYPE = "ID_WAY_TYPE";
		public const string ATTRIBUTE_UFID = "UFID";
			
    	/// <summary>
    	/// logger for log4net
    	/// </summary>
    	private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(LoWay));
    	
    	#endregion
    	
    	/// <summary>
    	/// No class check is done on construction; the feature is handed to the base type as given.
    	/// </summary>
    	public LoWay (Feature feature) : base(feature)
		{

		}

		#region Attribute Handling

			/// <summary>
		/// Gets or sets the 'FID_LO_LOCATION' mapped attribute of feature LM_LO_WAY
		/// </summary>
		[FeatureAttribute("FID_LO_LOCATION")]
		[AttributeValidationRule(FEATURE_CLASS_NAME, "FID_LO_LOCATION")]
		public long? LoLocationFID 
		{
			get 
			{
				Attribute feature_fid_lo_location = this.Feature.Attributes[LoWay.ATTRIBUTE_FID_LO_LOCATION];
			       // A DB null reads as null, so a way with no location gives no LoLocationFID.
			       if (feature_fid_lo_location.IsDBNull) 
			       {
			       		return (long?) null;
			       }
			       return feature_fid_lo_location.ValueLong;
			}
			
			set 
			{ 
				Attribute feature_fid_lo_location = this.Feature.Attributes[LoWay.ATTRIBUTE_FID_LO_LOCATION];
		      	// Assigning null removes the link to the location.
		      	feature_fid_lo_location.Value = value;
			}
		}
		/// <summary>
		/// Gets or sets the 'ID_WAY_TYPE' mapped attribute of feature LM_LO_WAY
		/// </summary>
		[FeatureAttribute("ID_WAY_TYPE")]
		[AttributeValidationRule(FEATURE_CLASS_NAME, "ID_WAY_TYPE")]
		public long? WayTypeID 
		{
			get 
			{
				Attribute feature_id_way_type = this.Feature.Attributes[LoWay.ATTRIBUTE_ID_WAY_TYPE];
			       // An unset way type is returned as null, not 0.
			       if (feature_id_way_type.IsDBNull) 
			       {
			       		return (long?) null;
			       }
			       return feature_id_way_type.ValueLong;
			}
			
			set 
			{ 
				Attribute feature_id_way_type = this.Feature.Attributes[LoWay.ATTRIBUTE_ID_WAY_TYPE];
		      	feature_id_way_type.Value = value;
			}
		}
		/// <summary>
		/// Gets or sets the 'UFID' mapped attribute of feature LM_LO_WAY
		/// </summary>
		[FeatureAttribute("UFID")]
		[AttributeValidationRule(FEATURE_CLASS_NAME, "UFID")]
		public long? Ufid 
		{
			get 
			{
				Attribute feature_ufid = this.Feature.Attributes[LoWay.ATTRIBUTE_UFID];
			       if (feature_ufid.IsDBNull) 
			       {
			       		return (long?) null;
			       }
			       return feature_ufid.ValueLong;
			}
			
			set 
			{ 
				Attribute feature_ufid = this.Feature.Attributes[LoWay.ATTRIBUTE_UFID];
		      	feature_ufid.Value = value;
			}
		}
		#endregion
    	
		#region Relation Handling
		
				/// <summary>
				/// Parent link: FID_LO_LOCATION on this record refers to FID in LM_LO_LOCATION.
				/// </summary>
				[ParentRelation("LM_LO_LOCATION", "FID", "FID_LO_LOCATION")]
		public LoLocation GetLoLocation()
		{
			// No stored link means no query and a null result.
			if (!this.LoLocationFID.HasValue)
				return null;
			return Get<LoLocation>(this.Connection, "LM_LO_LOCATION", this.LoLocationFID.Value);
		}
				
		#endregion


		/// <summary>
		/// Checks if a given feature class is a valid feature class for the object type LoWay.
		/// </summary>
		/// <param name="featureClass">a feature class object</param>
		/// <returns>true if the feature class is valid for the current type</returns>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A null class counts as invalid rather than raising an error.
			if (featureClass == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			
			if (Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			}
			
			// The name comparison ignores case.
			return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		
		/// <summary>
		/// Checks if a given feature is a valid feature for the object type LoWay.
		/// </summary>
		/// <param name="feature">a feature object</param>
		/// <returns>true if the feature is valid</returns>
		public static bool IsValidFeature(Feature feature)
		{
			// Null features return false; the FeatureClass itself is assumed to be set.
			if (feature == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			
			if (Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
			}
			
			// Only the class name decides validity.
			return String.Equals(LoWay.FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		
		#region Static Methods
		
		/// <summary>
		/// Creates a new object of type LoWay
		/// </summary>
		/// <param name="connection">a connection handle</param>
		/// <returns>a new LoWay object</returns>
		/// <exception cref="FeatureClassNotFoundException">is thrown when the feature class LM_LO_WAY is not present in the schema</exception>
		public static LoWay CreateNew(TBConnection connection)
		{
			
			if(connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			
			// A schema without LM_LO_WAY gives null, reported as FeatureClassNotFoundException.
			FeatureClass fc = connection.FeatureClasses[LoWay.FEATURE_CLASS_NAME];
			if (fc == null)
			{
				throw new FeatureClassNotFoundException(LoWay.FEATURE_CLASS_NAME);
			}
			
			// The new way starts with no location and no type set.
			Feature f = fc.CreateFeature();
			return new LoWay(f);
		}
		
		
		/// <summary>
		/// Returns a LoWay object for a given database feature id
		/// </summary>
		/// <param name="connection">a connection handle</param>
		/// <param name="fid">the unique feature id in the database</param>
		/// <returns>a LoWay object if the feature exists in the database, null
		/// if no feautre with the given id is found</returns>
		public static LoWay Get(TBConnection connection, long fid)
		{
			// This lookup skips the null checks that CreateNew makes.
			FeatureClass fc = connection.FeatureClasses[LoWay.FEATURE_CLASS_NAME];
			
			Feature feature = fc.GetFeature(fid);
			// Returns null when no way has this fid.
			if (feature == null)
			{
				return null;
			}
			return new LoWay(feature);
		}
		
		/// <summary>
		/// Gets a FeatureItemCollection of LoWay objects for a given array of feature ids
		/// </summary>
		/// <param name="connection">the database connection to use</param>
		/// <param name="fids">an array of database feature ids</param>
		/// <returns>a LoWayFeatureItemCollection with the result of the search</returns>
		public static FeatureItemCollection<LoWay> Get(TBConnection connection, long[] fids)
		{
			// Loading by several ids is left to the shared base helper.
			return Get<LoWay, FeatureItemCollection<LoWay>>(connection, LoWay.FEATURE_CLASS_NAME, fids);
		}
		
		#endregion
	}
}
