using System;
using Autodesk.Map.IM.Data;
using Attribute = Autodesk.Map.IM.Data.Attribute;
using log4net;
namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// Table for dpr projects.
	/// </summary>
	[Autodesk.Map.IM.Modules.Common.API.FeatureItemAttribute(FEATURE_CLASS_NAME)]
	public class OwDprProjectLabel : Autodesk.Map.IM.Modules.Common.API.LabelFeatureItem
	{
		/// <summary>
		/// Featureclass "LM_OW_DPR_PROJ_TBL"
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_OW_DPR_PROJ_TBL";
		/// <summary>
		/// Attribute-name "ID_FONTSIZE"
		/// </summary>
		public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
		/// <summary>
		/// Attribute-name "ID_TEXTSTYLE"
		/// </summary>
		public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
		/// <summary>
		/// Attribute-name "UFID"
		/// </summary>
		public const string ATTRIBUTE_UFID = "UFID";
		/// <summary>
		/// Creates a new featureitem by a Feature
		/// </summary>
		/// <param name="feature">Feature</param>
		public OwDprProjectLabel(Feature feature) : base(feature) {}
		/// <summary>
		/// Attribute-definition "ID_FONTSIZE"
		/// </summary>
		[Autodesk.Map.IM.Modules.Common.API.FeatureAttribute(ATTRIBUTE_ID_FONTSIZE)]
		[Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute(FEATURE_CLASS_NAME,"ID_FONTSIZE")]
		public Nullable<long> FontsizeID
		{
			get
			{
				// ID_FONTSIZE is read by name. A NULL gives null, anything else its long value.
				Attribute attr = ((Row)this.Feature).Attributes[ATTRIBUTE_ID_FONTSIZE];
				if (attr.IsDBNull)
					return null;
				return attr.ValueLong;            
			}
			set
			{
				// Assigning null passes a null value to the attribute.
				Attribute attr = ((Row)this.Feature).Attributes[ATTRIBUTE_ID_FONTSIZE];
				attr.Value = value;
			}
		}
		/// <summary>
		/// Attribute-definition "ID_TEXTSTYLE"
		/// </summary>
		[Autodesk.Map.IM.Modules.Common.API.FeatureAttribute(ATTRIBUTE_ID_TEXTSTYLE)]
		[Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute(FEATURE_CLASS_NAME,"ID_TEXTSTYLE")]
		public Nullable<long> TextstyleID
		{
			get
			{
				// ID_TEXTSTYLE follows the same NULL-to-null rule.
				Attribute attr = ((Row)this.Feature).Attributes[ATTRIBUTE_ID_TEXTSTYLE];
				if (attr.IsDBNull)
					return null;
				return attr.ValueLong;            
			}
			set
			{
				Attribute attr = ((Row)this.Feature).Attributes[ATTRIBUTE_ID_TEXTSTYLE];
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
		/// Relation "GetOwDprProjectLabelLines"
		/// </summary>
		[Autodesk.Map.IM.Modules.Common.API.ChildRelation(OwDprProjectLabelLine.FEATURE_CLASS_NAME, "FID",
			"FID", Autodesk.Map.IM.Modules.Common.API.RelationType.Children)]
		public Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<OwDprProjectLabelLine> GetOwDprProjectLabelLines()
		{
			// The leader lines are those whose FID_PARENT equals this label's FID. This is the
			// same rule the count below uses, so the two results agree.
			Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<OwDprProjectLabelLine> _items = Get<OwDprProjectLabelLine, Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<OwDprProjectLabelLine>>(this.Connection, OwDprProjectLabelLine.FEATURE_CLASS_NAME, OwDprProjectLabelLine.ATTRIBUTE_FID_PARENT, this.FID); 
			return _items;
		}
		/// <summary>
		/// Anzahl Linien zur Table
		/// <returns>Anzahl</returns>
		/// </summary>
		public long GetOwDprProjectLabelLinesCount()
		{
			// The class is looked up without a null check, so a schema without
			// LM_OW_DPR_PROJ_TBL_L throws here.
			return Connection.FeatureClasses[OwDprProjectLabelLine.FEATURE_CLASS_NAME].GetFeatureCount(
				String.Format("\"{0}\" = {1}", OwDprProjectLabelLine.ATTRIBUTE_FID_PARENT, FID));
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
		public static OwDprProjectLabel CreateNew(TBConnection connection)
		{
			// A null connection raises ArgumentNullException first.
			if (null == connection) throw new ArgumentNullException("connection");
			FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			// A missing label class fails before any feature is created.
			if (null == fc) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
			Feature feature = fc.CreateFeature();
			return new OwDprProjectLabel (feature);
		}
		/// <summary>
		/// Get Feature containing a specific FID.
		/// </summary>
		/// <param name="connection">TBConnection to the database</param>
		/// <param name="fid">feature-ID</param>
		/// <returns>OwDprProjectLabel</returns>
		public static OwDprProjectLabel Get(TBConnection connection, long fid)
		{
			// There are no null checks here, so a null connection or a missing class throws.
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			Feature feature = featureClass.GetFeature(fid);
			// An unknown FID returns null.
			if (feature == null) return null;
			return new OwDprProjectLabel(feature);
		}
		/// <summary>
		/// Get all Features containing a specific FIDs.
		/// </summary>
		/// <param name="connection">TBConnection to the database</param>
		/// <param name="fids">array of feature-IDs</param>
		/// <returns>Collection of OwDprProjectLabel</returns>
		public static Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<OwDprProjectLabel> Get(TBConnection connection, long[] fids)
		{
			// Several FIDs are loaded at once through the base helper.
			return Get<OwDprProjectLabel, Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<OwDprProjectLabel>>(connection, FEATURE_CLASS_NAME, fids);
		}
		private static ILog Log = LogManager.GetLogger(typeof(OwDprProjectLabel));
	}
}
