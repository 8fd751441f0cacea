/*
 * Wraps an LM_OW_DPR feature, a compound polygon, with typed access to its area, level,
 * ownership-property key, property index and UFID, each turning a database NULL into null. The
 * class links to two kinds of record. GetOwProperty follows FID_OW_PROPERTY up to one
 * LM_OW_PROPERTY feature. GetOwPropertyDprs and GetOwDprLabels gather rows from LM_OW_PROPERTY_DPR
 * and LM_OW_DPR_TBL whose FID_OW_DPR or FID_PARENT equals this feature's FID. Static CreateNew and
 * Get wrap new or stored features, and the validators accept only class names equal to LM_OW_DPR,
 * ignoring case.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data.DataValidation;/*
------------------------------------
Feature Class Object Model LM_OW_DPR
*/


using log4net;
namespace BELDERIX.IM.CH.LandCH.API
{

	[FeatureItem("LM_OW_DPR")]
	public partial class OwDpr : 
		
		CompoundPolygonFeatureItem
	{
		/// <summary>
		/// Static and read-only, shared by all instances; used only for the validators' debug
		/// output.
		/// </summary>
		private static readonly ILog		Log = LogManager.GetLogger(typeof(OwDpr/* FeatureClassName = LM_OW_DPR*/));
		/// <summary>
		/// Shared by the validators, CreateNew and Get, and equal to the FeatureItem attribute
		/// string; both have to be kept the same.
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_OW_DPR";

		//*************************************************************************
		//*************************************************************************
		//*************************************************************************
		// Attributes 
		/// <summary>
		/// official surface area in square meters (m2).
		/// <para/>(AREA_REGISTER) 
		/// </summary>
		public const string ATTRIBUTE_AREA_REGISTER = "AREA_REGISTER";
		/// <summary>
		/// DPR level using UOM5 (mm).
		/// <para/>(DPR_LEVEL) 
		/// </summary>
		public const string ATTRIBUTE_DPR_LEVEL = "DPR_LEVEL";
		/// <summary>
		/// Foreign key to the related oberwerk ownership property.
		/// <para/>(FID_OW_PROPERTY) 
		/// </summary>
		public const string ATTRIBUTE_FID_OW_PROPERTY = "FID_OW_PROPERTY";
		/// <summary>
		/// property index as on the valuation statement.
		/// <para/>(PROPERTY_INDEX) [1;c30]
		/// </summary>
		public const string ATTRIBUTE_PROPERTY_INDEX = "PROPERTY_INDEX";
		/// <summary>
		/// reference to the Parcel or Swissboundary3D_LV03 feature GUID.
		/// <para/>(UFID) 
		/// </summary>
		public const string ATTRIBUTE_UFID = "UFID";


		/// <summary>
		/// Hands the feature to the CompoundPolygonFeatureItem base; the properties read and write
		/// its attributes through Feature.
		/// </summary>
		public OwDpr(Feature feature) : base(feature)
		{} 


		//*************************************************************************
		//*************************************************************************
		//*************************************************************************
		// Attribute Properties

		/// <summary>
		/// official surface area in square meters (m2).<para/>(AREA_REGISTER)
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_AREA_REGISTER)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_AREA_REGISTER)]
		public double? AreaRegister 
		{
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_AREA_REGISTER];
				// Read through ValueDouble. NULL gives null rather than 0.0, so a registered area
				// of zero can be told apart from one that was never entered.
				if (attribute.IsDBNull) return null; // no default value
				return attribute.ValueDouble;
			}
			
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_AREA_REGISTER];
				// The nullable double is assigned as given; no unit conversion happens here.
				attribute.Value = value;
			}
		}
		

		/// <summary>
		/// DPR level using UOM5 (mm).<para/>(DPR_LEVEL)
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_DPR_LEVEL)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DPR_LEVEL)]
		public double? DprLevel 
		{
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_DPR_LEVEL];
				if (attribute.IsDBNull) return null; // no default value
				// Returned as the stored double with no scaling, so the value stays in whatever
				// unit the column holds.
				return attribute.ValueDouble;
			}
			
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_DPR_LEVEL];
				attribute.Value = value;
			}
		}
		

		/// <summary>
		/// Foreign key to the related oberwerk ownership property.<para/>(FID_OW_PROPERTY)
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_FID_OW_PROPERTY)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_OW_PROPERTY)]
		public long? OwPropertyFID 
		{
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_OW_PROPERTY];
				if (attribute.IsDBNull) return null; // no default value
				// NULL means the polygon is tied to no property, which makes GetOwProperty return
				// null without a query.
				return attribute.ValueLong;
			}
			
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_OW_PROPERTY];
				// Changing this key changes which LM_OW_PROPERTY feature GetOwProperty returns.
				attribute.Value = value;
			}
		}
		

		/// <summary>
		/// property index as on the valuation statement.<para/>(PROPERTY_INDEX) [1;c30]
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_PROPERTY_INDEX)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_PROPERTY_INDEX)]
		public string PropertyIndex 
		{
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_PROPERTY_INDEX];
				if (attribute.IsDBNull) return null; // no default value
				// Read through ValueString; no length or format check is made on the value.
				return attribute.ValueString;
			}
			
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_PROPERTY_INDEX];
				attribute.Value = value;
			}
		}
		

		/// <summary>
		/// reference to the Parcel or Swissboundary3D_LV03 feature GUID.<para/>(UFID)
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_UFID)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
		public long? UFID 
		{
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
				// Same NULL-to-null mapping as the other long attributes; the property name
				// differs in case from the Ufid of the label classes.
				if (attribute.IsDBNull) return null; // no default value
				return attribute.ValueLong;
			}
			
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
				attribute.Value = value;
			}
		}
		

		//*************************************************************************
		//*************************************************************************
		//*************************************************************************
		// Relationships
		

		[ParentRelation("LM_OW_PROPERTY", "FID", "FID_OW_PROPERTY")]
		public OwProperty GetOwProperty()
		{
			// Without a FID_OW_PROPERTY value nothing is looked up.
			if (!OwPropertyFID.HasValue) return null;
			// Loads the parent through the base generic Get by FID; a key of 7 asks LM_OW_PROPERTY
			// for the feature with FID 7.
			return Get< OwProperty>(this.Connection, "LM_OW_PROPERTY", OwPropertyFID.Value);
		}

		[ChildRelation("LM_OW_PROPERTY_DPR", "FID", "FID", RelationType.DependentKeys)]
		public FeatureItemCollection< OwPropertyDpr > GetOwPropertyDprs()
		{
			// Loads every LM_OW_PROPERTY_DPR row whose FID_OW_DPR equals this polygon's FID.
			var list  = Get<OwPropertyDpr,FeatureItemCollection<OwPropertyDpr>>(this.Connection, "LM_OW_PROPERTY_DPR","FID_OW_DPR", FID);
			return list;
		}

		public long GetOwPropertyDprsCount()
		{
			// Counts the same rows without returning them. For FID 42 the filter becomes
			// "FID_OW_DPR" = 42, with the column in double quotes and the number unquoted.
			return Connection.FeatureClasses["LM_OW_PROPERTY_DPR"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_OW_DPR", FID));
		}

		[ChildRelation("LM_OW_DPR_TBL", "FID_PARENT", "FID", RelationType.DependentKeys)]
		public FeatureItemCollection< OwDprLabel > GetOwDprLabels()
		{
			// Label rows point at this polygon through their FID_PARENT column, and each result is
			// wrapped as an OwDprLabel.
			var list  = Get<OwDprLabel,FeatureItemCollection<OwDprLabel>>(this.Connection, "LM_OW_DPR_TBL","FID_PARENT", FID);
			return list;
		}

		// Validation

		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A null class is rejected with false and logged instead of throwing.
			if (featureClass == null)
			{
				Log.Debug("argument is null");
				return false;
			}
				
			// The IsDebugEnabled guard avoids formatting when debug logging is off; the name
			// comparison ignores case.
			if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, System.StringComparison.InvariantCultureIgnoreCase);
		}

		public static bool IsValidFeature(Feature feature)
		{
			// Static, so a raw Feature can be checked before it is wrapped; null gives false.
			if (feature == null)
			{
				Log.Debug("argument is null");
				return false;
			}	
				
			if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
			return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, System.StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Create new Feature and return 
		/// </summary>
		public static OwDpr CreateNew(TBConnection connection)
		{
			// Throws for a null connection and for a connection that has no LM_OW_DPR class, so
			// callers never get a null wrapper here.
			if (connection == null)
            {
                throw new System.ArgumentNullException("connection");
            }

			var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            // Created by the LM_OW_DPR FeatureClass itself, so the wrapper's class check holds
            // from the start.
            var feature = fc.CreateFeature();
            return new OwDpr(feature);
		}

		/// <summary>
        /// Get instance of OwDpr with given FID or null
        /// </summary>
        public static OwDpr Get(TBConnection connection, long fid)
        {
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = fc.GetFeature(fid);
            // An FID with no stored feature yields null, not an exception.
            if (feature == null) return null;
            return new OwDpr(feature);
        }

        public static FeatureItemCollection< OwDpr > Get(TBConnection connection, long[] fids)
        {
            // Passes all FIDs at once to the base generic Get for LM_OW_DPR.
            return Get<OwDpr,FeatureItemCollection<OwDpr>>(connection, FEATURE_CLASS_NAME, fids);
        }

		
    }

}
