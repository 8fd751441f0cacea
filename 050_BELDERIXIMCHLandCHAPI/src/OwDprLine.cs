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
	public class OwDprLine : Autodesk.Map.IM.Modules.Common.API.LineStringFeatureItem
	{
		/// <summary>
		/// Featureclass "LM_OW_DPR_L"
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_OW_DPR_L";
		/// <summary>
		/// Attribute-name "ID_VALIDITY"
		/// </summary>
		public const string ATTRIBUTE_ID_VALIDITY = "ID_VALIDITY";
		/// <summary>
		/// Attribute-name "UFID"
		/// </summary>
		public const string ATTRIBUTE_UFID = "UFID";
		/// <summary>
		/// Creates a new featureitem by a Feature
		/// </summary>
		/// <param name="feature">Feature</param>
		public OwDprLine(Feature feature) : base(feature) {}
		/// <summary>
		/// Attribute-definition "ID_VALIDITY"
		/// </summary>
		[Autodesk.Map.IM.Modules.Common.API.FeatureAttribute(ATTRIBUTE_ID_VALIDITY)]
		[Autodesk.Map.IM.Data.DataValidation.AttributeValidationRuleAttribute(FEATURE_CLASS_NAME,"ID_VALIDITY")]
		public Nullable<long> ValidityID
		{
			get
			{
				// ID_VALIDITY is read by name, so the column must exist. A database NULL gives
				// null, anything else its long value.
				Attribute attr = ((Row)this.Feature).Attributes[ATTRIBUTE_ID_VALIDITY];
				if (attr.IsDBNull)
					return null;
				return attr.ValueLong;            
			}
			set
			{
				// Assigning null passes a null value to the attribute.
				Attribute attr = ((Row)this.Feature).Attributes[ATTRIBUTE_ID_VALIDITY];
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
				// The UFID getter follows the same rule: a database NULL gives null, anything else
				// its long value.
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
		/// Validate the FeatureClass
		/// </summary>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A null class is logged and rejected, so this method never throws for it.
			if (null == featureClass)
			{ Log.Debug("argument is null"); return false;}
			if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			// The comparison ignores culture and case, so any casing of LM_OW_DPR_L matches.
			return (string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase));
		}
		/// <summary>
		/// Validate the Feature
		/// </summary>
		/// <param name="feature"></param>
		/// <returns>true wenn das Feature im passenden FeatureClass ist</returns>
		public static bool IsValidFeature(Feature feature)
		{
			// Returns false for a null feature. A null FeatureClass on a non-null feature is not
			// guarded.
			if (null == feature)
			{ Log.Debug("argument is null"); return false;}
			if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
			return (string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase));
		}
		/// <summary>
		/// Create new Feature by given connection
		/// </summary>
		/// <param name="connection">TBConnection to the database</param>
		public static OwDprLine CreateNew(TBConnection connection)
		{
			// The connection is checked before the schema is touched, giving an
			// ArgumentNullException for null.
			if (null == connection) throw new ArgumentNullException("connection");
			FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			// A schema without LM_OW_DPR_L fails with the class name, and no feature is created.
			if (null == fc) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
			Feature feature = fc.CreateFeature();
			return new OwDprLine (feature);
		}
		/// <summary>
		/// Get Feature containing a specific FID.
		/// </summary>
		/// <param name="connection">TBConnection to the database</param>
		/// <param name="fid">feature-ID</param>
		/// <returns>OwDprLine</returns>
		public static OwDprLine Get(TBConnection connection, long fid)
		{
			// There is no guard here, so a null connection or a missing class throws instead of
			// returning null.
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			Feature feature = featureClass.GetFeature(fid);
			// An unknown FID yields null.
			if (feature == null) return null;
			return new OwDprLine(feature);
		}
		/// <summary>
		/// Get all Features containing a specific FIDs.
		/// </summary>
		/// <param name="connection">TBConnection to the database</param>
		/// <param name="fids">array of feature-IDs</param>
		/// <returns>Collection of OwDprLine</returns>
		public static Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<OwDprLine> Get(TBConnection connection, long[] fids)
		{
			// Several FIDs are loaded in one call through the base helper into a typed collection.
			return Get<OwDprLine, Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<OwDprLine>>(connection, FEATURE_CLASS_NAME, fids);
		}
		private static readonly ILog Log = LogManager.GetLogger(typeof(OwDprLine));
	}
}
