/*
 * Wraps a feature of LM_OW_BOUNDARYPOINT_TBL_L, a line string that belongs to a boundary point
 * label. Its FID_PARENT and UFID attributes are exposed as nullable longs, read and written by
 * attribute name. The parent is found by loading the LM_OW_BOUNDARYPOINT_TBL feature whose FID
 * equals FID_PARENT, the reverse of OwBoundarypointLabel.GetOwBoundarypointLabelLines. Static
 * CreateNew and Get wrap new or stored features of this class, and both validators compare class
 * names without regard to case.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data.DataValidation;/*
------------------------------------
Feature Class Object Model LM_OW_BOUNDARYPOINT_TBL_L
*/


using log4net;
namespace BELDERIX.IM.CH.LandCH.API
{

	[FeatureItem("LM_OW_BOUNDARYPOINT_TBL_L")]
	public partial class OwBoundarypointLabelLine : 
		
		LineStringFeatureItem
	{
		/// <summary>
		/// Static and read-only, shared by all instances; the validators write their debug messages
		/// here.
		/// </summary>
		private static readonly ILog		Log = LogManager.GetLogger(typeof(OwBoundarypointLabelLine/* FeatureClassName = LM_OW_BOUNDARYPOINT_TBL_L*/));
		/// <summary>
		/// Used by the validators, CreateNew and Get, and equal to the FeatureItem attribute
		/// string, so both have to change together.
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_OW_BOUNDARYPOINT_TBL_L";

		//*************************************************************************
		//*************************************************************************
		//*************************************************************************
		// Attributes 
		/// <summary>
		/// FID of related Parent object.
		/// <para/>(FID_PARENT) 
		/// </summary>
		public const string ATTRIBUTE_FID_PARENT = "FID_PARENT";
		/// <summary>
		/// reference to the Point GUID (according to Swiss Transfer Model)
		/// <para/>(UFID) 
		/// </summary>
		public const string ATTRIBUTE_UFID = "UFID";


		/// <summary>
		/// Passes the feature to the LineStringFeatureItem base; the properties below reach its
		/// attributes through Feature.
		/// </summary>
		public OwBoundarypointLabelLine(Feature feature) : base(feature)
		{} 


		//*************************************************************************
		//*************************************************************************
		//*************************************************************************
		// Attribute Properties

		/// <summary>
		/// FID of related Parent object.<para/>(FID_PARENT)
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_FID_PARENT)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_PARENT)]
		public long? ParentFID 
		{
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_PARENT];
				// An unset parent key reads as null, which GetOwBoundarypointLabel treats as
				// having no parent.
				if (attribute.IsDBNull) return null; // no default value
				return attribute.ValueLong;
			}
			
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_PARENT];
				// Changing this value moves the line to another label, because both
				// GetOwBoundarypointLabel and the parent's line query key on FID_PARENT.
				attribute.Value = value;
			}
		}
		

		/// <summary>
		/// reference to the Point GUID (according to Swiss Transfer Model)<para/>(UFID)
		/// </summary>
		[FeatureAttribute(ATTRIBUTE_UFID)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
		public long? Ufid 
		{
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
				// A NULL in the database becomes null here instead of 0.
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
		

		[ParentRelation("LM_OW_BOUNDARYPOINT_TBL", "FID", "FID_PARENT")]
		public OwBoundarypointLabel GetOwBoundarypointLabel()
		{
			// Without a FID_PARENT value nothing is queried and null is returned.
			if (!ParentFID.HasValue) return null;
			// Loads the parent through the base generic Get by FID; a FID_PARENT of 42 asks
			// LM_OW_BOUNDARYPOINT_TBL for the feature with FID 42.
			return Get< OwBoundarypointLabel>(this.Connection, "LM_OW_BOUNDARYPOINT_TBL", ParentFID.Value);
		}

		// Validation

		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A null class is rejected with false and a debug message instead of an exception.
			if (featureClass == null)
			{
				Log.Debug("argument is null");
				return false;
			}
				
			// Message formatting runs only when debug logging is on; the name test ignores case.
			if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, System.StringComparison.InvariantCultureIgnoreCase);
		}

		public static bool IsValidFeature(Feature feature)
		{
			// Static, so callers can test a raw Feature before wrapping it; null yields false.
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
		public static OwBoundarypointLabelLine CreateNew(TBConnection connection)
		{
			// A null connection or a missing LM_OW_BOUNDARYPOINT_TBL_L class throws instead of
			// returning null.
			if (connection == null)
            {
                throw new System.ArgumentNullException("connection");
            }

			var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            // The new feature comes from this class's own FeatureClass, so the wrapper matches its
            // table from the start.
            var feature = fc.CreateFeature();
            return new OwBoundarypointLabelLine(feature);
		}

		/// <summary>
        /// Get instance of OwBoundarypointLabelLine with given FID or null
        /// </summary>
        public static OwBoundarypointLabelLine Get(TBConnection connection, long fid)
        {
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = fc.GetFeature(fid);
            // An FID with no feature yields null rather than an exception.
            if (feature == null) return null;
            return new OwBoundarypointLabelLine(feature);
        }

        public static FeatureItemCollection< OwBoundarypointLabelLine > Get(TBConnection connection, long[] fids)
        {
            // Delegates the whole FID array to the base generic Get for this table in a single
            // call.
            return Get<OwBoundarypointLabelLine,FeatureItemCollection<OwBoundarypointLabelLine>>(connection, FEATURE_CLASS_NAME, fids);
        }

		
    }

}
