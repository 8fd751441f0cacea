using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;

namespace BELDERIX.IM.CH.LandCH.API
{
	///<summary>
	///Part of LM. AD_MUTPERIMET segment which deviates from LM. AD_SURVEYING_MEASUREMENT.
	///</summary>
	///
	[FeatureItem(FEATURE_CLASS_NAME)]
	public class AdMutperimeter: PolygonFeatureItem
	{
		/// <summary>
    	/// Name of the related FeatureClass: LM_AD_MUTPERIMETER
    	/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_AD_MUTPERIMETER";

		 /// <summary>
    	/// Name of the Attribute: DATE_CREATED
    	/// </summary>
		public const string ATTRIBUTE_DATE_CREATED = "DATE_CREATED";

		 /// <summary>
    	/// Name of the Attribute: DATE_FINALIZED
    	/// </summary>
		public const string ATTRIBUTE_DATE_FINALIZED = "DATE_FINALIZED";

		 /// <summary>
    	/// Name of the Attribute: DATE_LEGALIZED
    	/// </summary>
		public const string ATTRIBUTE_DATE_LEGALIZED = "DATE_LEGALIZED";

		 /// <summary>
    	/// Name of the Attribute: DATE_REGISTERED
    	/// </summary>
		public const string ATTRIBUTE_DATE_REGISTERED = "DATE_REGISTERED";

		 /// <summary>
    	/// Name of the Attribute: DATE1
    	/// </summary>
		public const string ATTRIBUTE_DATE1 = "DATE1";

		 /// <summary>
    	/// Name of the Attribute: DATE2
    	/// </summary>
		public const string ATTRIBUTE_DATE2 = "DATE2";

		 /// <summary>
    	/// Name of the Attribute: DESCRIPTION
    	/// </summary>
		public const string ATTRIBUTE_DESCRIPTION = "DESCRIPTION";

		 /// <summary>
    	/// Name of the Attribute: FID_IDENTND
    	/// </summary>
		public const string ATTRIBUTE_FID_IDENTND = "FID_IDENTND";

		 /// <summary>
    	/// Name of the Attribute: FID_PARENT_MUTPERIMETER
    	/// </summary>
		public const string ATTRIBUTE_FID_PARENT_MUTPERIMETER = "FID_PARENT_MUTPERIMETER";

		 /// <summary>
    	/// Name of the Attribute: ID_EQUIDISTANCE
    	/// </summary>
		public const string ATTRIBUTE_ID_EQUIDISTANCE = "ID_EQUIDISTANCE";

		 /// <summary>
    	/// Name of the Attribute: ID_JOB
    	/// </summary>
		public const string ATTRIBUTE_ID_JOB = "ID_JOB";

		 /// <summary>
    	/// Name of the Attribute: ID_ORIGIN
    	/// </summary>
		public const string ATTRIBUTE_ID_ORIGIN = "ID_ORIGIN";

		 /// <summary>
    	/// Name of the Attribute: ID_STATE
    	/// </summary>
		public const string ATTRIBUTE_ID_STATE = "ID_STATE";

		 /// <summary>
    	/// Name of the Attribute: IDENTIFICATION
    	/// </summary>
		public const string ATTRIBUTE_IDENTIFICATION = "IDENTIFICATION";

		 /// <summary>
    	/// Name of the Attribute: UFID
    	/// </summary>
		public const string ATTRIBUTE_UFID = "UFID";


		/// <summary>
    	///Creates a new instance of AdMutperimeter class. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItem"/>
    	/// </summary>
		/// <param name="feature">Instance of <see cref="Autodesk.Map.IM.Data.Feature"/></param>
    	public AdMutperimeter(Autodesk.Map.IM.Data.Feature feature) : base(feature)
    	{
			
		}
#region ATTRIBUTES

		/// <summary>
    	/// The attribute DateCreated may be null. <see cref="System.Nullable{T}"/>
    	/// </summary>
		[FeatureAttribute(ATTRIBUTE_DATE_CREATED)]
   		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DATE_CREATED)]
		public DateTime? DateCreated
		{
			get
			{
				// The attribute is looked up by its column name on each access, so renaming the
				// constant alone breaks every accessor that uses it.
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_DATE_CREATED];
				// A database NULL must be caught before ValueDateTime is read. Without this check
				// the typed read would return a value instead of null.
				if (attr.IsDBNull) return null;
				return (DateTime?) attr.ValueDateTime;
			}
			set 
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_DATE_CREATED];
				// Assigning null to the nullable value writes a database null, so setting null
				// clears the date rather than storing a default. The value lands on the in-memory
				// feature only; persisting it is the caller's job.
				attr.Value = value;
			}
		}

		/// <summary>
    	/// The attribute DateFinalized may be null. <see cref="System.Nullable{T}"/>
    	/// </summary>
		[FeatureAttribute(ATTRIBUTE_DATE_FINALIZED)]
   		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DATE_FINALIZED)]
		public DateTime? DateFinalized
		{
			get
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_DATE_FINALIZED];
				if (attr.IsDBNull) return null;
				return (DateTime?) attr.ValueDateTime;
			}
			set 
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_DATE_FINALIZED];
				attr.Value = value;
			}
		}

		/// <summary>
    	/// The attribute DateLegalized may be null. <see cref="System.Nullable{T}"/>
    	/// </summary>
		[FeatureAttribute(ATTRIBUTE_DATE_LEGALIZED)]
   		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DATE_LEGALIZED)]
		public DateTime? DateLegalized
		{
			get
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_DATE_LEGALIZED];
				if (attr.IsDBNull) return null;
				return (DateTime?) attr.ValueDateTime;
			}
			set 
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_DATE_LEGALIZED];
				attr.Value = value;
			}
		}

		/// <summary>
    	/// The attribute DateRegistered may be null. <see cref="System.Nullable{T}"/>
    	/// </summary>
		[FeatureAttribute(ATTRIBUTE_DATE_REGISTERED)]
   		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DATE_REGISTERED)]
		public DateTime? DateRegistered
		{
			get
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_DATE_REGISTERED];
				if (attr.IsDBNull) return null;
				return (DateTime?) attr.ValueDateTime;
			}
			set 
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_DATE_REGISTERED];
				attr.Value = value;
			}
		}

		/// <summary>
    	/// The attribute Date1 may be null. <see cref="System.Nullable{T}"/>
    	/// </summary>
		[FeatureAttribute(ATTRIBUTE_DATE1)]
   		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DATE1)]
		public DateTime? Date1
		{
			get
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_DATE1];
				if (attr.IsDBNull) return null;
				return (DateTime?) attr.ValueDateTime;
			}
			set 
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_DATE1];
				attr.Value = value;
			}
		}

		/// <summary>
    	/// The attribute Date2 may be null. <see cref="System.Nullable{T}"/>
    	/// </summary>
		[FeatureAttribute(ATTRIBUTE_DATE2)]
   		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DATE2)]
		public DateTime? Date2
		{
			get
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_DATE2];
				if (attr.IsDBNull) return null;
				return (DateTime?) attr.ValueDateTime;
			}
			set 
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_DATE2];
				attr.Value = value;
			}
		}

		/// <summary>
    	/// The attribute Description may be null. <see cref="System.Nullable{T}"/>
    	/// </summary>
		[FeatureAttribute(ATTRIBUTE_DESCRIPTION)]
   		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DESCRIPTION)]
		public string Description
		{
			get
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_DESCRIPTION];
				// A NULL column gives null here, not an empty string, so callers can tell an unset
				// description from a blank one.
				if (attr.IsDBNull) return null;
				return attr.ValueString;
			}
			set 
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_DESCRIPTION];
				attr.Value = value;
			}
		}

		/// <summary>
    	/// The attribute IdentndFID may be null. <see cref="System.Nullable{T}"/>
    	/// </summary>
		[FeatureAttribute(ATTRIBUTE_FID_IDENTND)]
   		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_IDENTND)]
		public long? IdentndFID
		{
			get
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_FID_IDENTND];
				// FID_IDENTND is the key that GetNdNumberDomain follows. A null here makes that
				// method return null without querying.
				if (attr.IsDBNull) return null;
				return (long?) attr.ValueLong;
			}
			set 
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_FID_IDENTND];
				attr.Value = value;
			}
		}

		/// <summary>
    	/// The attribute ParentMutperimeterFID may be null. <see cref="System.Nullable{T}"/>
    	/// </summary>
		[FeatureAttribute(ATTRIBUTE_FID_PARENT_MUTPERIMETER)]
   		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_PARENT_MUTPERIMETER)]
		public long? ParentMutperimeterFID
		{
			get
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_FID_PARENT_MUTPERIMETER];
				// FID_PARENT_MUTPERIMETER links one perimeter to another in the same class.
				// GetAdMutperimeters queries this column in reverse to list children.
				if (attr.IsDBNull) return null;
				return (long?) attr.ValueLong;
			}
			set 
			{
				// Setting a parent FID changes which perimeter's child list and child count
				// include this feature, once the change is stored.
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_FID_PARENT_MUTPERIMETER];
				attr.Value = value;
			}
		}

		/// <summary>
    	/// The attribute EquidistanceID may be null. <see cref="System.Nullable{T}"/>
    	/// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_EQUIDISTANCE)]
   		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_EQUIDISTANCE)]
		public long? EquidistanceID
		{
			get
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_EQUIDISTANCE];
				if (attr.IsDBNull) return null;
				return (long?) attr.ValueLong;
			}
			set 
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_EQUIDISTANCE];
				attr.Value = value;
			}
		}

		/// <summary>
    	/// The attribute JobID may be null. <see cref="System.Nullable{T}"/>
    	/// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_JOB)]
   		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_JOB)]
		public long? JobID
		{
			get
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_JOB];
				if (attr.IsDBNull) return null;
				return (long?) attr.ValueLong;
			}
			set 
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_JOB];
				attr.Value = value;
			}
		}

		/// <summary>
    	/// The attribute OriginID may be null. <see cref="System.Nullable{T}"/>
    	/// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_ORIGIN)]
   		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_ORIGIN)]
		public long? OriginID
		{
			get
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_ORIGIN];
				if (attr.IsDBNull) return null;
				return (long?) attr.ValueLong;
			}
			set 
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_ORIGIN];
				attr.Value = value;
			}
		}

		/// <summary>
    	/// The attribute StateID may be null. <see cref="System.Nullable{T}"/>
    	/// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_STATE)]
   		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_STATE)]
		public long? StateID
		{
			get
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_STATE];
				if (attr.IsDBNull) return null;
				return (long?) attr.ValueLong;
			}
			set 
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_ID_STATE];
				attr.Value = value;
			}
		}

		/// <summary>
    	/// The attribute Identification may be null. <see cref="System.Nullable{T}"/>
    	/// </summary>
		[FeatureAttribute(ATTRIBUTE_IDENTIFICATION)]
   		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_IDENTIFICATION)]
		public string Identification
		{
			get
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_IDENTIFICATION];
				if (attr.IsDBNull) return null;
				return attr.ValueString;
			}
			set 
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_IDENTIFICATION];
				attr.Value = value;
			}
		}

		/// <summary>
    	/// The attribute UFID may be null. <see cref="System.Nullable{T}"/>
    	/// </summary>
		[FeatureAttribute(ATTRIBUTE_UFID)]
   		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
		public long? UFID
		{
			get
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_UFID];
				// UFID is read like the other long attributes. NULL comes back as null, never as
				// zero.
				if (attr.IsDBNull) return null;
				return (long?) attr.ValueLong;
			}
			set 
			{
				Autodesk.Map.IM.Data.Attribute attr = this.Feature.Attributes[ATTRIBUTE_UFID];
				attr.Value = value;
			}
		}

		#endregion

#region RELATIONS
		
		/// <summary>
    	/// Gets a list of AdCantonBoundary objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="AdCantonBoundary"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_AD_CANTON_BOUNDARY", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<AdCantonBoundary> GetAdCantonBoundarys()
    	{
    		// Children are found by matching their FID_AD_MUTPERIMETER column to this feature's
    		// FID. A perimeter with no linked rows yields an empty collection, and the related
    		// class name must match the one used in the count method below.
    		FeatureItemCollection<AdCantonBoundary> relatedItems = FeatureItem.Get<AdCantonBoundary, FeatureItemCollection<AdCantonBoundary>>(this.Connection, "LM_AD_CANTON_BOUNDARY", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all AdCantonBoundary objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetAdCantonBoundarysCount()
    	{
    		// The count runs a filter on the child class rather than loading the features. For FID
    		// 42 the filter text is "FID_AD_MUTPERIMETER" = 42, with the column quoted and the
    		// number unquoted. The result is a long even though the doc comment says Integer.
    		return this.Connection.FeatureClasses["LM_AD_CANTON_BOUNDARY"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of AdDistrictBoundary objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="AdDistrictBoundary"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_AD_DISTRICT_BOUNDARY", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<AdDistrictBoundary> GetAdDistrictBoundarys()
    	{
    		// Same foreign-key lookup as the other child relations, against the district boundary
    		// class. Keep the class name equal to the one in the count method so list and count
    		// agree.
    		FeatureItemCollection<AdDistrictBoundary> relatedItems = FeatureItem.Get<AdDistrictBoundary, FeatureItemCollection<AdDistrictBoundary>>(this.Connection, "LM_AD_DISTRICT_BOUNDARY", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all AdDistrictBoundary objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetAdDistrictBoundarysCount()
    	{
    		// The filter is built by string formatting, and the value is this feature's numeric
    		// FID. For FID 7 the text is "FID_AD_MUTPERIMETER" = 7.
    		return this.Connection.FeatureClasses["LM_AD_DISTRICT_BOUNDARY"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of AdMunicipBoundProject objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="AdMunicipBoundProject"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_AD_MUNICIP_BOUND_PROJ", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<AdMunicipBoundProject> GetAdMunicipBoundProjects()
    	{
    		FeatureItemCollection<AdMunicipBoundProject> relatedItems = FeatureItem.Get<AdMunicipBoundProject, FeatureItemCollection<AdMunicipBoundProject>>(this.Connection, "LM_AD_MUNICIP_BOUND_PROJ", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all AdMunicipBoundProject objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetAdMunicipBoundProjectsCount()
    	{
    		return this.Connection.FeatureClasses["LM_AD_MUNICIP_BOUND_PROJ"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of AdMunicipBoundary objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="AdMunicipBoundary"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_AD_MUNICIP_BOUNDARY", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<AdMunicipBoundary> GetAdMunicipBoundarys()
    	{
    		FeatureItemCollection<AdMunicipBoundary> relatedItems = FeatureItem.Get<AdMunicipBoundary, FeatureItemCollection<AdMunicipBoundary>>(this.Connection, "LM_AD_MUNICIP_BOUNDARY", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all AdMunicipBoundary objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetAdMunicipBoundarysCount()
    	{
    		return this.Connection.FeatureClasses["LM_AD_MUNICIP_BOUNDARY"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of NdNumberDomain objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="NdNumberDomain"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the table which contains the Attribute this method operates on, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ParentRelation("LM_ND_NUMBER_DOMAIN", "FID", AdMutperimeter.ATTRIBUTE_FID_IDENTND)] 
		public NdNumberDomain GetNdNumberDomain()
    	{
    		// A perimeter with no FID_IDENTND has no number domain. Returning null here avoids
    		// calling the loader with a missing key.
    		if (!this.IdentndFID.HasValue) 
    		{ 
    			return null;
            }
        	// This is the parent side of the relation. The foreign key sits on this feature, so a
        	// single lookup by FID is enough and no filter query is built.
        	return FeatureItem.Get<NdNumberDomain>(this.Connection, "LM_ND_NUMBER_DOMAIN", this.IdentndFID.Value);
    	}


		/// <summary>
    	/// Gets a list of AdMutperimeter objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="AdMutperimeter"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation(FEATURE_CLASS_NAME, "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<AdMutperimeter> GetAdMutperimeters()
    	{
    		// Self-relation: child perimeters are rows of this same class whose
    		// FID_PARENT_MUTPERIMETER equals this feature's FID. This is unlike the other
    		// children, which all link through FID_AD_MUTPERIMETER.
    		FeatureItemCollection<AdMutperimeter> relatedItems = FeatureItem.Get<AdMutperimeter, FeatureItemCollection<AdMutperimeter>>(this.Connection, FEATURE_CLASS_NAME, AdMutperimeter.ATTRIBUTE_FID_PARENT_MUTPERIMETER, this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all AdMutperimeter objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetAdMutperimetersCount()
    	{
    		// Counts the child perimeters with the same parent key as GetAdMutperimeters, so the
    		// count and the list stay in step. For FID 42 the filter reads
    		// "FID_PARENT_MUTPERIMETER" = 42.
    		return this.Connection.FeatureClasses[FEATURE_CLASS_NAME].GetFeatureCount(string.Format("\"{0}\" = {1}", AdMutperimeter.ATTRIBUTE_FID_PARENT_MUTPERIMETER, this.FID));
    	}

    	/// <summary>
    	/// Gets a list of BuHouseEntrance objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="BuHouseEntrance"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_BU_HOUSE_ENTRANCE", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<BuHouseEntrance> GetBuHouseEntrances()
    	{
    		FeatureItemCollection<BuHouseEntrance> relatedItems = FeatureItem.Get<BuHouseEntrance, FeatureItemCollection<BuHouseEntrance>>(this.Connection, "LM_BU_HOUSE_ENTRANCE", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all BuHouseEntrance objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetBuHouseEntrancesCount()
    	{
    		return this.Connection.FeatureClasses["LM_BU_HOUSE_ENTRANCE"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of CpAcp objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="CpAcp"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_CP_ACP", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<CpAcp> GetCpAcps()
    	{
    		FeatureItemCollection<CpAcp> relatedItems = FeatureItem.Get<CpAcp, FeatureItemCollection<CpAcp>>(this.Connection, "LM_CP_ACP", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all CpAcp objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetCpAcpsCount()
    	{
    		return this.Connection.FeatureClasses["LM_CP_ACP"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of CpPcp objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="CpPcp"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_CP_PCP", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<CpPcp> GetCpPcps()
    	{
    		FeatureItemCollection<CpPcp> relatedItems = FeatureItem.Get<CpPcp, FeatureItemCollection<CpPcp>>(this.Connection, "LM_CP_PCP", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all CpPcp objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetCpPcpsCount()
    	{
    		return this.Connection.FeatureClasses["LM_CP_PCP"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of HeContourLine objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="HeContourLine"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_HE_CONTOUR_LINE", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<HeContourLine> GetHeContourLines()
    	{
    		FeatureItemCollection<HeContourLine> relatedItems = FeatureItem.Get<HeContourLine, FeatureItemCollection<HeContourLine>>(this.Connection, "LM_HE_CONTOUR_LINE", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all HeContourLine objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetHeContourLinesCount()
    	{
    		return this.Connection.FeatureClasses["LM_HE_CONTOUR_LINE"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of HeCutOutSurface objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="HeCutOutSurface"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_HE_CUT_OUT_SURFACE", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<HeCutOutSurface> GetHeCutOutSurfaces()
    	{
    		FeatureItemCollection<HeCutOutSurface> relatedItems = FeatureItem.Get<HeCutOutSurface, FeatureItemCollection<HeCutOutSurface>>(this.Connection, "LM_HE_CUT_OUT_SURFACE", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all HeCutOutSurface objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetHeCutOutSurfacesCount()
    	{
    		return this.Connection.FeatureClasses["LM_HE_CUT_OUT_SURFACE"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of HeIndivPoint objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="HeIndivPoint"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_HE_INDIV_POINT", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<HeIndivPoint> GetHeIndivPoints()
    	{
    		FeatureItemCollection<HeIndivPoint> relatedItems = FeatureItem.Get<HeIndivPoint, FeatureItemCollection<HeIndivPoint>>(this.Connection, "LM_HE_INDIV_POINT", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all HeIndivPoint objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetHeIndivPointsCount()
    	{
    		return this.Connection.FeatureClasses["LM_HE_INDIV_POINT"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of HeTerrainEdge objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="HeTerrainEdge"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_HE_TERRAIN_EDGE", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<HeTerrainEdge> GetHeTerrainEdges()
    	{
    		FeatureItemCollection<HeTerrainEdge> relatedItems = FeatureItem.Get<HeTerrainEdge, FeatureItemCollection<HeTerrainEdge>>(this.Connection, "LM_HE_TERRAIN_EDGE", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all HeTerrainEdge objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetHeTerrainEdgesCount()
    	{
    		return this.Connection.FeatureClasses["LM_HE_TERRAIN_EDGE"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of LcSinglePoint objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="LcSinglePoint"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_LC_SINGLE_POINT", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<LcSinglePoint> GetLcSinglePoints()
    	{
    		FeatureItemCollection<LcSinglePoint> relatedItems = FeatureItem.Get<LcSinglePoint, FeatureItemCollection<LcSinglePoint>>(this.Connection, "LM_LC_SINGLE_POINT", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all LcSinglePoint objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetLcSinglePointsCount()
    	{
    		return this.Connection.FeatureClasses["LM_LC_SINGLE_POINT"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of LcSurface objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="LcSurface"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_LC_SURFACE", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<LcSurface> GetLcSurfaces()
    	{
    		FeatureItemCollection<LcSurface> relatedItems = FeatureItem.Get<LcSurface, FeatureItemCollection<LcSurface>>(this.Connection, "LM_LC_SURFACE", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all LcSurface objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetLcSurfacesCount()
    	{
    		return this.Connection.FeatureClasses["LM_LC_SURFACE"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of LoLocality objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="LoLocality"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_LO_LOCALITY", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<LoLocality> GetLoLocalitys()
    	{
    		FeatureItemCollection<LoLocality> relatedItems = FeatureItem.Get<LoLocality, FeatureItemCollection<LoLocality>>(this.Connection, "LM_LO_LOCALITY", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all LoLocality objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetLoLocalitysCount()
    	{
    		return this.Connection.FeatureClasses["LM_LO_LOCALITY"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of LoLocation objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="LoLocation"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_LO_LOCATION", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<LoLocation> GetLoLocations()
    	{
    		FeatureItemCollection<LoLocation> relatedItems = FeatureItem.Get<LoLocation, FeatureItemCollection<LoLocation>>(this.Connection, "LM_LO_LOCATION", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all LoLocation objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetLoLocationsCount()
    	{
    		return this.Connection.FeatureClasses["LM_LO_LOCATION"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of LoNpa6 objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="LoNpa6"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_LO_NPA6", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<LoNpa6> GetLoNpa6s()
    	{
    		FeatureItemCollection<LoNpa6> relatedItems = FeatureItem.Get<LoNpa6, FeatureItemCollection<LoNpa6>>(this.Connection, "LM_LO_NPA6", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all LoNpa6 objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetLoNpa6sCount()
    	{
    		return this.Connection.FeatureClasses["LM_LO_NPA6"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of NaLocalName objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="NaLocalName"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_NA_LOCAL_NAME", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<NaLocalName> GetNaLocalNames()
    	{
    		FeatureItemCollection<NaLocalName> relatedItems = FeatureItem.Get<NaLocalName, FeatureItemCollection<NaLocalName>>(this.Connection, "LM_NA_LOCAL_NAME", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all NaLocalName objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetNaLocalNamesCount()
    	{
    		return this.Connection.FeatureClasses["LM_NA_LOCAL_NAME"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of NaNamedLocality objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="NaNamedLocality"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_NA_NAMED_LOCALITY", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<NaNamedLocality> GetNaNamedLocalitys()
    	{
    		FeatureItemCollection<NaNamedLocality> relatedItems = FeatureItem.Get<NaNamedLocality, FeatureItemCollection<NaNamedLocality>>(this.Connection, "LM_NA_NAMED_LOCALITY", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all NaNamedLocality objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetNaNamedLocalitysCount()
    	{
    		return this.Connection.FeatureClasses["LM_NA_NAMED_LOCALITY"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of NaPlaceName objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="NaPlaceName"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_NA_PLACE_NAME", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<NaPlaceName> GetNaPlaceNames()
    	{
    		FeatureItemCollection<NaPlaceName> relatedItems = FeatureItem.Get<NaPlaceName, FeatureItemCollection<NaPlaceName>>(this.Connection, "LM_NA_PLACE_NAME", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all NaPlaceName objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetNaPlaceNamesCount()
    	{
    		return this.Connection.FeatureClasses["LM_NA_PLACE_NAME"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of OwBoundarypoint objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="OwBoundarypoint"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_OW_BOUNDARYPOINT", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<OwBoundarypoint> GetOwBoundarypoints()
    	{
    		FeatureItemCollection<OwBoundarypoint> relatedItems = FeatureItem.Get<OwBoundarypoint, FeatureItemCollection<OwBoundarypoint>>(this.Connection, "LM_OW_BOUNDARYPOINT", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all OwBoundarypoint objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetOwBoundarypointsCount()
    	{
    		return this.Connection.FeatureClasses["LM_OW_BOUNDARYPOINT"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of OwPropProject objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="OwPropProject"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_OW_PROP_PROJ", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<OwPropProject> GetOwPropProjects()
    	{
    		FeatureItemCollection<OwPropProject> relatedItems = FeatureItem.Get<OwPropProject, FeatureItemCollection<OwPropProject>>(this.Connection, "LM_OW_PROP_PROJ", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all OwPropProject objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetOwPropProjectsCount()
    	{
    		return this.Connection.FeatureClasses["LM_OW_PROP_PROJ"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of PaSurfaceProject objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="PaSurfaceProject"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_PA_SURFACE_PROJ", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<PaSurfaceProject> GetPaSurfaceProjects()
    	{
    		FeatureItemCollection<PaSurfaceProject> relatedItems = FeatureItem.Get<PaSurfaceProject, FeatureItemCollection<PaSurfaceProject>>(this.Connection, "LM_PA_SURFACE_PROJ", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all PaSurfaceProject objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetPaSurfaceProjectsCount()
    	{
    		return this.Connection.FeatureClasses["LM_PA_SURFACE_PROJ"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of PiPipeObject objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="PiPipeObject"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_PI_PIPE_OBJECT", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<PiPipeObject> GetPiPipeObjects()
    	{
    		FeatureItemCollection<PiPipeObject> relatedItems = FeatureItem.Get<PiPipeObject, FeatureItemCollection<PiPipeObject>>(this.Connection, "LM_PI_PIPE_OBJECT", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all PiPipeObject objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetPiPipeObjectsCount()
    	{
    		return this.Connection.FeatureClasses["LM_PI_PIPE_OBJECT"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of PiSignalPoint objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="PiSignalPoint"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_PI_SIGNAL_POINT", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<PiSignalPoint> GetPiSignalPoints()
    	{
    		FeatureItemCollection<PiSignalPoint> relatedItems = FeatureItem.Get<PiSignalPoint, FeatureItemCollection<PiSignalPoint>>(this.Connection, "LM_PI_SIGNAL_POINT", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all PiSignalPoint objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetPiSignalPointsCount()
    	{
    		return this.Connection.FeatureClasses["LM_PI_SIGNAL_POINT"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of PiSinglePoint objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="PiSinglePoint"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_PI_SINGLE_POINT", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<PiSinglePoint> GetPiSinglePoints()
    	{
    		FeatureItemCollection<PiSinglePoint> relatedItems = FeatureItem.Get<PiSinglePoint, FeatureItemCollection<PiSinglePoint>>(this.Connection, "LM_PI_SINGLE_POINT", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all PiSinglePoint objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetPiSinglePointsCount()
    	{
    		return this.Connection.FeatureClasses["LM_PI_SINGLE_POINT"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of PoForestLimit objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="PoForestLimit"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_PO_FOREST_LIMIT", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<PoForestLimit> GetPoForestLimits()
    	{
    		FeatureItemCollection<PoForestLimit> relatedItems = FeatureItem.Get<PoForestLimit, FeatureItemCollection<PoForestLimit>>(this.Connection, "LM_PO_FOREST_LIMIT", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all PoForestLimit objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetPoForestLimitsCount()
    	{
    		return this.Connection.FeatureClasses["LM_PO_FOREST_LIMIT"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of SeServitude objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="SeServitude"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_SE_SERVITUDE", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<SeServitude> GetSeServitudes()
    	{
    		FeatureItemCollection<SeServitude> relatedItems = FeatureItem.Get<SeServitude, FeatureItemCollection<SeServitude>>(this.Connection, "LM_SE_SERVITUDE", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all SeServitude objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetSeServitudesCount()
    	{
    		return this.Connection.FeatureClasses["LM_SE_SERVITUDE"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of SeSinglePoint objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="SeSinglePoint"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_SE_SINGLE_POINT", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<SeSinglePoint> GetSeSinglePoints()
    	{
    		FeatureItemCollection<SeSinglePoint> relatedItems = FeatureItem.Get<SeSinglePoint, FeatureItemCollection<SeSinglePoint>>(this.Connection, "LM_SE_SINGLE_POINT", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all SeSinglePoint objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetSeSinglePointsCount()
    	{
    		return this.Connection.FeatureClasses["LM_SE_SINGLE_POINT"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of SoSingleObject objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="SoSingleObject"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_SO_SINGLE_OBJECT", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<SoSingleObject> GetSoSingleObjects()
    	{
    		FeatureItemCollection<SoSingleObject> relatedItems = FeatureItem.Get<SoSingleObject, FeatureItemCollection<SoSingleObject>>(this.Connection, "LM_SO_SINGLE_OBJECT", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all SoSingleObject objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetSoSingleObjectsCount()
    	{
    		return this.Connection.FeatureClasses["LM_SO_SINGLE_OBJECT"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}

    	/// <summary>
    	/// Gets a list of SoSinglePoint objects linked to this AdMutperimeter object.
    	/// </summary>
		/// <returns>
    	/// A <code>FeatureItemCollection</code> which contains the linked <see cref="SoSinglePoint"/>  objects. <see cref="Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection"/> 
    	/// </returns>
		/// <remarks>
    	/// The default fetch direction for this method is to retrieve the data from the related table which contains the Foreign Key, 
    	/// because the value is readily available via the Attribute in this instance (meaning no additional SQL query is required). 
    	/// If you need to fetch the data from the other direction, please use the generic <code>FeatureItem.Get();</code> method instead.
    	/// </remarks>
		[ChildRelation("LM_SO_SINGLE_POINT", "FID", "FID", RelationType.OneToMany)] 
		public FeatureItemCollection<SoSinglePoint> GetSoSinglePoints()
    	{
    		FeatureItemCollection<SoSinglePoint> relatedItems = FeatureItem.Get<SoSinglePoint, FeatureItemCollection<SoSinglePoint>>(this.Connection, "LM_SO_SINGLE_POINT", "FID_AD_MUTPERIMETER", this.FID);
    		return relatedItems;
    	}

         /// <summary>
    	/// Gets the count of all SoSinglePoint objects linked to this ADMUTPERIMETER object.
    	/// </summary>
		/// <returns>
    	/// An <code>Integer</code> containing the count.
    	/// </returns>
    	public long GetSoSinglePointsCount()
    	{
    		return this.Connection.FeatureClasses["LM_SO_SINGLE_POINT"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_AD_MUTPERIMETER", this.FID));
    	}



#endregion

#region HELPER METHODS

		/// <summary>
		/// Accept a feature class only when its name matches LM_AD_MUTPERIMETER, ignoring case. A
		/// null class is rejected and logged instead of throwing, so callers get false rather than
		/// an exception.
		/// </summary>
		protected override bool IsValidFeatureClass(FeatureClass featureClass) 
		{
			if (featureClass == null) { 
				Log.Debug("argument is null");
				return false; 
			}
			// Formatting the class name happens only when debug output is enabled, which keeps
			// validation cheap in normal runs.
			if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			// The comparison is invariant and ignores case, so "lm_ad_mutperimeter" also matches.
			// A culture-sensitive compare could give a different result under some system locales.
			return string.Equals(AdMutperimeter.FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
		
		/// <summary>
		/// Static check that a raw feature belongs to this class before it is wrapped. The rule
		/// matches IsValidFeatureClass, but the name is read from the feature's own class.
		/// </summary>
		public static bool IsValidFeature(Feature feature) 
		{
			if (feature == null) { 
				Log.Debug("argument is null");
				return false; 
			}
			
			// The IsDebugEnabled guard skips building the format arguments when debug logging is
			// off, because this check may run once per feature.
			if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
			// The feature's FeatureClass is dereferenced without a null check, so a feature with
			// no class would throw here rather than return false.
			return string.Equals(AdMutperimeter.FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Create a new, empty perimeter feature in the connection's LM_AD_MUTPERIMETER class.
		/// Every attribute starts unset, so each nullable getter returns null until a value is
		/// assigned.
		/// </summary>
		public static AdMutperimeter CreateNew(TBConnection connection) 
		{
			// Fail early with the parameter name. Without this check the class lookup below would
			// throw a less specific exception.
			if (connection == null) { throw new ArgumentNullException("connection"); }
			FeatureClass fc = connection.FeatureClasses[AdMutperimeter.FEATURE_CLASS_NAME];
			// A connection whose data model lacks this feature class is reported by class name
			// rather than as a null dereference on CreateFeature.
			if (fc == null) { throw new FeatureClassNotFoundException(AdMutperimeter.FEATURE_CLASS_NAME); }
			Feature newFeature = fc.CreateFeature();
			return new AdMutperimeter(newFeature);
		}

		/// <summary>
		/// Load one perimeter by FID. Unlike CreateNew, nothing checks the connection or the
		/// feature class first, so a null connection fails on the first access. It returns null
		/// only when GetFeature yields no feature for the FID.
		/// </summary>
		public static AdMutperimeter Get(TBConnection connection, long fid ) 
		{
			FeatureClass fc = connection.FeatureClasses[AdMutperimeter.FEATURE_CLASS_NAME];
			Autodesk.Map.IM.Data.Feature dataFeature = fc.GetFeature(fid);
			// A missing FID gives null rather than a wrapper around nothing, so callers must test
			// the result before they use it.
			if (dataFeature == null) return null;
			return new AdMutperimeter(dataFeature);
		}

    	/// <summary>
    	/// Batch load by FID array. The generic loader does the lookup, so the rules for empty
    	/// arrays, duplicates and FIDs that match no row are those of FeatureItem.Get and are not
    	/// checked here.
    	/// </summary>
    	public static FeatureItemCollection<AdMutperimeter> Get(TBConnection connection, long[] fids ) 
    	{
    		return FeatureItem.Get<AdMutperimeter, FeatureItemCollection<AdMutperimeter>>(connection, AdMutperimeter.FEATURE_CLASS_NAME,fids );
    	}

#endregion
		/// <summary>
		/// One shared logger for the class. The validation helpers log null arguments at debug
		/// level only, and they never throw for them.
		/// </summary>
		private static readonly ILog Log = LogManager.GetLogger(typeof(AdMutperimeter));
	}
}
