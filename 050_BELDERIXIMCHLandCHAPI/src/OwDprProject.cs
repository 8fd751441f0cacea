/*
 * Wraps one row of feature class LM_OW_DPR_PROJ as a typed compound-polygon feature item, with
 * each property reading or writing a single named attribute on the underlying Feature row and
 * turning database null into a C# null. The static CreateNew and Get methods build instances from
 * a TBConnection by looking up the feature class by name. The relation methods go up through
 * FID_OW_PROP_PROJ to a parent in LM_OW_PROP_PROJ, and down to the OwDprProjectLabel rows whose
 * FID_PARENT holds this feature's FID. The validators accept only the class name, compared without
 * regard to case, and the only shared state is the static logger.
 */
using System;
using Autodesk.Map.IM.Data;
using Attribute = Autodesk.Map.IM.Data.Attribute;
using log4net;
namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// Featurtabelle für Gewässer-Projekte
	/// </summary>
	[Autodesk.Map.IM.Modules.Common.API.FeatureItemAttribute(FEATURE_CLASS_NAME)]
	public class OwDprProject : Autodesk.Map.IM.Modules.Common.API.CompoundPolygonFeatureItem
	{
		/// <summary>
		/// Featureclass "LM_OW_DPR_PROJ"
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_OW_DPR_PROJ";
		/// <summary>
		/// Attribute-name "AREA_REGISTER"
		/// </summary>
		public const string ATTRIBUTE_AREA_REGISTER = "AREA_REGISTER";
		/// <summary>
		/// Attribute-name "DPR_LEVEL"
		/// </summary>
		public const string ATTRIBUTE_DPR_LEVEL = "DPR_LEVEL";
		/// <summary>
		/// Attribute-name "FID_OW_PROP_PROJ"
		/// </summary>
		public const string ATTRIBUTE_FID_OW_PROP_PROJ = "FID_OW_PROP_PROJ";
		/// <summary>
		/// Attribute-name "PROPERTY_INDEX"
		/// </summary>
		public const string ATTRIBUTE_PROPERTY_INDEX = "PROPERTY_INDEX";
		/// <summary>
		/// Attribute-name "UFID"
		/// </summary>
		public const string ATTRIBUTE_UFID = "UFID";
		/// <summary>
		/// Creates a new featureitem by a Feature
		/// </summary>
		/// <param name="feature">Feature</param>
		public OwDprProject(Feature feature) : base(feature) {}
		/// <summary>
		/// Attribute-definition "AREA_REGISTER"
		/// </summary>
		[Autodesk.Map.IM.Modules.Common.API.FeatureAttribute(ATTRIBUTE_AREA_REGISTER)]
		[Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute(FEATURE_CLASS_NAME,"AREA_REGISTER")]
		public Nullable<double> AreaRegister
		{
			// Returns null when the column holds database null; otherwise returns the stored
			// number read through ValueDouble.
			get
			{
				Attribute attr = ((Row)this.Feature).Attributes[ATTRIBUTE_AREA_REGISTER];
				if (attr.IsDBNull)
					return null;
				return attr.ValueDouble;            
			}
			set
			{
				Attribute attr = ((Row)this.Feature).Attributes[ATTRIBUTE_AREA_REGISTER];
				// A null value is boxed as a null reference before it is assigned, so clearing the
				// property passes null to the attribute.
				attr.Value = value;
			}
		}
		/// <summary>
		/// Attribute-definition "DPR_LEVEL"
		/// </summary>
		[Autodesk.Map.IM.Modules.Common.API.FeatureAttribute(ATTRIBUTE_DPR_LEVEL)]
		[Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute(FEATURE_CLASS_NAME,"DPR_LEVEL")]
		public Nullable<double> DprLevel
		{
			// Uses the same null mapping as AreaRegister: database null reads as null, anything
			// else comes back through ValueDouble.
			get
			{
				Attribute attr = ((Row)this.Feature).Attributes[ATTRIBUTE_DPR_LEVEL];
				if (attr.IsDBNull)
					return null;
				return attr.ValueDouble;            
			}
			set
			{
				Attribute attr = ((Row)this.Feature).Attributes[ATTRIBUTE_DPR_LEVEL];
				attr.Value = value;
			}
		}
		/// <summary>
		/// Attribute-definition "FID_OW_PROP_PROJ"
		/// </summary>
		[Autodesk.Map.IM.Modules.Common.API.FeatureAttribute(ATTRIBUTE_FID_OW_PROP_PROJ)]
		[Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute(FEATURE_CLASS_NAME,"FID_OW_PROP_PROJ")]
		public Nullable<long> OwPropProjectFID
		{
			// Holds the FID of the parent row in LM_OW_PROP_PROJ, which GetOwPropProject uses for
			// its lookup.
			get
			{
				Attribute attr = ((Row)this.Feature).Attributes[ATTRIBUTE_FID_OW_PROP_PROJ];
				if (attr.IsDBNull)
					return null;
				return attr.ValueLong;            
			}
			set
			{
				Attribute attr = ((Row)this.Feature).Attributes[ATTRIBUTE_FID_OW_PROP_PROJ];
				attr.Value = value;
			}
		}
		/// <summary>
		/// Attribute-definition "PROPERTY_INDEX"
		/// </summary>
		[Autodesk.Map.IM.Modules.Common.API.FeatureAttribute(ATTRIBUTE_PROPERTY_INDEX)]
		[Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute(FEATURE_CLASS_NAME,"PROPERTY_INDEX")]
		public String PropertyIndex
		{
			// Database null reads as null, so null and an empty string stay different values.
			get
			{
				Attribute attr = ((Row)this.Feature).Attributes[ATTRIBUTE_PROPERTY_INDEX];
				if (attr.IsDBNull)
					return null;
				return attr.ValueString;            
			}
			set
			{
				Attribute attr = ((Row)this.Feature).Attributes[ATTRIBUTE_PROPERTY_INDEX];
				// Strings are assigned as given, with no trimming or length check.
				attr.Value = value;
			}
		}
		/// <summary>
		/// Attribute-definition "UFID"
		/// </summary>
		[Autodesk.Map.IM.Modules.Common.API.FeatureAttribute(ATTRIBUTE_UFID)]
		[Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute(FEATURE_CLASS_NAME,"UFID")]
		public Nullable<long> UFID
		{
			get
			{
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
		/// Relation "GetOwPropProject"
		/// </summary>
		[Autodesk.Map.IM.Modules.Common.API.ParentRelation("LM_OW_PROP_PROJ", "FID", ATTRIBUTE_FID_OW_PROP_PROJ)]
		public OwPropProject GetOwPropProject()
		{
			// Returns null without touching the database when no parent FID is set; the nullable
			// is read again for the cast below.
			if (OwPropProjectFID == null) return null;
			// Fetches the parent from LM_OW_PROP_PROJ by its FID through the base class's generic
			// Get.
			return Get<OwPropProject>(this.Connection, "LM_OW_PROP_PROJ", (long)OwPropProjectFID);
		}
		/// <summary>
		/// Relation "GetOwDprProjectLabels"
		/// </summary>
		[Autodesk.Map.IM.Modules.Common.API.ChildRelation(OwDprProjectLabel.FEATURE_CLASS_NAME, "FID_PARENT",
			"FID", Autodesk.Map.IM.Modules.Common.API.RelationType.Children)]
		public Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<OwDprProjectLabel> GetOwDprProjectLabels()
		{
			// Collects every label whose FID_PARENT equals this feature's FID, the same column
			// pair declared in the ChildRelation attribute above.
			Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<OwDprProjectLabel> _items = Get<OwDprProjectLabel, Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<OwDprProjectLabel>>(this.Connection, OwDprProjectLabel.FEATURE_CLASS_NAME, "FID_PARENT", this.FID); 
			return _items;
		}
		/// <summary>
		/// Validate the FeatureClass
		/// </summary>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A null class is logged and rejected instead of being dereferenced.
			if (null == featureClass)
			{ Log.Debug("argument is null"); return false;}
			// The IsDebugEnabled guard skips building the format string when debug logging is off.
			if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			// Compares the whole name, ignoring case: "lm_ow_dpr_proj" matches, while
			// "LM_OW_DPR_PROJ_TBL" does not.
			return (string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase));
		}
		/// <summary>
		/// Validate the Feature
		/// </summary>
		/// <param name="feature"></param>
		/// <returns>true wenn das Feature im passenden FeatureClass ist</returns>
		public static bool IsValidFeature(Feature feature)
		{
			if (null == feature)
			{ Log.Debug("argument is null"); return false;}
			if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
			// Applies the same name rule as IsValidFeatureClass, but to the feature's own class.
			return (string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase));
		}
		/// <summary>
		/// Create new Feature by given connection
		/// </summary>
		/// <param name="connection">TBConnection to the database</param>
		public static OwDprProject CreateNew(TBConnection connection)
		{
			// Fails early on a null connection, before any lookup is tried.
			if (null == connection) throw new ArgumentNullException("connection");
			FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			// Throws when the connection has no class of this name, instead of returning null.
			if (null == fc) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
			// The new feature is wrapped at once and no attributes are set here, so callers fill
			// the properties afterwards.
			Feature feature = fc.CreateFeature();
			return new OwDprProject (feature);
		}
		/// <summary>
		/// Get Feature containing a specific FID.
		/// </summary>
		/// <param name="connection">TBConnection to the database</param>
		/// <param name="fid">feature-ID</param>
		/// <returns>OwDprProject</returns>
		public static OwDprProject Get(TBConnection connection, long fid)
		{
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			Feature feature = featureClass.GetFeature(fid);
			// A FID with no matching feature gives null, not an exception.
			if (feature == null) return null;
			return new OwDprProject(feature);
		}
		/// <summary>
		/// Get all Features containing a specific FIDs.
		/// </summary>
		/// <param name="connection">TBConnection to the database</param>
		/// <param name="fids">array of feature-IDs</param>
		/// <returns>Collection of OwDprProject</returns>
		public static Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<OwDprProject> Get(TBConnection connection, long[] fids)
		{
			// Hands the whole FID array to the base class's generic Get for this class name,
			// returning a collection typed to OwDprProject.
			return Get<OwDprProject, Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<OwDprProject>>(connection, FEATURE_CLASS_NAME, fids);
		}
		/// <summary>
		/// A single logger named after this type is shared by all instances and static methods.
		/// </summary>
		private static readonly ILog Log = LogManager.GetLogger(typeof(OwDprProject));
	}
}
