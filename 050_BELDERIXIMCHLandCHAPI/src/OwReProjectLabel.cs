namespace BELDERIX.IM.CH.LandCH.API
{
    using System;
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;
    using Attribute = Autodesk.Map.IM.Data.Attribute;
    using log4net;

    /// <summary>
    /// Represents the ow_re_project_label object class.
    /// </summary>
    /// <remarks>Objekttyp für die Anzeige der Objekt-Bezeichnung in der Karte auf der Stelle der Eigentumsbedingung bzw. neben der Liegenschaft. Dafür wird der Werte des Attributes Eine Eigentumsbedingung mit der Basiseinheit zu einem String konkateniert. Die Bezeichnung enthält alle mit der Liegenschaft verknüpften Eigentumsbedingungen.</remarks>
    [FeatureItem("LM_OW_RE_PROJ_TBL")]
    public class OwReProjectLabel : LabelFeatureItem
    {
        #region public constants

        /// <summary>
        /// The name of the feature class.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_OW_RE_PROJ_TBL";

        /// <summary>
        /// The name of the ID_FONTSIZE attribute.
        /// </summary>
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";

        /// <summary>
        /// The name of the ID_TEXTSTYLE attribute.
        /// </summary>
        /// <remarks>Textausrichtung</remarks>
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";

        /// <summary>
        /// The name of the UFID attribute.
        /// </summary>
        /// <remarks>Identifikator für Datensatz</remarks>
        public const string ATTRIBUTE_UFID = "UFID";

        #endregion

        #region private logger

        /// <summary>
        /// Logger.
        /// </summary>
        private static ILog Log = LogManager.GetLogger(typeof(OwReProjectLabel));

        #endregion        

        /// <summary>
        /// Initializes a new instance of the <see cref="OwReProjectLabel"/> class.
        /// </summary>
        /// <param name="feature">The feature.</param>
        public OwReProjectLabel(Feature feature) : base(feature)
        {
        }

        #region public Attributes
        
        /// <summary>
        /// Gets or sets the Id Til Schriftgrösse attribute.
        /// </summary>
        /// <value>The fontsize ID.</value>
        [FeatureAttribute(ATTRIBUTE_ID_FONTSIZE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_FONTSIZE)]
        public Int64? FontsizeID
        { 
            get 
            { 
			      Attribute a = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
			      // NULL maps to null, so an unset font size is not read as the key 0.
			      return a.IsDBNull ? (Int64?)null : a.ValueLong;
			      }
            set
            {
			      Attribute a = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
			      a.Value = value;
			      }
        }
        
        /// <summary>
        /// Gets or sets the Id Textstil attribute.
        /// </summary>
        /// <value>The textstyle ID.</value>
        /// <remarks>Textausrichtung</remarks>
        [FeatureAttribute(ATTRIBUTE_ID_TEXTSTYLE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_TEXTSTYLE)]
        public Int64? TextstyleID
        { 
            get 
            { 
			      Attribute a = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
			      // NULL maps to null rather than 0.
			      return a.IsDBNull ? (Int64?)null : a.ValueLong;
			      }
            set
            {
			      Attribute a = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
			      a.Value = value;
			      }
        }
        
        /// <summary>
        /// Gets or sets the UFID attribute.
        /// </summary>
        /// <value>The UFID.</value>
        /// <remarks>Identifikator für Datensatz</remarks>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public Int64? Ufid
        { 
            get 
            { 
			      Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
			      // The UFID stays null until one is assigned.
			      return a.IsDBNull ? (Int64?)null : a.ValueLong;
			      }
            set
            {
			      Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
			      a.Value = value;
			      }
        }

        #endregion

        #region public Relations

        /// <summary>
        /// Gets the lines.
        /// </summary>
        /// <returns>
        /// the related child objects
        /// </returns>
        [ChildRelation(OwReProjectLabelLine.FEATURE_CLASS_NAME, "FID_PARENT", "FID", RelationType.MandatoryRelation)]
        public FeatureItemCollection<OwReProjectLabelLine> GetOwReProjectLabelLines()
        {
            // The query filters on FID_PARENT, as the relation attribute names on the
            // child side; the query decides what is returned.
            var items = Get<OwReProjectLabelLine, FeatureItemCollection<OwReProjectLabelLine>>(
                Connection, OwReProjectLabelLine.FEATURE_CLASS_NAME, "FID_PARENT", FID);
            return items;
        }

        /// <summary>
        /// Number of Labellines for this label
        /// </summary>
        /// <returns>number of labellines found</returns>
        public long GetOwReProjectLabelLinesCount()
        {
            // The count runs as a server-side filter built from this label's FID, so no line
            // features are loaded. With FID 42 the filter reads "FID_PARENT" = 42.
            return Connection.FeatureClasses[OwReProjectLabelLine.FEATURE_CLASS_NAME]
                        .GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_PARENT", FID));
        }

        #endregion

        #region protected Methods

        /// <summary>
        /// Determines whether the passed feature class is valid for this feature item class.
        /// </summary>
        /// <param name="featureClass">The feature class.</param>
        /// <returns>
        ///   <c>true</c> if the passed feature class is valid for this feature item class, otherwise
        ///   <c>false</c>.
        /// </returns>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null class counts as invalid.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }

            // The name is compared ignoring case.
            return string.Equals(
                FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion

        #region "static members"

        /// <summary>
        /// Determines whether the feature is a valid object of this class.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <returns>
        ///   <c>true</c> if the feature is a valid object of this class, otherwise <c>false</c>. 
        /// </returns>
        public static bool IsValidFeature(Feature feature)
        {
            // A null feature yields false instead of an exception.
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }

            // Only the feature class name is compared.
            return string.Equals(
                FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Creates a new instance of the <see cref="OwReProjectLabel"/> class.
        /// </summary>
        /// <param name="connection">Database connection.</param>
        /// <returns>
        /// New feature item.
        /// </returns>
        /// <exception cref="ArgumentNullException">The connection is null.</exception>
        /// <exception cref="FeatureClassNotFoundException">Featureclass not found.</exception>
        public static OwReProjectLabel CreateNew(TBConnection connection)
        {
            // The connection is checked before it is used.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            // The new label starts with all attributes unset.
            Feature feature = fc.CreateFeature();
            var item = new OwReProjectLabel(feature);
            return item;
        }
 
        /// <summary>
        /// Gets the item with the specified key.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fid">The key.</param>
        /// <returns>item or null if not found.</returns>
        public static OwReProjectLabel Get(TBConnection connection, long fid)
        {
            // Neither the connection nor the feature class is checked before use.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);
            if (feature == null)
            {
                // An unknown key gives null.
                return null;
            }
            return new OwReProjectLabel(feature);
        }

        /// <summary>
        /// Gets the items with the specified keys.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fids">The keys.</param>
        /// <returns>collection of found OwReProjectLabel items</returns>
        public static FeatureItemCollection<OwReProjectLabel> Get(TBConnection connection, long[] fids)
        {
            // Keys without a matching feature are left out.
            return Get<OwReProjectLabel, FeatureItemCollection<OwReProjectLabel>>(connection, FEATURE_CLASS_NAME, fids);
        }

        #endregion
    }
}
