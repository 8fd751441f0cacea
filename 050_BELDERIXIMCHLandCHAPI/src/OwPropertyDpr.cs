using System;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

using log4net;

using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// Portal.LM_OW_PROPERTY_DPR
    /// <para>Property dpr</para>
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class OwPropertyDpr : FeatureItem
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof (OwPropertyDpr));
        #region Class constants

        #region Feature class

        /// <summary>
        /// Feature class name of this class
        /// </summary>
        public const string FEATURE_CLASS_NAME = @"LM_OW_PROPERTY_DPR"; // unqualified name of feature class in db

        #endregion Feature class

        #region Attributes

        /// <summary>
        /// Attribute <c>FID_OW_DPR</c>
        /// </summary>
        public const string ATTRIBUTE_FID_OW_DPR = @"FID_OW_DPR"; // unqualified name of attribute in db

        /// <summary>
        /// Attribute <c>FID_OW_PROPERTY</c>
        /// </summary>
        public const string ATTRIBUTE_FID_OW_PROPERTY = @"FID_OW_PROPERTY"; // unqualified name of attribute in db

        /// <summary>
        /// Attribute <c>UFID</c>
        /// </summary>
        public const string ATTRIBUTE_UFID = @"UFID"; // unqualified name of attribute in db

        #endregion Attributes

        #endregion Class constants

        /// <summary>
        /// Wraps an existing feature. Each instance links one property to one DPR record through
        /// two FID attributes.
        /// </summary>
        public OwPropertyDpr(Feature feature) : base(feature)
        {
        }

        #region Attribute accessors (properties)
        /// <summary>
        /// Attribute <c>FID_OW_DPR</c>
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_OW_DPR)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_OW_DPR)]
        public long? OwDprFID
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_FID_OW_DPR];
                if (a.IsDBNull)
                {
                    return null;
                }
                else
                {
                    // This is reached only when the attribute is not null. A null attribute comes
                    // back as a null long.
                    return a.ValueLong;
                }
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_FID_OW_DPR];
                // Writing null clears the link to the DPR record, and GetOwDpr will then return
                // null.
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
        /// Gets related <see cref="OwDpr"/> object by association <c>LM_OW_PROPERTY_DPR_LM_OW_DPR</c>
        /// <para>Parent relation</para>
        /// </summary>
        [ParentRelation("LM_OW_DPR", "FID", ATTRIBUTE_FID_OW_DPR)]
        public OwDpr GetOwDpr()
        {
            // A missing FID_OW_DPR short-circuits to null without a database query.
            if (!this.OwDprFID.HasValue) return null;

            // The literal table name must stay in step with the ParentRelation attribute on this
            // method.
            return Get<OwDpr>(this.Connection, "LM_OW_DPR", this.OwDprFID.Value);
        }

        /// <summary>
        /// Gets related <see cref="OwProperty"/> object by association <c>LM_OW_PROPERTY_LM_OW_PROPERTY_DPR</c>
        /// <para>Parent relation</para>
        /// </summary>
        [ParentRelation("LM_OW_PROPERTY", "FID", ATTRIBUTE_FID_OW_PROPERTY)]
        public OwProperty GetOwProperty()
        {
            // A missing property FID returns null instead of attempting a lookup with no key.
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
            // A null argument gives false, with a debug log entry, instead of an exception.
            if (featureClass == null) { Log.Debug(@"argument is null"); return false; }
            if (Log.IsDebugEnabled) Log.DebugFormat(@"Validate FeatureClass {0}", featureClass.Name);

            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        /// <summary>
        /// Test if the feature class is valid for this class
        /// </summary>
        /// <param name="feature"><see cref="Feature"/> to test the feature class</param>
        /// <returns><c>true</c> if valid</returns>
        public static new bool IsValidFeature(Feature feature)
        {
            if (feature == null) { Log.Debug(@"argument is null"); return false; }
            if (Log.IsDebugEnabled) Log.DebugFormat(@"Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            // The comparison is case-insensitive and uses the unqualified name only. A feature
            // whose FeatureClass is null is not guarded here.
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        #endregion Test for valid feature class

        #region Static class methods

        /// <summary>
        /// Creates a new feature in the database and returns a proxy object bound to that feature.
        /// </summary>
        /// <param name="connection">Connection to use.</param>
        /// <returns>A proxy object bound to the new feature.</returns>
        public static OwPropertyDpr CreateNew(TBConnection connection)
        {
            if (connection == null) throw new ArgumentNullException("connection");

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // Fails fast with a named exception when the connection's schema lacks
            // LM_OW_PROPERTY_DPR.
            if (fc == null) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            Feature feature = fc.CreateFeature();

            return new OwPropertyDpr(feature);
        }

        /// <summary>
        /// Gets a feature of this class by their FID.
        /// </summary>
        /// <param name="connection">Connection to use.</param>
        /// <param name="fid">FID of feature to get</param>
        /// <returns>Proxy object for feature with <paramref name="fid"/>, or <c>null</c> if not existing.</returns>
        public static OwPropertyDpr Get(TBConnection connection, long fid)
        {
            // There is no argument or lookup check here, so a null connection or a missing class
            // throws from the runtime.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);

            // An unknown FID gives null, so callers have to handle a missing record.
            if (feature == null) return null;

            return new OwPropertyDpr(feature);
        }

        /// <summary>
        /// Gets features of this class by their FIDs.
        /// </summary>
        /// <param name="connection">Connection to use.</param>
        /// <param name="fids">FIDs of features to get</param>
        /// <returns>New collection of proxy objects for the request features</returns>
        public static FeatureItemCollection<OwPropertyDpr> Get(TBConnection connection, long[] fids)
        {
            return Get<OwPropertyDpr, FeatureItemCollection<OwPropertyDpr>>(connection, FEATURE_CLASS_NAME, fids);
        } 
        #endregion Static class methods
    }
}
