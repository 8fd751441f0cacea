using System;
using Autodesk.Map.IM.Data;
using Attribute = Autodesk.Map.IM.Data.Attribute;
using log4net;
namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// Table for dpr-label line.
	/// </summary>
	[Autodesk.Map.IM.Modules.Common.API.FeatureItemAttribute(FEATURE_CLASS_NAME)]
	public class OwDprLabelLine : Autodesk.Map.IM.Modules.Common.API.LineStringFeatureItem
	{
		/// <summary>
		/// Featureclass "LM_OW_DPR_TBL_L"
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_OW_DPR_TBL_L";
		/// <summary>
		/// Attribute-name "FID_PARENT"
		/// </summary>
		public const string ATTRIBUTE_FID_PARENT = "FID_PARENT";
		/// <summary>
		/// Attribute-name "UFID"
		/// </summary>
		public const string ATTRIBUTE_UFID = "UFID";
		/// <summary>
		/// Creates a new featureitem by a Feature
		/// </summary>
		/// <param name="feature">Feature</param>
		public OwDprLabelLine(Feature feature) : base(feature) {}
		/// <summary>
		/// Attribute-definition "FID_PARENT"
		/// </summary>
		[Autodesk.Map.IM.Modules.Common.API.FeatureAttribute(ATTRIBUTE_FID_PARENT)]
		[Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute(FEATURE_CLASS_NAME,"FID_PARENT")]
		public Nullable<long> ParentFID
		{
			get
			{
				// The attribute is looked up by name on every access, so the FID_PARENT column
				// must exist in the feature class or the lookup fails.
				Attribute attr = ((Row)this.Feature).Attributes[ATTRIBUTE_FID_PARENT];
				// A database NULL maps to a null parent id, so a line with no label is read as
				// null rather than as 0.
				if (attr.IsDBNull)
					return null;
				return attr.ValueLong;            
			}
			set
			{
				Attribute attr = ((Row)this.Feature).Attributes[ATTRIBUTE_FID_PARENT];
				// Assigning null passes a null value to the attribute; a non-null value is stored
				// as its long value.
				attr.Value = value;
			}
		}
		/// <summary>
		/// Attribute-definition "UFID"
		/// </summary>
		[Autodesk.Map.IM.Modules.Common.API.FeatureAttribute(ATTRIBUTE_UFID)]
		[Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute(FEATURE_CLASS_NAME,"UFID")]
		public Nullable<long> Ufid
		{
			get
			{
				// UFID is read the same way as the parent id: a database NULL gives null, anything
				// else gives its long value.
				Attribute attr = ((Row)this.Feature).Attributes[ATTRIBUTE_UFID];
				if (attr.IsDBNull)
					return null;
				return attr.ValueLong;            
			}
			set
			{
				Attribute attr = ((Row)this.Feature).Attributes[ATTRIBUTE_UFID];
				attr.Value = value;
			}
		}
		/// <summary>
		/// Relation "GetOwDprLabel"
		/// </summary>
		[Autodesk.Map.IM.Modules.Common.API.ParentRelation("LM_OW_DPR_TBL", "FID", ATTRIBUTE_FID_PARENT)]
		public OwDprLabel GetOwDprLabel()
		{
			// Without a parent id there is nothing to look up, so this returns null without
			// querying the label table.
			if (ParentFID == null) return null;
			// The parent is matched on its FID against this line's FID_PARENT. For example,
			// FID_PARENT 17 loads the LM_OW_DPR_TBL row with FID 17.
			return Get<OwDprLabel>(this.Connection, "LM_OW_DPR_TBL", (long)ParentFID);
		}
		/// <summary>
		/// Validate the FeatureClass
		/// </summary>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A null class is logged and rejected rather than thrown, so callers only ever get
			// false for it.
			if (null == featureClass)
			{ Log.Debug("argument is null"); return false;}
			if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			// Class names are compared ignoring case, so "lm_ow_dpr_tbl_l" is also accepted.
			return (string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase));
		}
		/// <summary>
		/// Validate the Feature
		/// </summary>
		/// <param name="feature"></param>
		/// <returns>true wenn das Feature im passenden FeatureClass ist</returns>
		public static bool IsValidFeature(Feature feature)
		{
			// Returns false for a null feature. A feature whose FeatureClass is null is not
			// guarded and would throw on the next lines.
			if (null == feature)
			{ Log.Debug("argument is null"); return false;}
			if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
			return (string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase));
		}
		/// <summary>
		/// Create new Feature by given connection
		/// </summary>
		/// <param name="connection">TBConnection to the database</param>
		public static OwDprLabelLine CreateNew(TBConnection connection)
		{
			// The connection is checked first, so a null connection raises ArgumentNullException
			// and not a null dereference.
			if (null == connection) throw new ArgumentNullException("connection");
			FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			// A connection whose schema lacks this class fails here with the class name, before
			// any feature is created.
			if (null == fc) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
			Feature feature = fc.CreateFeature();
			return new OwDprLabelLine (feature);
		}
		/// <summary>
		/// Get Feature containing a specific FID.
		/// </summary>
		/// <param name="connection">TBConnection to the database</param>
		/// <param name="fid">feature-ID</param>
		/// <returns>OwDprLabelLine</returns>
		public static OwDprLabelLine Get(TBConnection connection, long fid)
		{
			// Unlike CreateNew, there is no null check on the connection or the class, so either
			// being missing throws.
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			Feature feature = featureClass.GetFeature(fid);
			// An FID that does not exist gives null instead of a wrapper around nothing.
			if (feature == null) return null;
			return new OwDprLabelLine(feature);
		}
		/// <summary>
		/// Get all Features containing a specific FIDs.
		/// </summary>
		/// <param name="connection">TBConnection to the database</param>
		/// <param name="fids">array of feature-IDs</param>
		/// <returns>Collection of OwDprLabelLine</returns>
		public static Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<OwDprLabelLine> Get(TBConnection connection, long[] fids)
		{
			// The shared base helper loads all requested FIDs from this class into one typed
			// collection.
			return Get<OwDprLabelLine, Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<OwDprLabelLine>>(connection, FEATURE_CLASS_NAME, fids);
		}
		private static readonly ILog Log = LogManager.GetLogger(typeof(OwDprLabelLine));
	}
}
