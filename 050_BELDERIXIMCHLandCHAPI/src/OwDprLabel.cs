/*
 * Wraps an LM_OW_DPR_TBL feature, the label that OwDpr.GetOwDprLabels returns for a polygon. Its
 * ID_FONTSIZE, ID_TEXTSTYLE and UFID attributes are exposed as nullable longs. The label's own
 * line-string children live in LM_OW_DPR_TBL_L and are matched on their FID_PARENT column equal to
 * this label's FID, either loaded or only counted. The static members follow the same pattern as
 * OwBoundarypointLabel: CreateNew throws when the connection or class is missing, Get returns null
 * for an unknown FID, and the validators compare class names ignoring case.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data.DataValidation;/*
------------------------------------
Feature Class Object Model LM_OW_DPR_TBL
*/


using log4net;
namespace BELDERIX.IM.CH.LandCH.API
{

	[FeatureItem("LM_OW_DPR_TBL")]
	public partial class OwDprLabel : 
		
		LabelFeatureItem
	{
		/// <summary>
		/// Shared by all instances; written to only by the validators at debug level.
		/// </summary>
		private static ILog					Log = LogManager.GetLogger(typeof(OwDprLabel/* FeatureClassName = LM_OW_DPR_TBL*/));
		/// <summary>
		/// Used by the validators, CreateNew and Get; it equals the FeatureItem attribute string
		/// and must stay equal to it.
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_OW_DPR_TBL";

		//*************************************************************************
		//*************************************************************************
		//*************************************************************************
		// Attributes 
		/// <summary>
		/// <para/>(ID_FONTSIZE) 
		/// </summary>
		public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
		/// <summary>
		/// should be "hard coded": 1 - stehend; 2 - Kurslage; 3 - Kurslage oben; 2 - Kurslage unten
		/// <para/>(ID_TEXTSTYLE) 
		/// </summary>
		public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
		/// <summary>
		/// Fremdsystemschlüssel z.B. GUID des Objekts in der Datensenke.
		/// <para/>(UFID) 
		/// </summary>
		public const string ATTRIBUTE_UFID = "UFID";


		/// <summary>
		/// The feature goes to the LabelFeatureItem base, through which every property below reads
		/// and writes.
		/// </summary>
		public OwDprLabel(Feature feature) : base(feature)
		{} 


		//*************************************************************************
		//*************************************************************************
		//*************************************************************************
		// Attribute Properties

		/// <summary>
		/// <para/>(ID_FONTSIZE)
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_FONTSIZE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_FONTSIZE)]
		public long? FontsizeID 
		{
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
				// NULL yields null, not 0, so an unset font size stays distinguishable.
				if (attribute.IsDBNull) return null; // no default value
				return attribute.ValueLong;
			}
			
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
				// The nullable value is assigned as given, so null is handed on to the attribute.
				attribute.Value = value;
			}
		}
		

		/// <summary>
		/// should be "hard coded": 1 - stehend; 2 - Kurslage; 3 - Kurslage oben; 2 - Kurslage unten<para/>(ID_TEXTSTYLE)
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_ID_TEXTSTYLE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_TEXTSTYLE)]
		public long? TextstyleID 
		{
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
				if (attribute.IsDBNull) return null; // no default value
				// The stored number is returned as is; nothing here checks it against a list of
				// styles.
				return attribute.ValueLong;
			}
			
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
				attribute.Value = value;
			}
		}
		

		/// <summary>
		/// Fremdsystemschlüssel z.B. GUID des Objekts in der Datensenke.<para/>(UFID)
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_UFID)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
		public long? Ufid 
		{
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
				if (attribute.IsDBNull) return null; // no default value
				// A NULL key reads as null instead of 0.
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
		

		[ChildRelation("LM_OW_DPR_TBL_L", "FID", "FID", RelationType.DependentKeys)]
		public FeatureItemCollection< OwDprLabelLine > GetOwDprLabelLines()
		{
			// Loads every LM_OW_DPR_TBL_L row whose FID_PARENT equals this label's FID.
			var list  = Get<OwDprLabelLine,FeatureItemCollection<OwDprLabelLine>>(this.Connection, "LM_OW_DPR_TBL_L","FID_PARENT", FID);
			return list;
		}

		public long GetOwDprLabelLinesCount()
		{
			// Returns only how many such lines exist. For FID 15 the filter becomes "FID_PARENT" =
			// 15, with the column in double quotes.
			return Connection.FeatureClasses["LM_OW_DPR_TBL_L"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_PARENT", FID));
		}

		// Validation

		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A null class is rejected with false and a debug message rather than an exception.
			if (featureClass == null)
			{
				Log.Debug("argument is null");
				return false;
			}
				
			// Formatting happens only when debug logging is on; LM_OW_DPR_TBL matches in any
			// letter case.
			if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, System.StringComparison.InvariantCultureIgnoreCase);
		}

		public static bool IsValidFeature(Feature feature)
		{
			// Static, so a raw Feature can be tested before wrapping; null returns false.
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
		public static OwDprLabel CreateNew(TBConnection connection)
		{
			// A null connection or a connection without LM_OW_DPR_TBL throws, so a returned
			// wrapper always holds a feature.
			if (connection == null)
            {
                throw new System.ArgumentNullException("connection");
            }

			var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            // Created by this table's own FeatureClass, so the wrapper passes its class check from
            // the start.
            var feature = fc.CreateFeature();
            return new OwDprLabel(feature);
		}

		/// <summary>
        /// Get instance of OwDprLabel with given FID or null
        /// </summary>
        public static OwDprLabel Get(TBConnection connection, long fid)
        {
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = fc.GetFeature(fid);
            // An unknown FID gives null rather than an exception.
            if (feature == null) return null;
            return new OwDprLabel(feature);
        }

        public static FeatureItemCollection< OwDprLabel > Get(TBConnection connection, long[] fids)
        {
            // Hands the whole FID array to the base generic Get for LM_OW_DPR_TBL in one call.
            return Get<OwDprLabel,FeatureItemCollection<OwDprLabel>>(connection, FEATURE_CLASS_NAME, fids);
        }

		
    }

}
