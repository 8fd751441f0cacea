using log4net;
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

namespace BELDERIX.IM.CH.LandCH.API
{
	#region class: PiSinglePoint
    /// <summary>
    /// Einzelpunkt
    /// </summary>
	[FeatureItem("LM_PI_SINGLE_POINT")]
	public class PiSinglePoint : PointFeatureItem
	{
		#region Constants

        /// <summary>
        /// The name of the related FeatureClass.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_PI_SINGLE_POINT";

        /// <summary>
        /// The name of the attribute DOSSIER.
        /// </summary>
        public const string ATTRIBUTE_DOSSIER = "DOSSIER";

        /// <summary>
        /// The name of the attribute EXACTLY_DEFINED.
        /// </summary>
        public const string ATTRIBUTE_EXACTLY_DEFINED = "EXACTLY_DEFINED";

        /// <summary>
        /// The name of the attribute FID_AD_MUTPERIMETER.
        /// </summary>
        public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";

        /// <summary>
        /// The name of the attribute FID_IDENTND.
        /// </summary>
        public const string ATTRIBUTE_FID_IDENTND = "FID_IDENTND";

        /// <summary>
        /// The name of the attribute FID_PI_PIPE_OBJECT.
        /// </summary>
        public const string ATTRIBUTE_FID_PI_PIPE_OBJECT = "FID_PI_PIPE_OBJECT";

        /// <summary>
        /// The name of the attribute ID_ORIGIN.
        /// </summary>
        public const string ATTRIBUTE_ID_ORIGIN = "ID_ORIGIN";

        /// <summary>
        /// The name of the attribute TB_ACCURACY_HEIGHT.
        /// </summary>
        public const string ATTRIBUTE_TB_ACCURACY_HEIGHT = "TB_ACCURACY_HEIGHT";

        /// <summary>
        /// The name of the attribute TB_ACCURACY_POSITION.
        /// </summary>
        public const string ATTRIBUTE_TB_ACCURACY_POSITION = "TB_ACCURACY_POSITION";

        /// <summary>
        /// The name of the attribute TB_HEIGHT_RELIABLE.
        /// </summary>
        public const string ATTRIBUTE_TB_HEIGHT_RELIABLE = "TB_HEIGHT_RELIABLE";

        /// <summary>
        /// The name of the attribute TB_POINTNUMBER.
        /// </summary>
        public const string ATTRIBUTE_TB_POINTNUMBER = "TB_POINTNUMBER";

        /// <summary>
        /// The name of the attribute TB_POSITION_RELIABLE.
        /// </summary>
        public const string ATTRIBUTE_TB_POSITION_RELIABLE = "TB_POSITION_RELIABLE";

        /// <summary>
        /// The name of the attribute TB_RELIABILITY_HEIGHT.
        /// </summary>
        public const string ATTRIBUTE_TB_RELIABILITY_HEIGHT = "TB_RELIABILITY_HEIGHT";

        /// <summary>
        /// The name of the attribute TB_RELIABILITY_POSITION.
        /// </summary>
        public const string ATTRIBUTE_TB_RELIABILITY_POSITION = "TB_RELIABILITY_POSITION";

        /// <summary>
        /// The name of the attribute UFID.
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";

			#endregion

		#region Members

        /// <summary>
        /// One logger per class, so debug output can be filtered by type name.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(PiSinglePoint));

			#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PiSinglePoint"/> class.
		/// </summary>
		/// <param name="feature">The feature.</param>
		public PiSinglePoint(Feature feature) : base(feature)
		{
		}


			#endregion

		#region Public Properties

        #region Dossier

        /// <summary>
		/// Gets or sets the value of the attribute DOSSIER.<br />
        /// </summary>
        [FeatureAttribute("DOSSIER")]
		[AttributeValidationRule("LM_PI_SINGLE_POINT", "DOSSIER")]
		public string Dossier
		{
			get
			{
                // A database null is checked first and returned as null, so callers can tell "no
                // value" apart from an empty string.
                var attribute = Feature.Attributes[ATTRIBUTE_DOSSIER];
                return attribute.IsDBNull ? null : attribute.ValueString;
			}
			set
			{
                // Assigning null passes null straight to the attribute, which is how callers clear
                // DOSSIER.
                var attribute = Feature.Attributes[ATTRIBUTE_DOSSIER];
				attribute.Value = value;
			}
		}

        #endregion

        #region ExactlyDefined

        /// <summary>
		/// Gets or sets the value of the attribute EXACTLY_DEFINED.<br />
        /// </summary>
        [FeatureAttribute("EXACTLY_DEFINED")]
		[AttributeValidationRule("LM_PI_SINGLE_POINT", "EXACTLY_DEFINED")]
		public double? ExactlyDefined
		{
			get
			{
                // IsDBNull is checked before ValueDouble, so an unset EXACTLY_DEFINED reads as
                // null rather than as a typed default.
                var attribute = Feature.Attributes[ATTRIBUTE_EXACTLY_DEFINED];
                return attribute.IsDBNull ? (double?)null : attribute.ValueDouble;
			}
			set
			{
                var attribute = Feature.Attributes[ATTRIBUTE_EXACTLY_DEFINED];
				attribute.Value = value;
			}
		}

        #endregion

        #region AdMutperimeterFID

        /// <summary>
		/// Gets or sets the value of the attribute FID_AD_MUTPERIMETER.<br />
        /// References the FID of the <see cref="AdMutperimeter"/> feature.
        /// </summary>
        [FeatureAttribute("FID_AD_MUTPERIMETER")]
		[AttributeValidationRule("LM_PI_SINGLE_POINT", "FID_AD_MUTPERIMETER")]
		public long? AdMutperimeterFID
		{
			get
			{
                // A null here means the point has no AdMutperimeter parent; GetAdMutperimeter
                // relies on this to skip the lookup.
                var attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
			}
			set
			{
                // Writing a FID does not check that the referenced AdMutperimeter exists; the link
                // is only followed when GetAdMutperimeter is called.
                var attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
				attribute.Value = value;
			}
		}

        #endregion

        #region IdentndFID

        /// <summary>
		/// Gets or sets the value of the attribute FID_IDENTND.<br />
        /// References the FID of the <see cref="NdNumberDomain"/> feature.
        /// </summary>
        [FeatureAttribute("FID_IDENTND")]
		[AttributeValidationRule("LM_PI_SINGLE_POINT", "FID_IDENTND")]
		public long? IdentndFID
		{
			get
			{
                // A null here means no NdNumberDomain parent; GetNdNumberDomain returns null in
                // that case without querying.
                var attribute = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
			}
			set
			{
                var attribute = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
				attribute.Value = value;
			}
		}

        #endregion

        #region PiPipeObjectFID

        /// <summary>
		/// Gets or sets the value of the attribute FID_PI_PIPE_OBJECT.<br />
        /// References the FID of the <see cref="PiPipeObject"/> feature.
        /// </summary>
        [FeatureAttribute("FID_PI_PIPE_OBJECT")]
		[AttributeValidationRule("LM_PI_SINGLE_POINT", "FID_PI_PIPE_OBJECT")]
		public long? PiPipeObjectFID
		{
			get
			{
                // A null here means no PiPipeObject parent; GetPiPipeObject returns null in that
                // case without querying.
                var attribute = Feature.Attributes[ATTRIBUTE_FID_PI_PIPE_OBJECT];
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
			}
			set
			{
                var attribute = Feature.Attributes[ATTRIBUTE_FID_PI_PIPE_OBJECT];
				attribute.Value = value;
			}
		}

        #endregion

        #region OriginID

        /// <summary>
		/// Gets or sets the value of the attribute ID_ORIGIN.<br />
        /// </summary>
        [FeatureAttribute("ID_ORIGIN")]
		[AttributeValidationRule("LM_PI_SINGLE_POINT", "ID_ORIGIN")]
		public long? OriginID
		{
			get
			{
                // Read as a nullable long; a database null becomes null rather than a number.
                var attribute = Feature.Attributes[ATTRIBUTE_ID_ORIGIN];
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
			}
			set
			{
                var attribute = Feature.Attributes[ATTRIBUTE_ID_ORIGIN];
				attribute.Value = value;
			}
		}

        #endregion

        #region TBAccuracyHeight

        /// <summary>
		/// Gets or sets the value of the attribute TB_ACCURACY_HEIGHT.<br />
        /// </summary>
        [FeatureAttribute("TB_ACCURACY_HEIGHT")]
		[AttributeValidationRule("LM_PI_SINGLE_POINT", "TB_ACCURACY_HEIGHT")]
		public double? TBAccuracyHeight
		{
			get
			{
                // The accuracy and reliability values below all share this pattern: a database
                // null becomes null, and any stored number comes back through ValueDouble.
                var attribute = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_HEIGHT];
                return attribute.IsDBNull ? (double?)null : attribute.ValueDouble;
			}
			set
			{
                var attribute = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_HEIGHT];
				attribute.Value = value;
			}
		}

        #endregion

        #region TBAccuracyPosition

        /// <summary>
		/// Gets or sets the value of the attribute TB_ACCURACY_POSITION.<br />
        /// </summary>
        [FeatureAttribute("TB_ACCURACY_POSITION")]
		[AttributeValidationRule("LM_PI_SINGLE_POINT", "TB_ACCURACY_POSITION")]
		public double? TBAccuracyPosition
		{
			get
			{
                var attribute = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_POSITION];
                return attribute.IsDBNull ? (double?)null : attribute.ValueDouble;
			}
			set
			{
                var attribute = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_POSITION];
				attribute.Value = value;
			}
		}

        #endregion

        #region TBHeightReliable

        /// <summary>
		/// Gets or sets the value of the attribute TB_HEIGHT_RELIABLE.<br />
        /// </summary>
        [FeatureAttribute("TB_HEIGHT_RELIABLE")]
		[AttributeValidationRule("LM_PI_SINGLE_POINT", "TB_HEIGHT_RELIABLE")]
		public double? TBHeightReliable
		{
			get
			{
                // TB_HEIGHT_RELIABLE is exposed as a double, not a bool, so callers must compare
                // numeric values.
                var attribute = Feature.Attributes[ATTRIBUTE_TB_HEIGHT_RELIABLE];
                return attribute.IsDBNull ? (double?)null : attribute.ValueDouble;
			}
			set
			{
                var attribute = Feature.Attributes[ATTRIBUTE_TB_HEIGHT_RELIABLE];
				attribute.Value = value;
			}
		}

        #endregion

        #region TBPointnumber

        /// <summary>
		/// Gets or sets the value of the attribute TB_POINTNUMBER.<br />
        /// </summary>
        [FeatureAttribute("TB_POINTNUMBER")]
		[AttributeValidationRule("LM_PI_SINGLE_POINT", "TB_POINTNUMBER")]
		public string TBPointnumber
		{
			get
			{
                // A database null comes back as null; an empty stored point number comes back as
                // an empty string.
                var attribute = Feature.Attributes[ATTRIBUTE_TB_POINTNUMBER];
                return attribute.IsDBNull ? null : attribute.ValueString;
			}
			set
			{
                var attribute = Feature.Attributes[ATTRIBUTE_TB_POINTNUMBER];
				attribute.Value = value;
			}
		}

        #endregion

        #region TBPositionReliable

        /// <summary>
		/// Gets or sets the value of the attribute TB_POSITION_RELIABLE.<br />
        /// </summary>
        [FeatureAttribute("TB_POSITION_RELIABLE")]
		[AttributeValidationRule("LM_PI_SINGLE_POINT", "TB_POSITION_RELIABLE")]
		public double? TBPositionReliable
		{
			get
			{
                // TB_POSITION_RELIABLE is exposed as a double, like TB_HEIGHT_RELIABLE.
                var attribute = Feature.Attributes[ATTRIBUTE_TB_POSITION_RELIABLE];
                return attribute.IsDBNull ? (double?)null : attribute.ValueDouble;
			}
			set
			{
                var attribute = Feature.Attributes[ATTRIBUTE_TB_POSITION_RELIABLE];
				attribute.Value = value;
			}
		}

        #endregion

        #region TBReliabilityHeight

        /// <summary>
		/// Gets or sets the value of the attribute TB_RELIABILITY_HEIGHT.<br />
        /// </summary>
        [FeatureAttribute("TB_RELIABILITY_HEIGHT")]
		[AttributeValidationRule("LM_PI_SINGLE_POINT", "TB_RELIABILITY_HEIGHT")]
		public double? TBReliabilityHeight
		{
			get
			{
                var attribute = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_HEIGHT];
                return attribute.IsDBNull ? (double?)null : attribute.ValueDouble;
			}
			set
			{
                var attribute = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_HEIGHT];
				attribute.Value = value;
			}
		}

        #endregion

        #region TBReliabilityPosition

        /// <summary>
		/// Gets or sets the value of the attribute TB_RELIABILITY_POSITION.<br />
        /// </summary>
        [FeatureAttribute("TB_RELIABILITY_POSITION")]
		[AttributeValidationRule("LM_PI_SINGLE_POINT", "TB_RELIABILITY_POSITION")]
		public double? TBReliabilityPosition
		{
			get
			{
                var attribute = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_POSITION];
                return attribute.IsDBNull ? (double?)null : attribute.ValueDouble;
			}
			set
			{
                var attribute = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_POSITION];
				attribute.Value = value;
			}
		}

        #endregion

        #region UFID

        /// <summary>
		/// Gets or sets the value of the attribute UFID.<br />
        /// </summary>
        [FeatureAttribute("UFID")]
		[AttributeValidationRule("LM_PI_SINGLE_POINT", "UFID")]
		public long? UFID
		{
			get
			{
                // UFID is read as a nullable long, independent of the FID that identifies the
                // feature itself.
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
			}
			set
			{
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];
				attribute.Value = value;
			}
		}

			#endregion

		#endregion

		#region Navigation Methods

        /// <summary>
        /// Gets the related <see cref="AdMutperimeter"/>.
        /// </summary>
        /// <returns>Returns the related <see cref="AdMutperimeter"/> or null if there is no related feature.</returns>
        [ParentRelation("LM_AD_MUTPERIMETER", "FID", "FID_AD_MUTPERIMETER")]
		public AdMutperimeter GetAdMutperimeter()
        {
            // Short-circuits on a null FID, so no query is issued for points without a parent. A
            // non-null FID that matches no row is handed to the base lookup as is.
            return AdMutperimeterFID == null ? null : Get<AdMutperimeter>(Connection, "LM_AD_MUTPERIMETER", AdMutperimeterFID.Value);
		}

        /// <summary>
        /// Gets the related <see cref="NdNumberDomain"/>.
        /// </summary>
        /// <returns>Returns the related <see cref="NdNumberDomain"/> or null if there is no related feature.</returns>
        [ParentRelation("LM_ND_NUMBER_DOMAIN", "FID", "FID_IDENTND")]
		public NdNumberDomain GetNdNumberDomain()
        {
            // The foreign key is FID_IDENTND, not a name derived from the target class, so
            // renaming either side must keep the relation attribute above in step.
            return IdentndFID == null ? null : Get<NdNumberDomain>(Connection, "LM_ND_NUMBER_DOMAIN", IdentndFID.Value);
		}

        /// <summary>
        /// Gets the related <see cref="PiPipeObject"/>.
        /// </summary>
        /// <returns>Returns the related <see cref="PiPipeObject"/> or null if there is no related feature.</returns>
        [ParentRelation("LM_PI_PIPE_OBJECT", "FID", "FID_PI_PIPE_OBJECT")]
		public PiPipeObject GetPiPipeObject()
        {
            // Same pattern as GetAdMutperimeter; the same relation exists on PiSurfaceElement.
            return PiPipeObjectFID == null ? null : Get<PiPipeObject>(Connection, "LM_PI_PIPE_OBJECT", PiPipeObjectFID.Value);
		}

        /// <summary>
        /// Gets the related <see cref="PiSinglePointLabel"/> features.
        /// </summary>
        /// <returns>Returns the related <see cref="PiSinglePointLabel"/> features.</returns>
        [ChildRelation("LM_PI_SINGLE_POINT_TBL", "FID_PARENT", "FID", RelationType.OneToOne)]
		public FeatureItemCollection<PiSinglePointLabel> GetPiSinglePointLabels()
        {
            // Selects label rows whose FID_PARENT equals this point's FID. The result is a
            // collection even though the relation is declared one-to-one, so callers should handle
            // zero or several entries.
            var features = Get<PiSinglePointLabel, FeatureItemCollection<PiSinglePointLabel>>(Connection, "LM_PI_SINGLE_POINT_TBL", "FID_PARENT", FID);
			return features;
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Indicates whether the <paramref name="featureClass"/> is valid.
		/// </summary>
        /// <param name="featureClass">The feature class.</param>
        /// <returns><c>true</c> if the <paramref name="featureClass" /> is valid; otherwise, <c>false</c>.</returns>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A null class is reported as invalid instead of throwing, so callers can use this as
			// a plain test.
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

            // The name match ignores case, so "lm_pi_single_point" is accepted as well as the
            // constant's casing.
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		#endregion

		#region Static Methods

		/// <summary>
		/// Determines whether the specified <paramref name="feature"/> is valid.
        /// <para>True will be returned if the feature class of the <paramref name="feature"/> is <i>LM_PI_SINGLE_POINT</i>.</para>
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns>
        ///   <c>true</c> if the specified <paramref name="feature" /> is valid; otherwise, <c>false</c>.
        /// </returns>
		public static bool IsValidFeature(Feature feature)
		{
			// A null feature is reported as invalid instead of throwing.
			if (feature == null)
			{
                Log.Debug("argument is null");
				return false;
			}

            // The guard keeps the FID and class lookup out of the normal path when debug logging
            // is off.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }

            // Only the class name decides validity; the attributes and geometry are not inspected.
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
        /// Creates a new <see cref="PiSinglePoint" /> feature with default values.
		/// </summary>
		/// <param name="connection">The connection.</param>
        /// <returns>The new <see cref="PiSinglePoint" /> instance.</returns>
		public static PiSinglePoint CreateNew(TBConnection connection)
		{
			// The argument is checked up front so a missing connection fails with a clear
			// exception before any class lookup.
			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}

            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // The class lookup is checked so that a data model without LM_PI_SINGLE_POINT raises
            // FeatureClassNotFoundException instead of failing later on a null.
            if (fc == null)
            {
				throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
			// The feature is created through the class, so it starts with that class's default
			// values; nothing here sets attributes or saves it.
			var feature = fc.CreateFeature();
            
            var feat = new PiSinglePoint(feature);
            
            return feat;
		}

        /// <summary>
        /// Gets the <see cref="PiSinglePoint" /> instance with the specified FID.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fid">The FID.</param>
        /// <returns>the <see cref="PiSinglePoint" /> or <c>null</c> if no feature was found.</returns>
        public static PiSinglePoint Get(TBConnection connection, long fid)
        {
            // Unlike CreateNew, neither the connection nor the class lookup is checked here.
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            var feature = fc.GetFeature(fid);
            // A FID with no matching feature yields null rather than an exception.
            return feature == null ? null : new PiSinglePoint(feature);
        }

        /// <summary>
        /// Loads the <see cref="PiSinglePoint"/> instances with the specified FID.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fids">The FIDs.</param>
        /// <returns>Collection with the found <see cref="PiSinglePoint" />'s; empty collection if no feature was found.</returns>
        public static FeatureItemCollection<PiSinglePoint> Get(TBConnection connection, long[] fids)
        {
            // The class name is passed explicitly; FIDs not found are left out, so an empty
            // collection means none matched.
            var coll = Get<PiSinglePoint, FeatureItemCollection<PiSinglePoint>>(connection, FEATURE_CLASS_NAME, fids);
            return coll;
        }

			#endregion
	}
	#endregion
	#region class: PiSinglePointLabel
    /// <summary>
    /// Descriptor Einzelpunkt
    /// </summary>
	[FeatureItem("LM_PI_SINGLE_POINT_TBL")]
	public class PiSinglePointLabel : LabelFeatureItem
	{
		#region Constants

        /// <summary>
        /// The name of the related FeatureClass.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_PI_SINGLE_POINT_TBL";

        /// <summary>
        /// The name of the attribute ID_FONTSIZE.
        /// </summary>
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";

        /// <summary>
        /// The name of the attribute ID_TEXTSTYLE.
        /// </summary>
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";

        /// <summary>
        /// The name of the attribute UFID.
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";

			#endregion

		#region Members

        /// <summary>
        /// One logger per class, keyed by the label type.
        /// </summary>
        private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof(PiSinglePointLabel));

			#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PiSinglePointLabel"/> class.
		/// </summary>
		/// <param name="feature">The feature.</param>
		public PiSinglePointLabel(Feature feature) : base(feature)
		{
		}


			#endregion

		#region Public Properties

        #region FontsizeID

        /// <summary>
		/// Gets or sets the value of the attribute ID_FONTSIZE.<br />
        /// </summary>
        [FeatureAttribute("ID_FONTSIZE")]
		[AttributeValidationRule("LM_PI_SINGLE_POINT_TBL", "ID_FONTSIZE")]
		public long? FontsizeID
		{
			get
			{
                // Font size and text style are stored as numeric IDs; a database null becomes
                // null.
                var attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
			}
			set
			{
                var attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
				attribute.Value = value;
			}
		}

        #endregion

        #region TextstyleID

        /// <summary>
		/// Gets or sets the value of the attribute ID_TEXTSTYLE.<br />
        /// </summary>
        [FeatureAttribute("ID_TEXTSTYLE")]
		[AttributeValidationRule("LM_PI_SINGLE_POINT_TBL", "ID_TEXTSTYLE")]
		public long? TextstyleID
		{
			get
			{
                var attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
			}
			set
			{
                var attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
				attribute.Value = value;
			}
		}

        #endregion

        #region Ufid

        /// <summary>
		/// Gets or sets the value of the attribute UFID.<br />
        /// </summary>
        [FeatureAttribute("UFID")]
		[AttributeValidationRule("LM_PI_SINGLE_POINT_TBL", "UFID")]
		public long? Ufid
		{
			get
			{
                // This property is named Ufid here but UFID on the other two classes, though both
                // map to the same attribute name.
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
			}
			set
			{
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];
				attribute.Value = value;
			}
		}

			#endregion

		#endregion

		#region Protected Methods

		/// <summary>
		/// Indicates whether the <paramref name="featureClass"/> is valid.
		/// </summary>
        /// <param name="featureClass">The feature class.</param>
        /// <returns><c>true</c> if the <paramref name="featureClass" /> is valid; otherwise, <c>false</c>.</returns>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A null class is reported as invalid instead of throwing.
			if (featureClass == null)
			{
                Log.Debug("argument is null");
				return false;
			}

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }

            // The name match ignores case, as in the other classes.
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		#endregion

		#region Static Methods

		/// <summary>
		/// Determines whether the specified <paramref name="feature"/> is valid.
        /// <para>True will be returned if the feature class of the <paramref name="feature"/> is <i>LM_PI_SINGLE_POINT_TBL</i>.</para>
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns>
        ///   <c>true</c> if the specified <paramref name="feature" /> is valid; otherwise, <c>false</c>.
        /// </returns>
		public static bool IsValidFeature(Feature feature)
		{
			// A null feature is reported as invalid instead of throwing.
			if (feature == null)
			{
                Log.Debug("argument is null");
				return false;
			}

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }

            // Valid only for LM_PI_SINGLE_POINT_TBL; a PiSinglePoint feature is rejected here.
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
        /// Creates a new <see cref="PiSinglePointLabel" /> feature with default values.
		/// </summary>
		/// <param name="connection">The connection.</param>
        /// <returns>The new <see cref="PiSinglePointLabel" /> instance.</returns>
		public static PiSinglePointLabel CreateNew(TBConnection connection)
		{
			// Fails early on a missing connection.
			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}

            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A missing label class raises FeatureClassNotFoundException rather than a null
            // dereference later.
            if (fc == null)
            {
				throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
			// The new label is not linked to a point here; FID_PARENT must be set separately, or
			// GetPiSinglePointLabels will not find it.
			var feature = fc.CreateFeature();
            
            var feat = new PiSinglePointLabel(feature);
            
            return feat;
		}

        /// <summary>
        /// Gets the <see cref="PiSinglePointLabel" /> instance with the specified FID.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fid">The FID.</param>
        /// <returns>the <see cref="PiSinglePointLabel" /> or <c>null</c> if no feature was found.</returns>
        public static PiSinglePointLabel Get(TBConnection connection, long fid)
        {
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A FID with no matching feature yields null.
            var feature = fc.GetFeature(fid);
            return feature == null ? null : new PiSinglePointLabel(feature);
        }

        /// <summary>
        /// Loads the <see cref="PiSinglePointLabel"/> instances with the specified FID.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fids">The FIDs.</param>
        /// <returns>Collection with the found <see cref="PiSinglePointLabel" />'s; empty collection if no feature was found.</returns>
        public static FeatureItemCollection<PiSinglePointLabel> Get(TBConnection connection, long[] fids)
        {
            // FIDs not found are left out of the result.
            var coll = Get<PiSinglePointLabel, FeatureItemCollection<PiSinglePointLabel>>(connection, FEATURE_CLASS_NAME, fids);
            return coll;
        }

			#endregion
	}
	#endregion
	#region class: PiSurfaceElement
    /// <summary>
    /// Kennzeichnung einer Bodenfläche
    /// </summary>
	[FeatureItem("LM_PI_SURFACE_ELEMENT")]
	public class PiSurfaceElement : CompoundPolygonFeatureItem
	{
		#region Constants

        /// <summary>
        /// The name of the related FeatureClass.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_PI_SURFACE_ELEMENT";

        /// <summary>
        /// The name of the attribute FID_PI_PIPE_OBJECT.
        /// </summary>
        public const string ATTRIBUTE_FID_PI_PIPE_OBJECT = "FID_PI_PIPE_OBJECT";

        /// <summary>
        /// The name of the attribute UFID.
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";

			#endregion

		#region Members

        /// <summary>
        /// One logger per class, keyed by the surface type.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(PiSurfaceElement));

			#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="PiSurfaceElement"/> class.
		/// </summary>
		/// <param name="feature">The feature.</param>
		public PiSurfaceElement(Feature feature) : base(feature)
		{
		}


			#endregion

		#region Public Properties

        #region PiPipeObjectFID

        /// <summary>
		/// Gets or sets the value of the attribute FID_PI_PIPE_OBJECT.<br />
        /// References the FID of the <see cref="PiPipeObject"/> feature.
        /// </summary>
        [FeatureAttribute("FID_PI_PIPE_OBJECT")]
		[AttributeValidationRule("LM_PI_SURFACE_ELEMENT", "FID_PI_PIPE_OBJECT")]
		public long? PiPipeObjectFID
		{
			get
			{
                // A null here means no PiPipeObject parent; GetPiPipeObject then returns null
                // without querying.
                var attribute = Feature.Attributes[ATTRIBUTE_FID_PI_PIPE_OBJECT];
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
			}
			set
			{
                // The FID is stored without checking that the referenced PiPipeObject exists.
                var attribute = Feature.Attributes[ATTRIBUTE_FID_PI_PIPE_OBJECT];
				attribute.Value = value;
			}
		}

        #endregion

        #region UFID

        /// <summary>
		/// Gets or sets the value of the attribute UFID.<br />
        /// </summary>
        [FeatureAttribute("UFID")]
		[AttributeValidationRule("LM_PI_SURFACE_ELEMENT", "UFID")]
		public long? UFID
		{
			get
			{
                // Read as a nullable long; a database null becomes null.
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
			}
			set
			{
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];
				attribute.Value = value;
			}
		}

			#endregion

		#endregion

		#region Navigation Methods

        /// <summary>
        /// Gets the related <see cref="PiPipeObject"/>.
        /// </summary>
        /// <returns>Returns the related <see cref="PiPipeObject"/> or null if there is no related feature.</returns>
        [ParentRelation("LM_PI_PIPE_OBJECT", "FID", "FID_PI_PIPE_OBJECT")]
		public PiPipeObject GetPiPipeObject()
        {
            // Short-circuits on a null FID, matching PiSinglePoint.GetPiPipeObject.
            return PiPipeObjectFID == null ? null : Get<PiPipeObject>(Connection, "LM_PI_PIPE_OBJECT", PiPipeObjectFID.Value);
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Indicates whether the <paramref name="featureClass"/> is valid.
		/// </summary>
        /// <param name="featureClass">The feature class.</param>
        /// <returns><c>true</c> if the <paramref name="featureClass" /> is valid; otherwise, <c>false</c>.</returns>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			// A null class is reported as invalid instead of throwing.
			if (featureClass == null)
			{
                Log.Debug("argument is null");
				return false;
			}

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }

            // The name match ignores case.
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		#endregion

		#region Static Methods

		/// <summary>
		/// Determines whether the specified <paramref name="feature"/> is valid.
        /// <para>True will be returned if the feature class of the <paramref name="feature"/> is <i>LM_PI_SURFACE_ELEMENT</i>.</para>
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns>
        ///   <c>true</c> if the specified <paramref name="feature" /> is valid; otherwise, <c>false</c>.
        /// </returns>
		public static bool IsValidFeature(Feature feature)
		{
			// A null feature is reported as invalid instead of throwing.
			if (feature == null)
			{
                Log.Debug("argument is null");
				return false;
			}

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }

            // Only the class name decides validity.
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
        /// Creates a new <see cref="PiSurfaceElement" /> feature with default values.
		/// </summary>
		/// <param name="connection">The connection.</param>
        /// <returns>The new <see cref="PiSurfaceElement" /> instance.</returns>
		public static PiSurfaceElement CreateNew(TBConnection connection)
		{
			// Fails early on a missing connection.
			if (connection == null)
			{
				throw new ArgumentNullException("connection");
			}

            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A missing surface class raises FeatureClassNotFoundException.
            if (fc == null)
            {
				throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
			// The feature is created with class defaults and has no geometry set here.
			var feature = fc.CreateFeature();
            
            var feat = new PiSurfaceElement(feature);
            
            return feat;
		}

        /// <summary>
        /// Gets the <see cref="PiSurfaceElement" /> instance with the specified FID.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fid">The FID.</param>
        /// <returns>the <see cref="PiSurfaceElement" /> or <c>null</c> if no feature was found.</returns>
        public static PiSurfaceElement Get(TBConnection connection, long fid)
        {
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A FID with no matching feature yields null.
            var feature = fc.GetFeature(fid);
            return feature == null ? null : new PiSurfaceElement(feature);
        }

        /// <summary>
        /// Loads the <see cref="PiSurfaceElement"/> instances with the specified FID.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fids">The FIDs.</param>
        /// <returns>Collection with the found <see cref="PiSurfaceElement" />'s; empty collection if no feature was found.</returns>
        public static FeatureItemCollection<PiSurfaceElement> Get(TBConnection connection, long[] fids)
        {
            // FIDs not found are left out; an empty collection means none matched.
            var coll = Get<PiSurfaceElement, FeatureItemCollection<PiSurfaceElement>>(connection, FEATURE_CLASS_NAME, fids);
            return coll;
        }

			#endregion
	}
	#endregion
}
