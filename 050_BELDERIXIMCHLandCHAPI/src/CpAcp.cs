using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// Generated class for editing feature class <c>LM_CP_ACP</c>.
	/// <para>Identification CP</para>
	/// </summary>
	[FeatureItem(FEATURE_CLASS_NAME)]
	public class CpAcp : PointFeatureItem
	{
		/// <summary>
		/// Feature Class Name (<c>LM_CP_ACP</c>)
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_CP_ACP";

		/// <summary>
		/// Field Name of <see cref="Designation"/>
		/// </summary>
		public const string ATTRIBUTE_DESIGNATION = "DESIGNATION";
		/// <summary>
		/// Field Name of <see cref="AdMutperimeterFID"/>
		/// </summary>
		public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";
		/// <summary>
		/// Field Name of <see cref="IdentndFID"/>
		/// </summary>
		public const string ATTRIBUTE_FID_IDENTND = "FID_IDENTND";
		/// <summary>
		/// Field Name of <see cref="CategoryID"/>
		/// </summary>
		public const string ATTRIBUTE_ID_CATEGORY = "ID_CATEGORY";
		/// <summary>
		/// Field Name of <see cref="OriginID"/>
		/// </summary>
		public const string ATTRIBUTE_ID_ORIGIN = "ID_ORIGIN";
		/// <summary>
		/// Field Name of <see cref="PointMarkID"/>
		/// </summary>
		public const string ATTRIBUTE_ID_POINT_MARK = "ID_POINT_MARK";
		/// <summary>
		/// Field Name of <see cref="ProjectID"/>
		/// </summary>
		public const string ATTRIBUTE_ID_PROJECT = "ID_PROJECT";
		/// <summary>
		/// Field Name of <see cref="MutationNumber"/>
		/// </summary>
		public const string ATTRIBUTE_MUTATION_NUMBER = "MUTATION_NUMBER";
		/// <summary>
		/// Field Name of <see cref="TBAccuracyHeight"/>
		/// </summary>
		public const string ATTRIBUTE_TB_ACCURACY_HEIGHT = "TB_ACCURACY_HEIGHT";
		/// <summary>
		/// Field Name of <see cref="TBAccuracyPosition"/>
		/// </summary>
		public const string ATTRIBUTE_TB_ACCURACY_POSITION = "TB_ACCURACY_POSITION";
		/// <summary>
		/// Field Name of <see cref="TBHeightReliable"/>
		/// </summary>
		public const string ATTRIBUTE_TB_HEIGHT_RELIABLE = "TB_HEIGHT_RELIABLE";
		/// <summary>
		/// Field Name of <see cref="TBPointnumber"/>
		/// </summary>
		public const string ATTRIBUTE_TB_POINTNUMBER = "TB_POINTNUMBER";
		/// <summary>
		/// Field Name of <see cref="TBPositionReliable"/>
		/// </summary>
		public const string ATTRIBUTE_TB_POSITION_RELIABLE = "TB_POSITION_RELIABLE";
		/// <summary>
		/// Field Name of <see cref="TBReliabilityHeight"/>
		/// </summary>
		public const string ATTRIBUTE_TB_RELIABILITY_HEIGHT = "TB_RELIABILITY_HEIGHT";
		/// <summary>
		/// Field Name of <see cref="TBReliabilityPosition"/>
		/// </summary>
		public const string ATTRIBUTE_TB_RELIABILITY_POSITION = "TB_RELIABILITY_POSITION";
		/// <summary>
		/// Field Name of <see cref="TempNumber"/>
		/// </summary>
		public const string ATTRIBUTE_TEMP_NUMBER = "TEMP_NUMBER";
		/// <summary>
		/// Field Name of <see cref="UFID"/>
		/// </summary>
		public const string ATTRIBUTE_UFID = "UFID";


		/// <summary> </summary>
		public CpAcp(Feature feature) : base(feature)
		{
		}


		/// <summary>
		/// Gets or sets <c>DESIGNATION</c>.
		/// <para>NPUNKTNR/-BEZ; Bezeichnung</para>
		/// </summary>
		[FeatureAttribute(CpAcp.ATTRIBUTE_DESIGNATION)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DESIGNATION)]
		public string Designation
		{
			get
			{
				// On read, a database null becomes a C# null instead of a value from ValueString.
				// Callers can tell an unset field from an empty string.
				var attribute = this.Feature.Attributes[ATTRIBUTE_DESIGNATION];
				if (attribute.IsDBNull)
					return null;

				return attribute.ValueString;
			}
			set
			{
				// The value is handed to the attribute unchanged, null included. Checking against
				// the validation rule is left to the attribute-validation framework.
				var attribute = this.Feature.Attributes[ATTRIBUTE_DESIGNATION];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Gets or sets <c>FID_AD_MUTPERIMETER</c>.
		/// <para>FID Mutationsperimeter</para>
		/// </summary>
		[FeatureAttribute(CpAcp.ATTRIBUTE_FID_AD_MUTPERIMETER)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_AD_MUTPERIMETER)]
		public long? AdMutperimeterFID
		{
			get
			{
				// The nullable return keeps a missing foreign key distinct from 0, which ValueLong
				// might otherwise report.
				var attribute = this.Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
				if (attribute.IsDBNull)
					return null;

				return attribute.ValueLong;
			}
			set
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Gets or sets <c>FID_IDENTND</c>.
		/// <para>FID Identifikation Liegenschaftsvermessung</para>
		/// </summary>
		[FeatureAttribute(CpAcp.ATTRIBUTE_FID_IDENTND)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_IDENTND)]
		public long? IdentndFID
		{
			get
			{
				// A null here means no number-domain link, and GetNdNumberDomain then returns
				// null.
				var attribute = this.Feature.Attributes[ATTRIBUTE_FID_IDENTND];
				if (attribute.IsDBNull)
					return null;

				return attribute.ValueLong;
			}
			set
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_FID_IDENTND];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Gets or sets <c>ID_CATEGORY</c>.
		/// <para>Gibt an, ob es ein Alt- oder ein Neupunkt ist. Zur Bestimmung, was für ein Neupunkt es ist, dient das Feld ID_ORIGIN.</para>
		/// </summary>
		[FeatureAttribute(CpAcp.ATTRIBUTE_ID_CATEGORY)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_CATEGORY)]
		public long? CategoryID
		{
			get
			{
				// Reads null when the category is unset. The column stores a key, not the category
				// text.
				var attribute = this.Feature.Attributes[ATTRIBUTE_ID_CATEGORY];
				if (attribute.IsDBNull)
					return null;

				return attribute.ValueLong;
			}
			set
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_ID_CATEGORY];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Gets or sets <c>ID_ORIGIN</c>.
		/// <para>Gibt fuer den Fall, dass es sich um einen Neupunkt handelt (ID_CATEGORY = 1) die Definition an, was für ein Neupunkt es ist.</para>
		/// </summary>
		[FeatureAttribute(CpAcp.ATTRIBUTE_ID_ORIGIN)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_ORIGIN)]
		public long? OriginID
		{
			get
			{
				// An origin is only meaningful for the category value named in the summary. This
				// getter applies no such check and returns whatever is stored.
				var attribute = this.Feature.Attributes[ATTRIBUTE_ID_ORIGIN];
				if (attribute.IsDBNull)
					return null;

				return attribute.ValueLong;
			}
			set
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_ID_ORIGIN];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Gets or sets <c>ID_POINT_MARK</c>.
		/// <para>FID Punktmarkierung</para>
		/// </summary>
		[FeatureAttribute(CpAcp.ATTRIBUTE_ID_POINT_MARK)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_POINT_MARK)]
		public long? PointMarkID
		{
			get
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_ID_POINT_MARK];
				if (attribute.IsDBNull)
					return null;

				return attribute.ValueLong;
			}
			set
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_ID_POINT_MARK];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Gets or sets <c>ID_PROJECT</c>.
		/// <para>Projekt (Ausarbeitungskreis)</para>
		/// </summary>
		[FeatureAttribute(CpAcp.ATTRIBUTE_ID_PROJECT)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_PROJECT)]
		public long? ProjectID
		{
			get
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_ID_PROJECT];
				if (attribute.IsDBNull)
					return null;

				return attribute.ValueLong;
			}
			set
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_ID_PROJECT];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Gets or sets <c>MUTATION_NUMBER</c>.
		/// <para>Mutationsnummer</para>
		/// </summary>
		[FeatureAttribute(CpAcp.ATTRIBUTE_MUTATION_NUMBER)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_MUTATION_NUMBER)]
		public string MutationNumber
		{
			get
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_MUTATION_NUMBER];
				if (attribute.IsDBNull)
					return null;

				return attribute.ValueString;
			}
			set
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_MUTATION_NUMBER];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Gets or sets <c>TB_ACCURACY_HEIGHT</c>.
		/// <para>Lagegenaugkeit nach TAB</para>
		/// </summary>
		[FeatureAttribute(CpAcp.ATTRIBUTE_TB_ACCURACY_HEIGHT)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_ACCURACY_HEIGHT)]
		public double? TBAccuracyHeight
		{
			get
			{
				// The TB_ accuracy and reliability fields are doubles. A database null reads as
				// null, not 0.0, so an unknown accuracy is never mistaken for a perfect one.
				var attribute = this.Feature.Attributes[ATTRIBUTE_TB_ACCURACY_HEIGHT];
				if (attribute.IsDBNull)
					return null;

				return attribute.ValueDouble;
			}
			set
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_TB_ACCURACY_HEIGHT];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Gets or sets <c>TB_ACCURACY_POSITION</c>.
		/// <para>Lagegenaugkeit nach TAB</para>
		/// </summary>
		[FeatureAttribute(CpAcp.ATTRIBUTE_TB_ACCURACY_POSITION)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_ACCURACY_POSITION)]
		public double? TBAccuracyPosition
		{
			get
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_TB_ACCURACY_POSITION];
				if (attribute.IsDBNull)
					return null;

				return attribute.ValueDouble;
			}
			set
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_TB_ACCURACY_POSITION];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Gets or sets <c>TB_HEIGHT_RELIABLE</c>.
		/// <para>Höhenzuverlässigkeit nach TAB</para>
		/// </summary>
		[FeatureAttribute(CpAcp.ATTRIBUTE_TB_HEIGHT_RELIABLE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_HEIGHT_RELIABLE)]
		public double? TBHeightReliable
		{
			get
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_TB_HEIGHT_RELIABLE];
				if (attribute.IsDBNull)
					return null;

				return attribute.ValueDouble;
			}
			set
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_TB_HEIGHT_RELIABLE];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Gets or sets <c>TB_POINTNUMBER</c>.
		/// <para>Punktnummer (TAB)</para>
		/// </summary>
		[FeatureAttribute(CpAcp.ATTRIBUTE_TB_POINTNUMBER)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_POINTNUMBER)]
		public string TBPointnumber
		{
			get
			{
				// The point number is kept as a string, so leading zeros and letters survive the
				// round trip.
				var attribute = this.Feature.Attributes[ATTRIBUTE_TB_POINTNUMBER];
				if (attribute.IsDBNull)
					return null;

				return attribute.ValueString;
			}
			set
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_TB_POINTNUMBER];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Gets or sets <c>TB_POSITION_RELIABLE</c>.
		/// <para>Lagezuverlässigkeit  nach TAB</para>
		/// </summary>
		[FeatureAttribute(CpAcp.ATTRIBUTE_TB_POSITION_RELIABLE)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_POSITION_RELIABLE)]
		public double? TBPositionReliable
		{
			get
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_TB_POSITION_RELIABLE];
				if (attribute.IsDBNull)
					return null;

				return attribute.ValueDouble;
			}
			set
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_TB_POSITION_RELIABLE];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Gets or sets <c>TB_RELIABILITY_HEIGHT</c>.
		/// <para>Höhenzuverlässigkeit nach TAB</para>
		/// </summary>
		[FeatureAttribute(CpAcp.ATTRIBUTE_TB_RELIABILITY_HEIGHT)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_RELIABILITY_HEIGHT)]
		public double? TBReliabilityHeight
		{
			get
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_HEIGHT];
				if (attribute.IsDBNull)
					return null;

				return attribute.ValueDouble;
			}
			set
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_HEIGHT];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Gets or sets <c>TB_RELIABILITY_POSITION</c>.
		/// <para>Lagezuverlässigkeit  nach TAB</para>
		/// </summary>
		[FeatureAttribute(CpAcp.ATTRIBUTE_TB_RELIABILITY_POSITION)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_RELIABILITY_POSITION)]
		public double? TBReliabilityPosition
		{
			get
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_POSITION];
				if (attribute.IsDBNull)
					return null;

				return attribute.ValueDouble;
			}
			set
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_POSITION];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Gets or sets <c>TEMP_NUMBER</c>.
		/// <para>Gibt an, welche Punktnummer einem Punkt auf dem Plangeber für eine gewisse Zeit verliehen wird. (EP ; NP / PC)</para>
		/// </summary>
		[FeatureAttribute(CpAcp.ATTRIBUTE_TEMP_NUMBER)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TEMP_NUMBER)]
		public string TempNumber
		{
			get
			{
				// The temporary number is a separate string column from TB_POINTNUMBER and
				// Designation. Setting one does not change the others.
				var attribute = this.Feature.Attributes[ATTRIBUTE_TEMP_NUMBER];
				if (attribute.IsDBNull)
					return null;

				return attribute.ValueString;
			}
			set
			{
				var attribute = this.Feature.Attributes[ATTRIBUTE_TEMP_NUMBER];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Gets or sets <c>UFID</c>.
		/// <para>Eindeutige ID - UFID</para>
		/// </summary>
		[FeatureAttribute(CpAcp.ATTRIBUTE_UFID)]
		[AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
		public long? UFID
		{
			get
			{
				// UFID is read like the other keys. This wrapper neither generates it nor checks
				// it for uniqueness.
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

		/// <summary>
		/// gibt den zugehörigen <see cref="AdMutperimeter"/> explizit geladen aus der Datenbank zurück oder <c>null</c> wenn diese Instanz kein zugehöriges <see cref="AdMutperimeter"/>  hat.
		/// </summary>
		[ParentRelation("LM_AD_MUTPERIMETER", "FID", LandCH.API.CpAcp.ATTRIBUTE_FID_AD_MUTPERIMETER)]
		public LandCH.API.AdMutperimeter GetAdMutperimeter()
		{
			// A missing perimeter reference ends here with null and no database query. This is
			// also what makes the cast below sound.
			if( this.AdMutperimeterFID == null)
				return null;

			// The parent is loaded fresh from the database on each call and is not cached. Two
			// calls can therefore return different instances.
			return FeatureItem.Get<LandCH.API.AdMutperimeter>(this.Connection, "LM_AD_MUTPERIMETER", (long) this.AdMutperimeterFID);
		}

		/// <summary>
		/// gibt den zugehörigen <see cref="NdNumberDomain"/> explizit geladen aus der Datenbank zurück oder <c>null</c> wenn diese Instanz kein zugehöriges <see cref="NdNumberDomain"/>  hat.
		/// </summary>
		[ParentRelation("LM_ND_NUMBER_DOMAIN", "FID", LandCH.API.CpAcp.ATTRIBUTE_FID_IDENTND)]
		public LandCH.API.NdNumberDomain GetNdNumberDomain()
		{
			// FID_IDENTND is the key into LM_ND_NUMBER_DOMAIN. When it is null, no lookup is made.
			if( this.IdentndFID == null)
				return null;

			// The cast cannot fail, because the null case has already returned.
			return FeatureItem.Get<LandCH.API.NdNumberDomain>(this.Connection, "LM_ND_NUMBER_DOMAIN", (long) this.IdentndFID);
		}

		/// <summary>
		/// liefert eine <see cref="FeatureItemCollection{LandCH.API.CpAcpLabel}"/> mit allen bezogenen <see cref="LandCH.API.CpAcpLabel"/>-Instanzen.
		/// </summary>
		[ChildRelation(LandCH.API.CpAcpLabel.FEATURE_CLASS_NAME, "FID_PARENT", "FID", RelationType.OneToMany)]
		public FeatureItemCollection<LandCH.API.CpAcpLabel> GetCpAcpLabels()
		{
			// Children are the LM_CP_ACP_TBL labels whose FID_PARENT equals this point's FID. A
			// feature not yet saved has no stored labels to match.
			var child = FeatureItem.Get<LandCH.API.CpAcpLabel, FeatureItemCollection<LandCH.API.CpAcpLabel>>(this.Connection, LandCH.API.CpAcpLabel.FEATURE_CLASS_NAME, "FID_PARENT", this.FID);
			return child;
		}

	#region Validation
		/// <summary>
		/// Returns a value indicating whether or not the specified <paramref name="featureClass"/> is valid for the <see cref="CpAcp"/> class.
		/// </summary>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A null class is reported as invalid rather than thrown, so callers can probe any
			// class without guarding.
			if (featureClass == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			
			if (Log.IsDebugEnabled) Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			// The name match ignores case, so "lm_cp_acp" is accepted the same as "LM_CP_ACP". The
			// check rests on the class name alone, with no look at schema or attributes.
			return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// <para>Indicates, whether the specified feature is capable as <see cref="CpAcp"/>.</para>
		/// <para>The <see cref="Feature.FID"/> is not validated!</para>
		/// <para>If it returns <c>true</c> the feature can be wrapped in an instance of the class <see cref="CpAcp"/> 
		/// using the constructor <see cref="CpAcp(Feature)"/>.</para>
		/// </summary>
		public static bool IsValidFeature(Feature feature)
		{
			// Only the feature's class name is checked. Its FID and attribute values are not, so a
			// feature that passes may still be new or unsaved.
			if (feature == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			
			if (Log.IsDebugEnabled) Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
			// Uses the same case-insensitive name rule as IsValidFeatureClass, so both checks
			// accept exactly the same classes.
			return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
	#endregion

	#region Factory Methods
		/// <summary>
		/// Creates a new (unsaved) instance of <see cref="CpAcp"/>.
		/// </summary>
		/// <exception cref="ArgumentNullException">when <paramref name="connection"/> is <c>null</c>.</exception>
		/// <exception cref="Autodesk.Map.IM.Data.FeatureClassNotFoundException">when <see cref="CpAcp.FEATURE_CLASS_NAME"/> is not part of the FeatureClasses of <paramref name="connection"/>.</exception>
		public static CpAcp CreateNew(TBConnection connection)
		{
			// The connection is checked first so a null argument raises ArgumentNullException and
			// never a NullReferenceException from the FeatureClasses lookup.
			if (connection == null) throw new ArgumentNullException("connection");
			FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			// A schema without LM_CP_ACP fails here with a named exception before any feature is
			// created.
			if (fc == null) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
			// The feature exists only in memory until it is stored through the connection. Its FID
			// and attributes are not yet persisted.
			Feature feature = fc.CreateFeature();
			return new CpAcp(feature);
		}


		/// <summary>
		/// Gets the <see cref="CpAcp"/> with the given Feature Identifier or <c>null</c> when the feature is unknown to the given Connection.
		/// </summary>
		public static CpAcp Get(TBConnection connection, Int64 fid)
		{
			FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
			Feature feature = fc.GetFeature(fid);
			// An FID unknown to this class yields null rather than an exception, so callers must
			// test the result.
			if (feature == null)
				return null;

			return new CpAcp(feature);
		}

		/// <summary>
		/// Gets the <see cref="CpAcp"/>s with the given Feature Identifiers.
		/// </summary>
		public static FeatureItemCollection<CpAcp> Get(TBConnection connection, Int64[] fids)
		{
			// The lookup for the whole FID array is delegated to FeatureItem.Get. Each entry is
			// wrapped as a CpAcp of this feature class.
			return FeatureItem.Get<CpAcp,FeatureItemCollection<CpAcp>>(connection, FEATURE_CLASS_NAME, fids);
		}
	#endregion
	
	#region Static Fields
		/// <summary>
		/// One logger is shared by every instance. Debug formatting is skipped unless debug is
		/// enabled.
		/// </summary>
		private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(CpAcp));
	#endregion
	}
}
