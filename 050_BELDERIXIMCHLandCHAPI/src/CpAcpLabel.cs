using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// Generated class for editing feature class <c>LM_CP_ACP_TBL</c>.
	/// <para>LEGACY - Identifikation CP: Label-Klasse</para>
	/// </summary>
	[FeatureItem(FEATURE_CLASS_NAME)]
	public class CpAcpLabel : LabelFeatureItem
	{
		/// <summary>
		/// Feature Class Name (<c>LM_CP_ACP_TBL</c>)
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_CP_ACP_TBL";

		/// <summary>
		/// Field Name of <see cref="FontsizeID"/>
		/// </summary>
		public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
		/// <summary>
		/// Field Name of <see cref="TextstyleID"/>
		/// </summary>
		public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
		/// <summary>
		/// Field Name of <see cref="Ufid"/>
		/// </summary>
		public const string ATTRIBUTE_UFID = "UFID";


		/// <summary> </summary>
		public CpAcpLabel(Feature feature) : base(feature)
		{
		}


		/// <summary>
		/// Gets or sets <c>ID_FONTSIZE</c>.
		/// <para>Schriftgrösse in Millimeter</para>
		/// </summary>
		[FeatureAttribute(CpAcpLabel.ATTRIBUTE_ID_FONTSIZE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_FONTSIZE)]
		public long? FontsizeID
		{
			get
			{
				// The font size is stored as a key (ID_FONTSIZE), not as millimetres. A database
				// null reads as null.
				var attribute = this.Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
				if (attribute.IsDBNull)
					return null;

				return attribute.ValueLong;
			}
			set
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Gets or sets <c>ID_TEXTSTYLE</c>.
		/// <para>Textart (Texttype)</para>
		/// </summary>
		[FeatureAttribute(CpAcpLabel.ATTRIBUTE_ID_TEXTSTYLE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_TEXTSTYLE)]
		public long? TextstyleID
		{
			get
			{
				// The text style is also a key, and null means unset.
				var attribute = this.Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
				if (attribute.IsDBNull)
					return null;

				return attribute.ValueLong;
			}
			set
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Gets or sets <c>UFID</c>.
		/// <para>Eindeutige ID - UFID</para>
		/// </summary>
		[FeatureAttribute(CpAcpLabel.ATTRIBUTE_UFID)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
		public long? Ufid
		{
			get
			{
				// Uses the same null mapping as the other keys. No uniqueness is enforced here.
				var attribute = this.Feature.Attributes[ATTRIBUTE_UFID];
				if (attribute.IsDBNull)
					return null;

				return attribute.ValueLong;
			}
			set
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_UFID];
				attribute.Value = value;
			}
		}


	#region Validation
		/// <summary>
		/// Returns a value indicating whether or not the specified <paramref name="featureClass"/> is valid for the <see cref="CpAcpLabel"/> class.
		/// </summary>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A null class returns false rather than throwing.
			if (featureClass == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			
			if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			// Matching is case-insensitive on the name LM_CP_ACP_TBL only. Label classes of other
			// parents are rejected even when their attributes are the same.
			return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// <para>Indicates, whether the specified feature is capable as <see cref="CpAcpLabel"/>.</para>
		/// <para>The <see cref="Feature.FID"/> is not validated!</para>
		/// <para>If it returns <c>true</c> the feature can be wrapped in an instance of the class <see cref="CpAcpLabel"/> 
		/// using the constructor <see cref="CpAcpLabel(Feature)"/>.</para>
		/// </summary>
		public static bool IsValidFeature(Feature feature)
		{
			// Only the class name is checked, not the FID or FID_PARENT, so a passing label may be
			// detached from any CpAcp.
			if (feature == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			
			if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
			return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
	#endregion

	#region Factory Methods
		/// <summary>
		/// Creates a new (unsaved) instance of <see cref="CpAcpLabel"/>.
		/// </summary>
		/// <exception cref="ArgumentNullException">when <paramref name="connection"/> is <c>null</c>.</exception>
		/// <exception cref="Autodesk.Map.IM.Data.FeatureClassNotFoundException">when <see cref="CpAcpLabel.FEATURE_CLASS_NAME"/> is not part of the FeatureClasses of <paramref name="connection"/>.</exception>
		public static CpAcpLabel CreateNew(TBConnection connection)
		{
			// The null check comes before the class lookup, so the argument error is reported
			// rather than a NullReferenceException.
			if (connection == null) throw new ArgumentNullException("connection");
			FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			if (fc == null) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
			// The label is unsaved and has no parent. FID_PARENT must be set before it appears in
			// CpAcp.GetCpAcpLabels.
			Feature feature = fc.CreateFeature();
			return new CpAcpLabel(feature);
		}


		/// <summary>
		/// Gets the <see cref="CpAcpLabel"/> with the given Feature Identifier or <c>null</c> when the feature is unknown to the given Connection.
		/// </summary>
		public static CpAcpLabel Get(TBConnection connection, Int64 fid)
		{
			FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			Feature feature = fc.GetFeature(fid);
			// An unknown FID returns null rather than throwing.
			if (feature == null)
				return null;

			return new CpAcpLabel(feature);
		}

		/// <summary>
		/// Gets the <see cref="CpAcpLabel"/>s with the given Feature Identifiers.
		/// </summary>
		public static FeatureItemCollection<CpAcpLabel> Get(TBConnection connection, Int64[] fids)
		{
			return FeatureItem.Get<CpAcpLabel,FeatureItemCollection<CpAcpLabel>>(connection, FEATURE_CLASS_NAME, fids);
		}
	#endregion
		private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof(CpAcpLabel));
	}
}
