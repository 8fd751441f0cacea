using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;
using System;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// Feature interface class for stakeout line.
	/// <para>
	/// <b>Summary of object fields:</b>
	/// </para>
	/// <list type="table">
	///   <listheader>
	///     <term>Field</term>
	///     <description>Value</description>
	///   </listheader>
	///   <item>
	///     <term>Feature Class name</term>
	///     <description>LM_PA_STAKEOUT_LINE</description>
	///   </item>
	///   <item>
	///     <term>Geometry type</term>
	///     <description>
	///     Line or polyline
	///     </description>
	///   </item>
	///   <item>
	///     <term>Feature Type</term>
	///     <description>Typical</description>
	///   </item>
	///   <item>
	///     <term>Displayed</term>
	///     <description>True</description>
	///   </item>
	///   <item>
	///     <term>Queryable</term>
	///     <description>True</description>
	///   </item>
	/// </list>
	/// <b>Attributes:</b>
	/// <list type="table">
	///   <listheader>
	///     <term>Attribute name</term>
	///     <description>Type</description>
	///   </listheader>
	///   <item>
	///     <term>DESCRIPTION</term>
	///     <description>string (length = 100, nullable, Unicode)</description>
	///   </item>
	///   <item>
	///     <term>FID_PA_STAKEOUT</term>
	///     <description>long (precision = 20, nullable)</description>
	///   </item>
	///   <item>
	///     <term>ID_STAKEOUT_TYPE</term>
	///     <description>long (precision = 20, nullable)</description>
	///   </item>
	/// </list>
	/// <b>Outgoing relations:</b>
	/// <list type="table">
	///   <listheader>
	///     <term>Relation name</term>
	///     <description>Target feature class</description>
	///   </listheader>
	///   <item>
	///     <term>FK_LM_PA_STAKEOUT_LINE_ID_STAKEOUT_TYPE</term>
	///     <description>LM_PA_STAKEOUT_TYPE</description>
	///   </item>
	/// </list>
	/// <b>Incomming relations:</b>
	/// <list type="table">
	///   <listheader>
	///     <term>Relation name</term>
	///     <description>Source feature class</description>
	///   </listheader>
	///   <item>
	///     <term>PA_STAKEOUT_REL_LINE_FID_PA_STAKEOUT</term>
	///     <description>LM_PA_STAKEOUT</description>
	///   </item>
	/// </list>
	/// </summary>
	[FeatureItem("LM_PA_STAKEOUT_LINE")]
	public class PaStakeoutLine : LineStringFeatureItem
	{
		/// <summary>
		/// Constant for the feature class name
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_PA_STAKEOUT_LINE";
		/// <summary>
		/// Logger for this class.
		/// </summary>
		private static readonly ILog Log = LogManager.GetLogger(typeof(PaStakeoutLine));
		/// <summary>
		/// Constant for the attribute DESCRIPTION
		/// </summary>
		public const string ATTRIBUTE_DESCRIPTION = "DESCRIPTION";
		/// <summary>
		/// Constant for the attribute FID_PA_STAKEOUT
		/// </summary>
		public const string ATTRIBUTE_FID_PA_STAKEOUT = "FID_PA_STAKEOUT";
		/// <summary>
		/// Constant for the attribute ID_STAKEOUT_TYPE
		/// </summary>
		public const string ATTRIBUTE_ID_STAKEOUT_TYPE = "ID_STAKEOUT_TYPE";

		/// <summary>
		/// Contructor used internally to create the FeatureItem
		/// </summary>
		public PaStakeoutLine(Feature feature)
			: base(feature)
		{
		}

		///<summary>
		/// <para>Name in database: DESCRIPTION</para>
		/// <para>Type: string</para>
		/// <para>Nullable: True</para>
		/// <para>Length: 100</para>
		/// <para>Precision: 0</para>
		/// </summary>
		[FeatureAttribute("DESCRIPTION"), AttributeValidationRule("LM_PA_STAKEOUT_LINE", "DESCRIPTION")]
		public String Description
		{
			// DESCRIPTION maps a database null to a C# null, so callers never see DBNull.
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_DESCRIPTION];
				if (attribute.IsDBNull) return null;
				return attribute.ValueString;
			}
			// A null value is passed straight to the attribute, so clearing the description goes
			// through the same path as setting it.
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_DESCRIPTION];
				attribute.Value = value;
			}
		}

		///<summary>
		/// <para>Name in database: FID_PA_STAKEOUT</para>
		/// <para>Type: long</para>
		/// <para>Nullable: True</para>
		/// <para>Length: 0</para>
		/// <para>Precision: 20</para>
		/// </summary>
		[FeatureAttribute("FID_PA_STAKEOUT"), AttributeValidationRule("LM_PA_STAKEOUT_LINE", "FID_PA_STAKEOUT")]
		public Int64? PaStakeoutFID
		{
			// Returns null when the stakeout link is unset, and GetPaStakeout relies on that to
			// skip the lookup.
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_PA_STAKEOUT];
				if (attribute.IsDBNull) return null;
				return attribute.ValueLong;
			}
			// Assigning null here unlinks the line from its stakeout. The FID itself is not
			// checked against LM_PA_STAKEOUT.
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_PA_STAKEOUT];
				attribute.Value = value;
			}
		}

		///<summary>
		/// <para>Name in database: ID_STAKEOUT_TYPE</para>
		/// <para>Type: long</para>
		/// <para>Nullable: True</para>
		/// <para>Length: 0</para>
		/// <para>Precision: 20</para>
		/// </summary>
		[FeatureAttribute("ID_STAKEOUT_TYPE"), AttributeValidationRule("LM_PA_STAKEOUT_LINE", "ID_STAKEOUT_TYPE")]
		public Int64? StakeoutTypeID
		{
			// Reads the stakeout type key as a nullable long. The relation to LM_PA_STAKEOUT_TYPE
			// is not resolved here.
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_STAKEOUT_TYPE];
				if (attribute.IsDBNull) return null;
				return attribute.ValueLong;
			}
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_STAKEOUT_TYPE];
				attribute.Value = value;
			}
		}

		/// <summary>
		/// Gets the related item from target feature class LM_PA_STAKEOUT based on the FID_PA_STAKEOUT attribute.
		/// </summary>
		/// <returns></returns>
		[ParentRelation("LM_PA_STAKEOUT", "FID", "FID_PA_STAKEOUT")]
		public PaStakeout GetPaStakeout()
		{
			// With no parent FID there is nothing to load, so null is returned without touching
			// the connection.
			if (this.PaStakeoutFID == null) return null;
			// The class name passed here must match the ParentRelation attribute above, or the
			// lookup reads the wrong table.
			return FeatureItem.Get<PaStakeout>(Connection, "LM_PA_STAKEOUT", this.PaStakeoutFID.Value);
		}

		/// <summary>
		/// Base class hook that decides whether a feature class may back this wrapper. A null class
		/// is rejected, not thrown on.
		/// </summary>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			if (featureClass == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			// The guard avoids building the format string when debug logging is off.
			if (Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			}
			// The name compare ignores case, so "lm_pa_stakeout_line" also counts as a match.
			return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Static check for callers that hold a raw Feature. A null feature gives false, but a
		/// feature whose FeatureClass is null would throw on the compare.
		/// </summary>
		public static bool IsValidFeature(Feature feature)
		{
			if (feature == null)
			{
				Log.Debug("argument is null");
				return false;
			}
			if (Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
			}
			return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Creates an unsaved feature in LM_PA_STAKEOUT_LINE. It throws rather than returning null
		/// when the connection or class is missing.
		/// </summary>
		public static PaStakeoutLine CreateNew(TBConnection connection)
		{
			if (connection == null)
				throw new ArgumentNullException("connection");
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			if (featureClass == null)
				throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
			Feature feature = featureClass.CreateFeature();
			return new PaStakeoutLine(feature);
		}

		/// <summary>
		/// Unlike CreateNew, this does no null checks on connection or class. It returns null only
		/// when no feature has this FID.
		/// </summary>
		public static new PaStakeoutLine Get(TBConnection connection, long fid)
		{
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			Feature feature = featureClass.GetFeature(fid);
			if (feature == null) return null;
			return new PaStakeoutLine(feature);
		}

		/// <summary>
		/// Loads several lines in one call through the shared generic helper, keyed on this class
		/// name.
		/// </summary>
		public static FeatureItemCollection<PaStakeoutLine> Get(TBConnection connection, long[] fids)
		{
			return Get<PaStakeoutLine, FeatureItemCollection<PaStakeoutLine>>(connection, FEATURE_CLASS_NAME, fids);
		}
	}
}
