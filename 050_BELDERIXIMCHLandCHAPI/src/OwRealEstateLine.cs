namespace BELDERIX.IM.CH.LandCH.API
{
    using System;
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;
    using Attribute = Autodesk.Map.IM.Data.Attribute;
    using log4net;

    /// <summary>
    /// Represents the ow_real_estate object class.
    /// </summary>
    [FeatureItem("LM_OW_REAL_ESTATE_L")]
    public class OwRealEstateLine : LineStringFeatureItem
    {
        #region public constants

        /// <summary>
        /// The name of the feature class.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_OW_REAL_ESTATE_L";

        /// <summary>
        /// The name of the DISPLAY_OV attribute.
        /// </summary>
        public const string ATTRIBUTE_DISPLAY_OV = "DISPLAY_OV";

        /// <summary>
        /// The name of the ID_LINETYPE attribute.
        /// </summary>
        public const string ATTRIBUTE_ID_LINETYPE = "ID_LINETYPE";

        /// <summary>
        /// The name of the ID_VALIDITY attribute.
        /// </summary>
        /// <remarks>Id Gültigkeit</remarks>
        public const string ATTRIBUTE_ID_VALIDITY = "ID_VALIDITY";

        /// <summary>
        /// The name of the SYSTEM_CREATED attribute.
        /// </summary>
        public const string ATTRIBUTE_SYSTEM_CREATED = "SYSTEM_CREATED";

        /// <summary>
        /// The name of the UFID attribute.
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";

        #endregion

        #region protected logger

        /// <summary>
        /// Logger.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(OwRealEstateLine));

        #endregion        

        /// <summary>
        /// Initializes a new instance of the <see cref="OwRealEstateLine"/> class.
        /// </summary>
        /// <param name="feature">The feature.</param>
        public OwRealEstateLine(Feature feature) : base(feature)
        {
        }

        #region public Attributes
        
        /// <summary>
        /// Gets or sets the Anzeigestamm attribute.
        /// </summary>
        /// <value>The display ov.</value>
        [FeatureAttribute(ATTRIBUTE_DISPLAY_OV)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DISPLAY_OV)]
        public Double? DisplayOv
        { 
            get 
            { 
			      // A database NULL is returned as null rather than a default number, so callers
			      // can tell an unset value from zero.
			      Attribute a = Feature.Attributes[ATTRIBUTE_DISPLAY_OV];
			      return a.IsDBNull ? (Double?)null : a.ValueDouble;
			      }
            set
            {
			      Attribute a = Feature.Attributes[ATTRIBUTE_DISPLAY_OV];
			      // Assigning null is intended to clear the column; the nullable type lets callers
			      // unset the value.
			      a.Value = value;
			      }
        }
        
        /// <summary>
        /// Gets or sets the Id Liniencode attribute.
        /// </summary>
        /// <value>The linetype ID.</value>
        [FeatureAttribute(ATTRIBUTE_ID_LINETYPE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_LINETYPE)]
        public Int64? LinetypeID
        { 
            get 
            { 
			      Attribute a = Feature.Attributes[ATTRIBUTE_ID_LINETYPE];
			      // A NULL column maps to null instead of 0, so an unset line type is never
			      // mistaken for the key 0.
			      return a.IsDBNull ? (Int64?)null : a.ValueLong;
			      }
            set
            {
			      Attribute a = Feature.Attributes[ATTRIBUTE_ID_LINETYPE];
			      a.Value = value;
			      }
        }
        
        /// <summary>
        /// Gets or sets the Id Gültigkeit attribute.
        /// </summary>
        /// <value>The validity ID.</value>
        /// <remarks>Id Gültigkeit</remarks>
        [FeatureAttribute(ATTRIBUTE_ID_VALIDITY)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_VALIDITY)]
        public Int64? ValidityID
        { 
            get 
            { 
			      Attribute a = Feature.Attributes[ATTRIBUTE_ID_VALIDITY];
			      // NULL is kept distinct from 0, so a missing validity reference stays visible to
			      // callers.
			      return a.IsDBNull ? (Int64?)null : a.ValueLong;
			      }
            set
            {
			      Attribute a = Feature.Attributes[ATTRIBUTE_ID_VALIDITY];
			      a.Value = value;
			      }
        }
        
        /// <summary>
        /// Gets or sets the Nicht auszeichnen attribute.
        /// </summary>
        /// <value>The system created.</value>
        [FeatureAttribute(ATTRIBUTE_SYSTEM_CREATED)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_SYSTEM_CREATED)]
        public Double? SystemCreated
        { 
            get 
            { 
			      Attribute a = Feature.Attributes[ATTRIBUTE_SYSTEM_CREATED];
			      // Read as a double although the name suggests a flag; any non-null stored value
			      // comes back unchanged.
			      return a.IsDBNull ? (Double?)null : a.ValueDouble;
			      }
            set
            {
			      Attribute a = Feature.Attributes[ATTRIBUTE_SYSTEM_CREATED];
			      a.Value = value;
			      }
        }

        /// <summary>
        /// Gets or sets the UFID attribute.
        /// </summary>
        /// <value>The UFID.</value>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public Int64? UFID
        { 
            get 
            { 
			      Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
			      // The UFID stays null until one is assigned, so a newly created feature reports
			      // null here.
			      return a.IsDBNull ? (Int64?)null : a.ValueLong;
			      }
            set
            {
			      Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
			      a.Value = value;
			      }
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
            if (featureClass == null)
            {
                // A null class is treated as invalid rather than raising, so the base class sees a
                // plain false.
                Log.Debug("argument is null");
                return false;
            }

            // The guard skips building the format arguments when debug logging is off.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }

            // The class name is matched ignoring case, so "lm_ow_real_estate_l" is accepted as
            // well.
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
            // A null feature yields false instead of an exception, so callers may pass an
            // unchecked lookup result.
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }

            // Only the feature class name is compared; attribute values are not checked.
            return string.Equals(
                FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Creates a new instance of the <see cref="OwRealEstateLine"/> class.
        /// </summary>
        /// <param name="connection">Database connection.</param>
        /// <returns>
        /// New feature item.
        /// </returns>
        /// <exception cref="ArgumentNullException">The connection is null.</exception>
        /// <exception cref="FeatureClassNotFoundException">Featureclass not found.</exception>
        public static OwRealEstateLine CreateNew(TBConnection connection)
        {
            // The connection is checked first so that a missing connection is reported as
            // ArgumentNullException, not as a null dereference on the next line.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A missing feature class is reported by name, so a schema without this class fails
            // with a clear exception.
            if (fc == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            // The new feature is only created in memory here; its attributes start unset and every
            // nullable property reads null until assigned.
            Feature feature = fc.CreateFeature();
            var item = new OwRealEstateLine(feature);
            return item;
        }
 
        /// <summary>
        /// Gets the item with the specified key.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fid">The key.</param>
        /// <returns>item or null if not found.</returns>
        public static OwRealEstateLine Get(TBConnection connection, long fid)
        {
            // Unlike CreateNew, this lookup does not check the connection or the feature class for
            // null, so either being missing throws a NullReferenceException.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);
            if (feature == null)
            {
                // An unknown key gives null rather than an exception; callers must check the
                // result.
                return null;
            }
            return new OwRealEstateLine(feature);
        }

        /// <summary>
        /// Gets the items with the specified keys.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fids">The keys.</param>
        /// <returns>collection of found OwRealEstateLine items</returns>
        public static FeatureItemCollection<OwRealEstateLine> Get(TBConnection connection, long[] fids)
        {
            // Keys that match no feature do not appear in the result, so the collection can be
            // shorter than the array.
            return Get<OwRealEstateLine, FeatureItemCollection<OwRealEstateLine>>(connection, FEATURE_CLASS_NAME, fids);
        }

        #endregion
    }
}
