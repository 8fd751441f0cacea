using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;
using System;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// Feature interface class for stakeout point.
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
	///     <description>LM_PA_STAKEOUT_POINT</description>
	///   </item>
	///   <item>
	///     <term>Geometry type</term>
	///     <description>
	///     Point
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
	///   <item>
	///     <term>TB_ACCURACY_HEIGHT</term>
	///     <description>double (precision = 10, nullable)</description>
	///   </item>
	///   <item>
	///     <term>TB_ACCURACY_POSITION</term>
	///     <description>double (precision = 10, nullable)</description>
	///   </item>
	///   <item>
	///     <term>TB_HEIGHT_RELIABLE</term>
	///     <description>double (precision = 10, nullable)</description>
	///   </item>
	///   <item>
	///     <term>TB_POINTNUMBER</term>
	///     <description>string (length = 20, nullable, Unicode)</description>
	///   </item>
	///   <item>
	///     <term>TB_POSITION_RELIABLE</term>
	///     <description>double (precision = 10, nullable)</description>
	///   </item>
	///   <item>
	///     <term>TB_RELIABILITY_HEIGHT</term>
	///     <description>double (precision = 10, nullable)</description>
	///   </item>
	///   <item>
	///     <term>TB_RELIABILITY_POSITION</term>
	///     <description>double (precision = 10, nullable)</description>
	///   </item>
	/// </list>
	/// <b>Outgoing relations:</b>
	/// <list type="table">
	///   <listheader>
	///     <term>Relation name</term>
	///     <description>Target feature class</description>
	///   </listheader>
	///   <item>
	///     <term>FK_LM_PA_STAKEOUT_POINT_ID_STAKEOUT_TYPE</term>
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
	///     <term>PA_STAKEOUT_REL_POINT_FID_PA_STAKEOUT</term>
	///     <description>LM_PA_STAKEOUT</description>
	///   </item>
	/// </list>
	/// </summary>
	[FeatureItem("LM_PA_STAKEOUT_POINT")]
	public class PaStakeoutPoint : PointFeatureItem
	{
		/// <summary>
		/// Constant for the feature class name
		/// </summary>
		public const string FEATURE_CLASS_NAME = "LM_PA_STAKEOUT_POINT";
		/// <summary>
		/// Logger for this class.
		/// </summary>
		private static readonly ILog Log = LogManager.GetLogger(typeof(PaStakeoutPoint));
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
		/// Constant for the attribute TB_ACCURACY_HEIGHT
		/// </summary>
		public const string ATTRIBUTE_TB_ACCURACY_HEIGHT = "TB_ACCURACY_HEIGHT";
		/// <summary>
		/// Constant for the attribute TB_ACCURACY_POSITION
		/// </summary>
		public const string ATTRIBUTE_TB_ACCURACY_POSITION = "TB_ACCURACY_POSITION";
		/// <summary>
		/// Constant for the attribute TB_HEIGHT_RELIABLE
		/// </summary>
		public const string ATTRIBUTE_TB_HEIGHT_RELIABLE = "TB_HEIGHT_RELIABLE";
		/// <summary>
		/// Constant for the attribute TB_POINTNUMBER
		/// </summary>
		public const string ATTRIBUTE_TB_POINTNUMBER = "TB_POINTNUMBER";
		/// <summary>
		/// Constant for the attribute TB_POSITION_RELIABLE
		/// </summary>
		public const string ATTRIBUTE_TB_POSITION_RELIABLE = "TB_POSITION_RELIABLE";
		/// <summary>
		/// Constant for the attribute TB_RELIABILITY_HEIGHT
		/// </summary>
		public const string ATTRIBUTE_TB_RELIABILITY_HEIGHT = "TB_RELIABILITY_HEIGHT";
		/// <summary>
		/// Constant for the attribute TB_RELIABILITY_POSITION
		/// </summary>
		public const string ATTRIBUTE_TB_RELIABILITY_POSITION = "TB_RELIABILITY_POSITION";

		/// <summary>
		/// Contructor used internally to create the FeatureItem
		/// </summary>
		public PaStakeoutPoint(Feature feature)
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
		[FeatureAttribute("DESCRIPTION"), AttributeValidationRule("LM_PA_STAKEOUT_POINT", "DESCRIPTION")]
		public String Description
		{
			// DESCRIPTION maps a database null to a C# null, so callers never see DBNull.
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_DESCRIPTION];
				if (attribute.IsDBNull) return null;
				return attribute.ValueString;
			}
			// A null value is passed straight through, so clearing goes through the same path as
			// setting.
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
		[FeatureAttribute("FID_PA_STAKEOUT"), AttributeValidationRule("LM_PA_STAKEOUT_POINT", "FID_PA_STAKEOUT")]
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
			// Assigning null unlinks the point from its stakeout. The FID is not checked against
			// LM_PA_STAKEOUT.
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
		[FeatureAttribute("ID_STAKEOUT_TYPE"), AttributeValidationRule("LM_PA_STAKEOUT_POINT", "ID_STAKEOUT_TYPE")]
		public Int64? StakeoutTypeID
		{
			// Reads the stakeout type key as a nullable long without resolving the
			// LM_PA_STAKEOUT_TYPE relation.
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

		///<summary>
		/// <para>Name in database: TB_ACCURACY_HEIGHT</para>
		/// <para>Type: double</para>
		/// <para>Nullable: True</para>
		/// <para>Length: 0</para>
		/// <para>Precision: 10</para>
		/// </summary>
		[FeatureAttribute("TB_ACCURACY_HEIGHT"), AttributeValidationRule("LM_PA_STAKEOUT_POINT", "TB_ACCURACY_HEIGHT")]
		public System.Nullable<double> TbAccuracyHeight
		{
			// Returns null for a database null rather than 0, so an unmeasured height accuracy
			// stays distinct from a zero one.
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_HEIGHT];
				if (attribute.IsDBNull) return null;
				return attribute.ValueDouble;
			}
			// Nullable double is written as is, and null stores a database null.
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_HEIGHT];
				attribute.Value = value;
			}
		}

		///<summary>
		/// <para>Name in database: TB_ACCURACY_POSITION</para>
		/// <para>Type: double</para>
		/// <para>Nullable: True</para>
		/// <para>Length: 0</para>
		/// <para>Precision: 10</para>
		/// </summary>
		[FeatureAttribute("TB_ACCURACY_POSITION"), AttributeValidationRule("LM_PA_STAKEOUT_POINT", "TB_ACCURACY_POSITION")]
		public System.Nullable<double> TbAccuracyPosition
		{
			// Null means no value stored, which is not the same as an accuracy of 0.
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_POSITION];
				if (attribute.IsDBNull) return null;
				return attribute.ValueDouble;
			}
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_POSITION];
				attribute.Value = value;
			}
		}

		///<summary>
		/// <para>Name in database: TB_HEIGHT_RELIABLE</para>
		/// <para>Type: double</para>
		/// <para>Nullable: True</para>
		/// <para>Length: 0</para>
		/// <para>Precision: 10</para>
		/// </summary>
		[FeatureAttribute("TB_HEIGHT_RELIABLE"), AttributeValidationRule("LM_PA_STAKEOUT_POINT", "TB_HEIGHT_RELIABLE")]
		public System.Nullable<double> TbHeightReliable
		{
			// Read as a double even though the name suggests a flag. Null is kept distinct from 0.
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_HEIGHT_RELIABLE];
				if (attribute.IsDBNull) return null;
				return attribute.ValueDouble;
			}
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_HEIGHT_RELIABLE];
				attribute.Value = value;
			}
		}

		///<summary>
		/// <para>Name in database: TB_POINTNUMBER</para>
		/// <para>Type: string</para>
		/// <para>Nullable: True</para>
		/// <para>Length: 20</para>
		/// <para>Precision: 0</para>
		/// </summary>
		[FeatureAttribute("TB_POINTNUMBER"), AttributeValidationRule("LM_PA_STAKEOUT_POINT", "TB_POINTNUMBER")]
		public String TbPointnumber
		{
			// Point number is a string of up to 20 characters, so numbering with leading zeros or
			// letters survives. Null means unset.
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_POINTNUMBER];
				if (attribute.IsDBNull) return null;
				return attribute.ValueString;
			}
			// Length is not checked here. Anything over 20 characters is left to the attribute
			// validation rule or the database.
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_POINTNUMBER];
				attribute.Value = value;
			}
		}

		///<summary>
		/// <para>Name in database: TB_POSITION_RELIABLE</para>
		/// <para>Type: double</para>
		/// <para>Nullable: True</para>
		/// <para>Length: 0</para>
		/// <para>Precision: 10</para>
		/// </summary>
		[FeatureAttribute("TB_POSITION_RELIABLE"), AttributeValidationRule("LM_PA_STAKEOUT_POINT", "TB_POSITION_RELIABLE")]
		public System.Nullable<double> TbPositionReliable
		{
			// Read as a double like the other reliability fields. A database null gives null.
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_POSITION_RELIABLE];
				if (attribute.IsDBNull) return null;
				return attribute.ValueDouble;
			}
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_POSITION_RELIABLE];
				attribute.Value = value;
			}
		}

		///<summary>
		/// <para>Name in database: TB_RELIABILITY_HEIGHT</para>
		/// <para>Type: double</para>
		/// <para>Nullable: True</para>
		/// <para>Length: 0</para>
		/// <para>Precision: 10</para>
		/// </summary>
		[FeatureAttribute("TB_RELIABILITY_HEIGHT"), AttributeValidationRule("LM_PA_STAKEOUT_POINT", "TB_RELIABILITY_HEIGHT")]
		public System.Nullable<double> TbReliabilityHeight
		{
			// Null means no value stored, which is not the same as 0.
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_HEIGHT];
				if (attribute.IsDBNull) return null;
				return attribute.ValueDouble;
			}
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_HEIGHT];
				attribute.Value = value;
			}
		}

		///<summary>
		/// <para>Name in database: TB_RELIABILITY_POSITION</para>
		/// <para>Type: double</para>
		/// <para>Nullable: True</para>
		/// <para>Length: 0</para>
		/// <para>Precision: 10</para>
		/// </summary>
		[FeatureAttribute("TB_RELIABILITY_POSITION"), AttributeValidationRule("LM_PA_STAKEOUT_POINT", "TB_RELIABILITY_POSITION")]
		public System.Nullable<double> TbReliabilityPosition
		{
			// Null means no value stored, which is not the same as 0.
			get
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_POSITION];
				if (attribute.IsDBNull) return null;
				return attribute.ValueDouble;
			}
			set
			{
				Attribute attribute = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_POSITION];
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
			// The class name here must match the ParentRelation attribute above.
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
			// The guard avoids formatting the message when debug logging is off.
			if (Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			}
			// The name compare ignores case.
			return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Static check for raw features. A null feature gives false, but a null FeatureClass on
		/// the feature would throw.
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
		/// Creates an unsaved feature in LM_PA_STAKEOUT_POINT. It throws when the connection or
		/// class is missing.
		/// </summary>
		public static PaStakeoutPoint CreateNew(TBConnection connection)
		{
			if (connection == null)
				throw new ArgumentNullException("connection");
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			if (featureClass == null)
				throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
			Feature feature = featureClass.CreateFeature();
			return new PaStakeoutPoint(feature);
		}

		/// <summary>
		/// This does no null checks on connection or class. It returns null only when the FID is
		/// not found.
		/// </summary>
		public static new PaStakeoutPoint Get(TBConnection connection, long fid)
		{
			FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
			Feature feature = featureClass.GetFeature(fid);
			if (feature == null) return null;
			return new PaStakeoutPoint(feature);
		}

		/// <summary>
		/// Loads several points in one call through the shared generic helper.
		/// </summary>
		public static FeatureItemCollection<PaStakeoutPoint> Get(TBConnection connection, long[] fids)
		{
			return Get<PaStakeoutPoint, FeatureItemCollection<PaStakeoutPoint>>(connection, FEATURE_CLASS_NAME, fids);
		}
	}
}
