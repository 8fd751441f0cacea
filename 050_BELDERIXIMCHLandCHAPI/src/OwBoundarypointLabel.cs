/*
 * Wraps a feature of the LM_OW_BOUNDARYPOINT_TBL class as a typed label object. Nullable
 * properties read and write its ID_FONTSIZE, ID_TEXTSTYLE and UFID attributes by name, turning a
 * database NULL into null. The static CreateNew and Get look the class up on a TBConnection and
 * wrap a new or stored feature. IsValidFeature checks a raw feature's class name so callers can
 * test it before wrapping. Child label lines live in LM_OW_BOUNDARYPOINT_TBL_L and are matched on
 * their FID_PARENT value equal to this label's FID, either loaded as a collection or only counted.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data.DataValidation;/*
------------------------------------
Feature Class Object Model LM_OW_BOUNDARYPOINT_TBL
*/


using log4net;
namespace BELDERIX.IM.CH.LandCH.API
{

	[FeatureItem("LM_OW_BOUNDARYPOINT_TBL")]
	public partial class OwBoundarypointLabel : 
		
		LabelFeatureItem
	{
		/// <summary>
		/// Shared by all instances; only the two validators write to it, and only at debug level.
		/// </summary>
		private static ILog					Log = LogManager.GetLogger(typeof(OwBoundarypointLabel/* FeatureClassName = LM_OW_BOUNDARYPOINT_TBL*/));
		/// <summary>
		/// The one table name used by the validators, CreateNew and Get; it equals the string in
		/// the FeatureItem attribute on the class, so the two must be kept in step.
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_OW_BOUNDARYPOINT_TBL";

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
		/// The feature goes unchanged to the LabelFeatureItem base, and every property below reads
		/// or writes its attributes through Feature.
		/// </summary>
		public OwBoundarypointLabel(Feature feature) : base(feature)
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
				// A database NULL comes back as null rather than 0, so an unset font size can be
				// told apart from a stored one.
				if (attribute.IsDBNull) return null; // no default value
				return attribute.ValueLong;
			}
			
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
				// The nullable value is assigned as given, so setting null hands null to the
				// attribute.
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
				// Same NULL-to-null mapping as FontsizeID; the stored number is returned as is,
				// without any check against a set of known styles.
				if (attribute.IsDBNull) return null; // no default value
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
		

		[ChildRelation("LM_OW_BOUNDARYPOINT_TBL_L", "FID", "FID", RelationType.DependentKeys)]
		public FeatureItemCollection< OwBoundarypointLabelLine > GetOwBoundarypointLabelLines()
		{
			// Loads every LM_OW_BOUNDARYPOINT_TBL_L row whose FID_PARENT equals this label's FID.
			// OwBoundarypointLabelLine.GetOwBoundarypointLabel follows the same key back to this
			// label.
			var list  = Get<OwBoundarypointLabelLine,FeatureItemCollection<OwBoundarypointLabelLine>>(this.Connection, "LM_OW_BOUNDARYPOINT_TBL_L","FID_PARENT", FID);
			return list;
		}

		public long GetOwBoundarypointLabelLinesCount()
		{
			// Returns only the number of those lines. For FID 42 the filter string becomes
			// "FID_PARENT" = 42, with the column name in double quotes and the number inserted
			// unquoted.
			return Connection.FeatureClasses["LM_OW_BOUNDARYPOINT_TBL_L"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_PARENT", FID));
		}

		// Validation

		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A null class is logged and rejected with false instead of throwing.
			if (featureClass == null)
			{
				Log.Debug("argument is null");
				return false;
			}
				
			// The IsDebugEnabled guard skips formatting the message when debug logging is off. The
			// comparison ignores case, so a class named lm_ow_boundarypoint_tbl also passes.
			if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, System.StringComparison.InvariantCultureIgnoreCase);
		}

		public static bool IsValidFeature(Feature feature)
		{
			// Static, so a raw Feature can be checked before a wrapper exists; null gives false
			// plus a debug message.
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
		public static OwBoundarypointLabel CreateNew(TBConnection connection)
		{
			// Both a null connection and a connection lacking this feature class end in an
			// exception, never in a null result.
			if (connection == null)
            {
                throw new System.ArgumentNullException("connection");
            }

			var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            // The feature is created by this class's own FeatureClass, so the wrapper starts out
            // bound to the right table.
            var feature = fc.CreateFeature();
            return new OwBoundarypointLabel(feature);
		}

		/// <summary>
        /// Get instance of OwBoundarypointLabel with given FID or null
        /// </summary>
        public static OwBoundarypointLabel Get(TBConnection connection, long fid)
        {
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = fc.GetFeature(fid);
            // Unlike CreateNew, an unknown FID gives null here rather than an exception.
            if (feature == null) return null;
            return new OwBoundarypointLabel(feature);
        }

        public static FeatureItemCollection< OwBoundarypointLabel > Get(TBConnection connection, long[] fids)
        {
            // Fetches all given FIDs in one call through the base class's generic Get, naming this
            // class's table.
            return Get<OwBoundarypointLabel,FeatureItemCollection<OwBoundarypointLabel>>(connection, FEATURE_CLASS_NAME, fids);
        }

		
    }

}
