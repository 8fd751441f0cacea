using System;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// Wraps one feature of class LM_LO_TARGET_POINT; the attribute name must match
	/// FEATURE_CLASS_NAME so lookups by class name resolve to this type.
	/// </summary>
	[FeatureItemAttribute("LM_LO_TARGET_POINT")]
	public class LoTargetPoint : PointFeatureItem
	{
    	 #region FeatureClass and Attributes
    	
    	/// <summary>
    	/// Feature Class name of LM_LO_TARGET_POINT
    	/// </summary>
    	public const string FEATURE_CLASS_NAME = "LM_LO_TARGET_POINT";
    	
    		/// <summary>
    		/// These column names are used both by the property accessors and by the relation
    		/// attributes below; renaming one without the other breaks the mapping.
    		/// </summary>
    		public const string ATTRIBUTE_FID_LO_ROAD_SECTION = "FID_LO_ROAD_SECTION";
		public const string ATTRIBUTE_POINT_NUMBER = "POINT_NUMBER";
		public const string ATTRIBUTE_UFID = "UFID";
			
    	/// <summary>
    	/// logger for log4net
    	/// </summary>
    	private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(LoTargetPoint));
    	
    	#endregion
    	
    	/// <summary>
    	/// The feature is passed to the base type unchecked here; its class is judged by
    	/// IsValidFeatureClass, not by this constructor.
    	/// </summary>
    	public LoTargetPoint (Feature feature) : base(feature)
		{

		}

		#region Attribute Handling

			/// <summary>
		/// Gets or sets the 'FID_LO_ROAD_SECTION' mapped attribute of feature LM_LO_TARGET_POINT
		/// </summary>
		[FeatureAttribute("FID_LO_ROAD_SECTION")]
		[AttributeValidationRule(FEATURE_CLASS_NAME, "FID_LO_ROAD_SECTION")]
		public long? LoRoadSectionFID 
		{
			get 
			{
				// A DB null is returned as null rather than read through ValueLong, so callers
				// must test HasValue before using the link.
				Attribute feature_fid_lo_road_section = this.Feature.Attributes[LoTargetPoint.ATTRIBUTE_FID_LO_ROAD_SECTION];
			       if (feature_fid_lo_road_section.IsDBNull) 
			       {
			       		return (long?) null;
			       }
			       return feature_fid_lo_road_section.ValueLong;
			}
			
			set 
			{ 
				Attribute feature_fid_lo_road_section = this.Feature.Attributes[LoTargetPoint.ATTRIBUTE_FID_LO_ROAD_SECTION];
		      	// Assigning null writes a database null, which makes GetLoRoadSection return null.
		      	feature_fid_lo_road_section.Value = value;
			}
		}
		/// <summary>
		/// Gets or sets the 'POINT_NUMBER' mapped attribute of feature LM_LO_TARGET_POINT
		/// </summary>
		[FeatureAttribute("POINT_NUMBER")]
		[AttributeValidationRule(FEATURE_CLASS_NAME, "POINT_NUMBER")]
		public string PointNumber 
		{
			get 
			{
				Attribute feature_point_number = this.Feature.Attributes[LoTargetPoint.ATTRIBUTE_POINT_NUMBER];
			       // A DB null becomes a null string, so an empty string and a missing value stay
			       // distinguishable.
			       if (feature_point_number.IsDBNull) 
			       {
			       		return null;
			       }
			       return feature_point_number.ValueString;
			}
			
			set 
			{ 
				Attribute feature_point_number = this.Feature.Attributes[LoTargetPoint.ATTRIBUTE_POINT_NUMBER];
		      	feature_point_number.Value = value;
			}
		}
		/// <summary>
		/// Gets or sets the 'UFID' mapped attribute of feature LM_LO_TARGET_POINT
		/// </summary>
		[FeatureAttribute("UFID")]
		[AttributeValidationRule(FEATURE_CLASS_NAME, "UFID")]
		public long? Ufid 
		{
			get 
			{
				Attribute feature_ufid = this.Feature.Attributes[LoTargetPoint.ATTRIBUTE_UFID];
			       if (feature_ufid.IsDBNull) 
			       {
			       		return (long?) null;
			       }
			       return feature_ufid.ValueLong;
			}
			
			set 
			{ 
				Attribute feature_ufid = this.Feature.Attributes[LoTargetPoint.ATTRIBUTE_UFID];
		      	feature_ufid.Value = value;
			}
		}
		#endregion
    	
		#region Relation Handling
		
				/// <summary>
				/// Parent link: this record's FID_LO_ROAD_SECTION holds the FID of a row in
				/// LM_LO_ROAD_SECTION.
				/// </summary>
				[ParentRelation("LM_LO_ROAD_SECTION", "FID", "FID_LO_ROAD_SECTION")]
		public LoRoadSection GetLoRoadSection()
		{
			// Without a stored link there is nothing to load, so null is returned instead of
			// querying with a missing key.
			if (!this.LoRoadSectionFID.HasValue)
				return null;
			return Get<LoRoadSection>(this.Connection, "LM_LO_ROAD_SECTION", this.LoRoadSectionFID.Value);
		}
				
				/// <summary>
				/// Child link: labels in LM_LO_TARGET_POINT_TBL point back through FID_PARENT to
				/// this record's FID; a point with no labels yields an empty collection from the
				/// shared lookup.
				/// </summary>
				[ChildRelation("LM_LO_TARGET_POINT_TBL", "FID_PARENT", "FID", RelationType.LabelParcel)]
		public FeatureItemCollection<LoTargetPointLabel> GetLoTargetPointLabels()
		{
			FeatureItemCollection<LoTargetPointLabel> list = Get<LoTargetPointLabel, FeatureItemCollection<LoTargetPointLabel>>(this.Connection, "LM_LO_TARGET_POINT_TBL", "FID_PARENT", this.FID);
			
			return list;
		}
				
		#endregion


		/// <summary>
		/// Checks if a given feature class is a valid feature class for the object type LoTargetPoint.
		/// </summary>
		/// <param name="featureClass">a feature class object</param>
		/// <returns>true if the feature class is valid for the current type</returns>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A null class is reported as invalid rather than thrown, so callers get false.
			if (featureClass == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			
			// Guarded so the class name is only read and formatted when debug logging is on.
			if (Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			}
			
			// The match ignores case, so "lm_lo_target_point" is accepted as this class.
			return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		
		/// <summary>
		/// Checks if a given feature is a valid feature for the object type LoTargetPoint.
		/// </summary>
		/// <param name="feature">a feature object</param>
		/// <returns>true if the feature is valid</returns>
		public static bool IsValidFeature(Feature feature)
		{
			// Null input returns false; a non-null feature whose FeatureClass is null would still
			// fail on the Name read below.
			if (feature == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			
			if (Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
			}
			
			// Only the class name is compared; attribute values are not checked.
			return String.Equals(LoTargetPoint.FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		
		#region Static Methods
		
		/// <summary>
		/// Creates a new object of type LoTargetPoint
		/// </summary>
		/// <param name="connection">a connection handle</param>
		/// <returns>a new LoTargetPoint object</returns>
		/// <exception cref="FeatureClassNotFoundException">is thrown when the feature class LM_LO_TARGET_POINT is not present in the schema</exception>
		public static LoTargetPoint CreateNew(TBConnection connection)
		{
			
			if(connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			
			// A schema without this class yields null here, turned into
			// FeatureClassNotFoundException below.
			FeatureClass fc = connection.FeatureClasses[LoTargetPoint.FEATURE_CLASS_NAME];
			if (fc == null)
			{
				throw new FeatureClassNotFoundException(LoTargetPoint.FEATURE_CLASS_NAME);
			}
			
			// The new feature starts with all attributes unset, so every nullable property reads
			// null until assigned.
			Feature f = fc.CreateFeature();
			return new LoTargetPoint(f);
		}
		
		
		/// <summary>
		/// Returns a LoTargetPoint object for a given database feature id
		/// </summary>
		/// <param name="connection">a connection handle</param>
		/// <param name="fid">the unique feature id in the database</param>
		/// <returns>a LoTargetPoint object if the feature exists in the database, null
		/// if no feautre with the given id is found</returns>
		public static LoTargetPoint Get(TBConnection connection, long fid)
		{
			// Unlike CreateNew, this overload checks neither the connection nor the class for
			// null, so a missing class fails on the next line.
			FeatureClass fc = connection.FeatureClasses[LoTargetPoint.FEATURE_CLASS_NAME];
			
			Feature feature = fc.GetFeature(fid);
			// An unknown fid gives null, not an exception.
			if (feature == null)
			{
				return null;
			}
			return new LoTargetPoint(feature);
		}
		
		/// <summary>
		/// Gets a FeatureItemCollection of LoTargetPoint objects for a given array of feature ids
		/// </summary>
		/// <param name="connection">the database connection to use</param>
		/// <param name="fids">an array of database feature ids</param>
		/// <returns>a LoTargetPointFeatureItemCollection with the result of the search</returns>
		public static FeatureItemCollection<LoTargetPoint> Get(TBConnection connection, long[] fids)
		{
			// Delegates to the shared base lookup; order and handling of unknown ids follow that
			// helper.
			return Get<LoTargetPoint, FeatureItemCollection<LoTargetPoint>>(connection, LoTargetPoint.FEATURE_CLASS_NAME, fids);
		}
		
		#endregion
	}
}
