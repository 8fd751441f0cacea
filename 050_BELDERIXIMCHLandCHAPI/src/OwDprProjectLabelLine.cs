using System;
using Autodesk.Map.IM.Data;
using Attribute = Autodesk.Map.IM.Data.Attribute;
using log4net;
namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// Table for dpr-project label lines.
	/// </summary>
	[Autodesk.Map.IM.Modules.Common.API.FeatureItemAttribute(FEATURE_CLASS_NAME)]
	public class OwDprProjectLabelLine : Autodesk.Map.IM.Modules.Common.API.LineStringFeatureItem
	{
		/// <summary>
		/// Featureclass "LM_OW_DPR_PROJ_TBL_L"
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_OW_DPR_PROJ_TBL_L";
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
		public OwDprProjectLabelLine(Feature feature) : base(feature) {}
		/// <summary>
		/// Attribute-definition "FID_PARENT"
		/// </summary>
		[Autodesk.Map.IM.Modules.Common.API.FeatureAttribute(ATTRIBUTE_FID_PARENT)]
		[Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute(FEATURE_CLASS_NAME,"FID_PARENT")]
		public Nullable<long> ParentFID
		{
			get
			{
				// FID_PARENT holds the FID of the owning label in LM_OW_DPR_PROJ_TBL. A NULL means
				// the line has no label.
				Attribute attr = ((Row)this.Feature).Attributes[ATTRIBUTE_FID_PARENT];
				if (attr.IsDBNull)
					return null;
				return attr.ValueLong;            
			}
			set
			{
				// Assigning null passes a null value, which detaches the line from its label on
				// this attribute.
				Attribute attr = ((Row)this.Feature).Attributes[ATTRIBUTE_FID_PARENT];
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
				// UFID is read as a long, with a database NULL giving null.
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
		/// Relation "GetOwDprProjectLabel"
		/// </summary>
		[Autodesk.Map.IM.Modules.Common.API.ParentRelation(OwDprProjectLabel.FEATURE_CLASS_NAME, "FID", ATTRIBUTE_FID_PARENT)]
		public OwDprProjectLabel GetOwDprProjectLabel()
		{
			// Without a parent id this returns null and does not query the label table.
			if (ParentFID == null) return null;
			// FID_PARENT 9 loads the label with FID 9. This is the reverse of the label's own line
			// lookup.
			return Get<OwDprProjectLabel>(this.Connection, OwDprProjectLabel.FEATURE_CLASS_NAME, (long)ParentFID);
		}
		/// <summary>
		/// Validate the FeatureClass
		/// </summary>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A null class is logged and rejected with false.
			if (null == featureClass)
			{ Log.Debug("argument is null"); return false;}
			if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			// Names are compared ignoring case.
			return (string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase));
		}
		/// <summary>
		/// Validate the Feature
		/// </summary>
		/// <param name="feature"></param>
		/// <returns>true wenn das Feature im passenden FeatureClass ist</returns>
		public static bool IsValidFeature(Feature feature)
		{
			// Returns false for a null feature. FeatureClass is not null-checked.
			if (null == feature)
			{ Log.Debug("argument is null"); return false;}
			if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
			return (string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase));
		}
		/// <summary>
		/// Create new Feature by given connection
		/// </summary>
		/// <param name="connection">TBConnection to the database</param>
		public static OwDprProjectLabelLine CreateNew(TBConnection connection)
		{
			// A null connection raises ArgumentNullException before the schema is read.
			if (null == connection) throw new ArgumentNullException("connection");
			FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			// A schema without LM_OW_DPR_PROJ_TBL_L fails here with the class name.
			if (null == fc) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
			Feature feature = fc.CreateFeature();
			return new OwDprProjectLabelLine (feature);
		}
		/// <summary>
		/// Get Feature containing a specific FID.
		/// </summary>
		/// <param name="connection">TBConnection to the database</param>
		/// <param name="fid">feature-ID</param>
		/// <returns>OwDprProjectLabelLine</returns>
		public static OwDprProjectLabelLine Get(TBConnection connection, long fid)
		{
			// There are no null checks here, so a null connection or a missing class throws.
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			Feature feature = featureClass.GetFeature(fid);
			// An unknown FID returns null.
			if (feature == null) return null;
			return new OwDprProjectLabelLine(feature);
		}
		/// <summary>
		/// Get all Features containing a specific FIDs.
		/// </summary>
		/// <param name="connection">TBConnection to the database</param>
		/// <param name="fids">array of feature-IDs</param>
		/// <returns>Collection of OwDprProjectLabelLine</returns>
		public static Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<OwDprProjectLabelLine> Get(TBConnection connection, long[] fids)
		{
			// All requested FIDs are fetched through the shared helper into one typed collection.
			return Get<OwDprProjectLabelLine, Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<OwDprProjectLabelLine>>(connection, FEATURE_CLASS_NAME, fids);
		}
		private static readonly ILog Log = LogManager.GetLogger(typeof(OwDprProjectLabelLine));
	}
}
