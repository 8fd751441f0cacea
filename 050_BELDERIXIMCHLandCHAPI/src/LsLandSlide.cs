using System;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// Wraps one polygon feature of LM_LS_LAND_SLIDE with a date, a numbering link, an
	/// identification, a name and labels.
	/// </summary>
	[FeatureItemAttribute("LM_LS_LAND_SLIDE")]
	public class LsLandSlide : PolygonFeatureItem
	{
    	 #region FeatureClass and Attributes
    	
    	/// <summary>
    	/// Feature Class name of LM_LS_LAND_SLIDE
    	/// </summary>
    	public const string FEATURE_CLASS_NAME = "LM_LS_LAND_SLIDE";
    	
    		/// <summary>
    		/// FID_IDENTND links to LM_ND_NUMBER_DOMAIN, while IDENTIFICATION is a separate free
    		/// text column.
    		/// </summary>
    		public const string ATTRIBUTE_DATE_LEGALIZED = "DATE_LEGALIZED";
		public const string ATTRIBUTE_FID_IDENTND = "FID_IDENTND";
		public const string ATTRIBUTE_IDENTIFICATION = "IDENTIFICATION";
		public const string ATTRIBUTE_NAME = "NAME";
		public const string ATTRIBUTE_UFID = "UFID";
			
    	/// <summary>
    	/// logger for log4net
    	/// </summary>
    	private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(LsLandSlide));
    	
    	#endregion
    	
    	/// <summary>
    	/// The feature's class is not checked here; IsValidFeature or IsValidFeatureClass does
    	/// that.
    	/// </summary>
    	public LsLandSlide (Feature feature) : base(feature)
		{

		}

		#region Attribute Handling

			/// <summary>
		/// Gets or sets the 'DATE_LEGALIZED' mapped attribute of feature LM_LS_LAND_SLIDE
		/// </summary>
		[FeatureAttribute("DATE_LEGALIZED")]
		[AttributeValidationRule(FEATURE_CLASS_NAME, "DATE_LEGALIZED")]
		public DateTime? DateLegalized 
		{
			get 
			{
				Attribute feature_date_legalized = this.Feature.Attributes[LsLandSlide.ATTRIBUTE_DATE_LEGALIZED];
			       // A DB null reads as null, so an unset date is never DateTime.MinValue.
			       if (feature_date_legalized.IsDBNull) 
			       {
			       		return (DateTime?) null;
			       }
			       return feature_date_legalized.ValueDateTime;
			}
			
			set 
			{ 
				Attribute feature_date_legalized = this.Feature.Attributes[LsLandSlide.ATTRIBUTE_DATE_LEGALIZED];
		      	// Setting null stores a database null for the date.
		      	feature_date_legalized.Value = value;
			}
		}
		/// <summary>
		/// Gets or sets the 'FID_IDENTND' mapped attribute of feature LM_LS_LAND_SLIDE
		/// </summary>
		[FeatureAttribute("FID_IDENTND")]
		[AttributeValidationRule(FEATURE_CLASS_NAME, "FID_IDENTND")]
		public long? IdentndFID 
		{
			get 
			{
				Attribute feature_fid_identnd = this.Feature.Attributes[LsLandSlide.ATTRIBUTE_FID_IDENTND];
			       // A missing link reads as null, and GetNdNumberDomain then returns null.
			       if (feature_fid_identnd.IsDBNull) 
			       {
			       		return (long?) null;
			       }
			       return feature_fid_identnd.ValueLong;
			}
			
			set 
			{ 
				Attribute feature_fid_identnd = this.Feature.Attributes[LsLandSlide.ATTRIBUTE_FID_IDENTND];
		      	// Clearing this value detaches the slide from its number domain.
		      	feature_fid_identnd.Value = value;
			}
		}
		/// <summary>
		/// Gets or sets the 'IDENTIFICATION' mapped attribute of feature LM_LS_LAND_SLIDE
		/// </summary>
		[FeatureAttribute("IDENTIFICATION")]
		[AttributeValidationRule(FEATURE_CLASS_NAME, "IDENTIFICATION")]
		public string Identification 
		{
			get 
			{
				Attribute feature_identification = this.Feature.Attributes[LsLandSlide.ATTRIBUTE_IDENTIFICATION];
			       // A DB null reads as a null string, kept apart from an empty one.
			       if (feature_identification.IsDBNull) 
			       {
			       		return null;
			       }
			       return feature_identification.ValueString;
			}
			
			set 
			{ 
				Attribute feature_identification = this.Feature.Attributes[LsLandSlide.ATTRIBUTE_IDENTIFICATION];
		      	feature_identification.Value = value;
			}
		}
		/// <summary>
		/// Gets or sets the 'NAME' mapped attribute of feature LM_LS_LAND_SLIDE
		/// </summary>
		[FeatureAttribute("NAME")]
		[AttributeValidationRule(FEATURE_CLASS_NAME, "NAME")]
		public string Name 
		{
			get 
			{
				Attribute feature_name = this.Feature.Attributes[LsLandSlide.ATTRIBUTE_NAME];
			       // An unset name reads as null.
			       if (feature_name.IsDBNull) 
			       {
			       		return null;
			       }
			       return feature_name.ValueString;
			}
			
			set 
			{ 
				Attribute feature_name = this.Feature.Attributes[LsLandSlide.ATTRIBUTE_NAME];
		      	feature_name.Value = value;
			}
		}
		/// <summary>
		/// Gets or sets the 'UFID' mapped attribute of feature LM_LS_LAND_SLIDE
		/// </summary>
		[FeatureAttribute("UFID")]
		[AttributeValidationRule(FEATURE_CLASS_NAME, "UFID")]
		public long? UFID 
		{
			// This property is named UFID, unlike the Ufid of the other types, though it maps the
			// same column name.
			get 
			{
				Attribute feature_ufid = this.Feature.Attributes[LsLandSlide.ATTRIBUTE_UFID];
			       if (feature_ufid.IsDBNull) 
			       {
			       		return (long?) null;
			       }
			       return feature_ufid.ValueLong;
			}
			
			set 
			{ 
				Attribute feature_ufid = this.Feature.Attributes[LsLandSlide.ATTRIBUTE_UFID];
		      	feature_ufid.Value = value;
			}
		}
		#endregion
    	
		#region Relation Handling
		
				/// <summary>
				/// Parent link: FID_IDENTND refers to FID in LM_ND_NUMBER_DOMAIN.
				/// </summary>
				[ParentRelation("LM_ND_NUMBER_DOMAIN", "FID", "FID_IDENTND")]
		public NdNumberDomain GetNdNumberDomain()
		{
			// Without a stored link no query is made and null is returned.
			if (!this.IdentndFID.HasValue)
				return null;
			return Get<NdNumberDomain>(this.Connection, "LM_ND_NUMBER_DOMAIN", this.IdentndFID.Value);
		}
				
				/// <summary>
				/// Child link: label rows in LM_LS_LAND_SLIDE_TBL refer back through FID_PARENT to
				/// this FID.
				/// </summary>
				[ChildRelation("LM_LS_LAND_SLIDE_TBL", "FID_PARENT", "FID", RelationType.LabelParcel)]
		public FeatureItemCollection<LsLandSlideLabel> GetLsLandSlideLabels()
		{
			// Filters the label table by FID_PARENT equal to this record's FID.
			FeatureItemCollection<LsLandSlideLabel> list = Get<LsLandSlideLabel, FeatureItemCollection<LsLandSlideLabel>>(this.Connection, "LM_LS_LAND_SLIDE_TBL", "FID_PARENT", this.FID);
			
			return list;
		}
				
		#endregion


		/// <summary>
		/// Checks if a given feature class is a valid feature class for the object type LsLandSlide.
		/// </summary>
		/// <param name="featureClass">a feature class object</param>
		/// <returns>true if the feature class is valid for the current type</returns>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A null class returns false instead of throwing.
			if (featureClass == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			
			if (Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			}
			
			// The class name matches whatever its letter case.
			return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		
		/// <summary>
		/// Checks if a given feature is a valid feature for the object type LsLandSlide.
		/// </summary>
		/// <param name="feature">a feature object</param>
		/// <returns>true if the feature is valid</returns>
		public static bool IsValidFeature(Feature feature)
		{
			// Only a null feature is caught; a feature lacking a FeatureClass fails on the name
			// read.
			if (feature == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			
			if (Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
			}
			
			// The check compares the class name only, not geometry or attributes.
			return String.Equals(LsLandSlide.FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		
		#region Static Methods
		
		/// <summary>
		/// Creates a new object of type LsLandSlide
		/// </summary>
		/// <param name="connection">a connection handle</param>
		/// <returns>a new LsLandSlide object</returns>
		/// <exception cref="FeatureClassNotFoundException">is thrown when the feature class LM_LS_LAND_SLIDE is not present in the schema</exception>
		public static LsLandSlide CreateNew(TBConnection connection)
		{
			
			if(connection == null)
			{
				throw new ArgumentNullException("connection");
			}
			
			// A schema missing LM_LS_LAND_SLIDE gives null, turned into
			// FeatureClassNotFoundException below.
			FeatureClass fc = connection.FeatureClasses[LsLandSlide.FEATURE_CLASS_NAME];
			if (fc == null)
			{
				throw new FeatureClassNotFoundException(LsLandSlide.FEATURE_CLASS_NAME);
			}
			
			// The new slide starts with every attribute unset and no labels.
			Feature f = fc.CreateFeature();
			return new LsLandSlide(f);
		}
		
		
		/// <summary>
		/// Returns a LsLandSlide object for a given database feature id
		/// </summary>
		/// <param name="connection">a connection handle</param>
		/// <param name="fid">the unique feature id in the database</param>
		/// <returns>a LsLandSlide object if the feature exists in the database, null
		/// if no feautre with the given id is found</returns>
		public static LsLandSlide Get(TBConnection connection, long fid)
		{
			// No null checks are made, so a missing connection or class throws here or on the next
			// line.
			FeatureClass fc = connection.FeatureClasses[LsLandSlide.FEATURE_CLASS_NAME];
			
			Feature feature = fc.GetFeature(fid);
			// An fid that matches no slide gives null.
			if (feature == null)
			{
				return null;
			}
			return new LsLandSlide(feature);
		}
		
		/// <summary>
		/// Gets a FeatureItemCollection of LsLandSlide objects for a given array of feature ids
		/// </summary>
		/// <param name="connection">the database connection to use</param>
		/// <param name="fids">an array of database feature ids</param>
		/// <returns>a LsLandSlideFeatureItemCollection with the result of the search</returns>
		public static FeatureItemCollection<LsLandSlide> Get(TBConnection connection, long[] fids)
		{
			// Multi-id loading goes through the shared base helper.
			return Get<LsLandSlide, FeatureItemCollection<LsLandSlide>>(connection, LsLandSlide.FEATURE_CLASS_NAME, fids);
		}
		
		#endregion
	}
}
