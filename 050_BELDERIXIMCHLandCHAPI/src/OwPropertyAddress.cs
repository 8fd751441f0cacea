using System;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

using log4net;

using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// Portal.LM_OW_PROPERTY_ADDRESS
    /// <para>Property address</para>
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class OwPropertyAddress : FeatureItem
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof (OwPropertyAddress));
        #region Class constants

        #region Feature class

        /// <summary>
        /// Feature class name of this class
        /// </summary>
        public const string FEATURE_CLASS_NAME = @"LM_OW_PROPERTY_ADDRESS"; // unqualified name of feature class in db

        #endregion Feature class

        #region Attributes

        /// <summary>
        /// Attribute <c>FID_IDENTND</c>
        /// </summary>
        public const string ATTRIBUTE_FID_IDENTND = @"FID_IDENTND"; // unqualified name of attribute in db

        /// <summary>
        /// Attribute <c>FID_LO_LOCATION</c>
        /// </summary>
        public const string ATTRIBUTE_FID_LO_LOCATION = @"FID_LO_LOCATION"; // unqualified name of attribute in db

        /// <summary>
        /// Attribute <c>FID_OW_PROPERTY</c>
        /// </summary>
        public const string ATTRIBUTE_FID_OW_PROPERTY = @"FID_OW_PROPERTY"; // unqualified name of attribute in db

        /// <summary>
        /// Attribute <c>ID_NAME_TYPE</c>
        /// <para>Name type code</para>
        /// </summary>
        public const string ATTRIBUTE_ID_NAME_TYPE = @"ID_NAME_TYPE"; // unqualified name of attribute in db

        /// <summary>
        /// Attribute <c>PROPERTY_NUMBER</c>
        /// <para>Property number</para>
        /// </summary>
        public const string ATTRIBUTE_PROPERTY_NUMBER = @"PROPERTY_NUMBER"; // unqualified name of attribute in db

        /// <summary>
        /// Attribute <c>STREETNAME_NUMBER</c>
        /// <para>Street name and number</para>
        /// </summary>
        public const string ATTRIBUTE_STREETNAME_NUMBER = @"STREETNAME_NUMBER"; // unqualified name of attribute in db

        /// <summary>
        /// Attribute <c>UFID</c>
        /// </summary>
        public const string ATTRIBUTE_UFID = @"UFID"; // unqualified name of attribute in db

        #endregion Attributes

        #endregion Class constants

        /// <summary>
        /// Binds this wrapper to an existing feature. Whether the feature's class is checked
        /// against LM_OW_PROPERTY_ADDRESS is left to the base class, which can call
        /// IsValidFeatureClass below.
        /// </summary>
        public OwPropertyAddress(Feature feature) : base(feature)
        {
        }

        #region Attribute accessors (properties)
        /// <summary>
        /// Attribute <c>FID_IDENTND</c>
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_IDENTND)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_IDENTND)]
        public long? IdentndFID
        {
            get
            {
                // Every getter maps a database null to a C# null, so callers must check HasValue
                // before using the value.
                Attribute a = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
                if (a.IsDBNull)
                {
                    return null;
                }
                else
                {
                    // This is read only after the null check, so ValueLong never sees a database
                    // null here.
                    return a.ValueLong;
                }
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
                // A null from the nullable setter is handed straight to the attribute value;
                // nothing is converted to a default such as zero.
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribute <c>FID_LO_LOCATION</c>
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_LO_LOCATION)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_LO_LOCATION)]
        public long? LoLocationFID
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_FID_LO_LOCATION];
                if (a.IsDBNull)
                {
                    return null;
                }
                else
                {
                    return a.ValueLong;
                }
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_FID_LO_LOCATION];
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribute <c>FID_OW_PROPERTY</c>
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_OW_PROPERTY)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_OW_PROPERTY)]
        public long? OwPropertyFID
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_FID_OW_PROPERTY];
                if (a.IsDBNull)
                {
                    return null;
                }
                else
                {
                    return a.ValueLong;
                }
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_FID_OW_PROPERTY];
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribute <c>ID_NAME_TYPE</c>
        /// <para>Name type code</para>
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_NAME_TYPE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_NAME_TYPE)]
        public long? NameTypeID
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_ID_NAME_TYPE];
                if (a.IsDBNull)
                {
                    return null;
                }
                else
                {
                    return a.ValueLong;
                }
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_ID_NAME_TYPE];
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribute <c>PROPERTY_NUMBER</c>
        /// <para>Property number</para>
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_PROPERTY_NUMBER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_PROPERTY_NUMBER)]
        public string PropertyNumber
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_PROPERTY_NUMBER];
                if (a.IsDBNull)
                {
                    return null;
                }
                else
                {
                    return a.ValueString;
                }
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_PROPERTY_NUMBER];
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribute <c>STREETNAME_NUMBER</c>
        /// <para>Street name and number</para>
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_STREETNAME_NUMBER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_STREETNAME_NUMBER)]
        public string StreetNameNumber
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_STREETNAME_NUMBER];
                if (a.IsDBNull)
                {
                    return null;
                }
                else
                {
                    return a.ValueString;
                }
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_STREETNAME_NUMBER];
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribute <c>UFID</c>
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public long? Ufid
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
                if (a.IsDBNull)
                {
                    return null;
                }
                else
                {
                    return a.ValueLong;
                }
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
                a.Value = value;
            }
        }
        #endregion Attribute accessors (properties)

        #region Relation accessors (methods)
        /// <summary>
        /// Gets related <see cref="NdNumberDomain"/> object by association <c>LM_ND_NUMBER_DOMAIN_OWN_PROPERTY_ADDRESS</c>
        /// <para>Parent relation</para>
        /// </summary>
        [ParentRelation("LM_ND_NUMBER_DOMAIN", "FID", ATTRIBUTE_FID_IDENTND)]
        public NdNumberDomain GetNdNumberDomain()
        {
            // With no FID_IDENTND set, the method returns null without querying the database.
            if (!this.IdentndFID.HasValue) return null;

            // The table name is a literal here. It has to match the ParentRelation attribute
            // above, or the lookup and the declared relation point at different tables.
            return Get<NdNumberDomain>(this.Connection, "LM_ND_NUMBER_DOMAIN", this.IdentndFID.Value);
        }

        /// <summary>
        /// Gets related <see cref="LoLocation"/> object by association <c>LM_LO_LOCATION_OWN_PROPERTY_ADDRESS</c>
        /// <para>Parent relation</para>
        /// </summary>
        [ParentRelation("LM_LO_LOCATION", "FID", ATTRIBUTE_FID_LO_LOCATION)]
        public LoLocation GetLoLocation()
        {
            // With no location FID set, there is nothing to look up, and the method returns null
            // without a query.
            if (!this.LoLocationFID.HasValue) return null;

            return Get<LoLocation>(this.Connection, "LM_LO_LOCATION", this.LoLocationFID.Value);
        }

        /// <summary>
        /// Gets related <see cref="OwProperty"/> object by association <c>LM_OW_PROPERTY_OWN_PROPERTY_ADDRESS</c>
        /// <para>Parent relation</para>
        /// </summary>
        [ParentRelation("LM_OW_PROPERTY", "FID", ATTRIBUTE_FID_OW_PROPERTY)]
        public OwProperty GetOwProperty()
        {
            // With no property FID set, the method returns null without touching the connection.
            if (!this.OwPropertyFID.HasValue) return null;

            return Get<OwProperty>(this.Connection, "LM_OW_PROPERTY", this.OwPropertyFID.Value);
        }
        #endregion Relation accessors (methods)

        #region Test for valid feature class
        /// <summary>
        /// Test if the feature class is valid for this class
        /// </summary>
        /// <param name="featureClass">Feature class to test</param>
        /// <returns><c>true</c> if valid</returns>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null feature class is reported as invalid rather than throwing, so callers get
            // false back.
            if (featureClass == null) { Log.Debug(@"argument is null"); return false; }
            // The IsDebugEnabled guard skips building the format arguments when debug logging is
            // off.
            if (Log.IsDebugEnabled) Log.DebugFormat(@"Validate FeatureClass {0}", featureClass.Name);

            // The name comparison ignores case, so a database that reports the class name in
            // another case still matches.
            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        /// <summary>
        /// Test if the feature class is valid for this class
        /// </summary>
        /// <param name="feature"><see cref="Feature"/> to test the feature class</param>
        /// <returns><c>true</c> if valid</returns>
        public static new bool IsValidFeature(Feature feature)
        {
            // A null feature yields false. A feature whose FeatureClass is null is not guarded,
            // and the comparison below would dereference it.
            if (feature == null) { Log.Debug(@"argument is null"); return false; }
            if (Log.IsDebugEnabled) Log.DebugFormat(@"Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            // Only the class name is compared, not the connection or the schema owner, so any
            // class with this unqualified name is accepted.
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        #endregion Test for valid feature class

        #region Static class methods

        /// <summary>
        /// Creates a new feature in the database and returns a proxy object bound to that feature.
        /// </summary>
        /// <param name="connection">Connection to use.</param>
        /// <returns>A proxy object bound to the new feature.</returns>
        public static OwPropertyAddress CreateNew(TBConnection connection)
        {
            // The connection is checked up front, so a missing connection fails with
            // ArgumentNullException and not with a null dereference.
            if (connection == null) throw new ArgumentNullException("connection");

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A class missing from the connection gives a specific exception that names the class,
            // rather than a null dereference on the next line.
            if (fc == null) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            Feature feature = fc.CreateFeature();

            return new OwPropertyAddress(feature);
        }

        /// <summary>
        /// Gets a feature of this class by their FID.
        /// </summary>
        /// <param name="connection">Connection to use.</param>
        /// <param name="fid">FID of feature to get</param>
        /// <returns>Proxy object for feature with <paramref name="fid"/>, or <c>null</c> if not existing.</returns>
        public static OwPropertyAddress Get(TBConnection connection, long fid)
        {
            // Unlike CreateNew, there is no null check on the connection or on the feature class
            // here, so either one being missing throws from the runtime.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);

            // An FID with no matching feature returns null instead of an empty wrapper.
            if (feature == null) return null;

            return new OwPropertyAddress(feature);
        }

        /// <summary>
        /// Gets features of this class by their FIDs.
        /// </summary>
        /// <param name="connection">Connection to use.</param>
        /// <param name="fids">FIDs of features to get</param>
        /// <returns>New collection of proxy objects for the request features</returns>
        public static FeatureItemCollection<OwPropertyAddress> Get(TBConnection connection, long[] fids)
        {
            // This delegates to the base batch lookup, keyed by this class name, so the result
            // holds only LM_OW_PROPERTY_ADDRESS features.
            return Get<OwPropertyAddress, FeatureItemCollection<OwPropertyAddress>>(connection, FEATURE_CLASS_NAME, fids);
        } 
        #endregion Static class methods
    }
}
