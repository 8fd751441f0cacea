using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using Attribute = Autodesk.Map.IM.Data.Attribute;
using log4net;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// Portal.LM_OW_PROP_TBL_L
    /// <para>Landownership property label lines</para>
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class OwPropLabelLine : LineStringFeatureItem
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof (OwPropLabelLine));
        #region Class constants

        #region Feature class

        /// <summary>
        /// Feature class name of this class
        /// </summary>
        public const string FEATURE_CLASS_NAME = @"LM_OW_PROP_TBL_L"; // unqualified name of feature class in db

        #endregion Feature class

        #region Attributes

        /// <summary>
        /// Attribute <c>FID_PARENT</c>
        /// </summary>
        public const string ATTRIBUTE_FID_PARENT = @"FID_PARENT"; // unqualified name of attribute in db

        /// <summary>
        /// Attribute <c>UFID</c>
        /// </summary>
        public const string ATTRIBUTE_UFID = @"UFID"; // unqualified name of attribute in db

        #endregion Attributes

        #endregion Class constants

        /// <summary>
        /// A leader line belonging to a property label. Its geometry handling comes from
        /// LineStringFeatureItem.
        /// </summary>
        public OwPropLabelLine(Feature feature) : base(feature)
        {
        }

        #region Attribute accessors (properties)
        /// <summary>
        /// Attribute <c>FID_PARENT</c>
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_PARENT)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_PARENT)]
        public long? ParentFID
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_FID_PARENT];
                if (a.IsDBNull)
                {
                    return null;
                }
                else
                {
                    // Read only after the null check. An unset parent comes back as a null long.
                    return a.ValueLong;
                }
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_FID_PARENT];
                // Setting this moves the line to another label. Setting null detaches it, and the
                // line then no longer shows in the parent's GetOwPropLabelLines.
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
        /// Gets related <see cref="OwPropertyLabel"/> object by association <c>LM_OW_PROP_TBL_L_OW_PROPERTY_TBL</c>
        /// <para>Parent relation</para>
        /// </summary>
        [ParentRelation("LM_OW_PROPERTY_TBL", "FID", ATTRIBUTE_FID_PARENT)]
        public OwPropertyLabel GetOwPropertyLabel()
        {
            // A line without a parent returns null and makes no query.
            if (!this.ParentFID.HasValue) return null;

            // Must name the same table as OwPropertyLabel.FEATURE_CLASS_NAME and the
            // ParentRelation attribute above, or the navigation breaks.
            return Get<OwPropertyLabel>(this.Connection, "LM_OW_PROPERTY_TBL", this.ParentFID.Value);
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
            if (featureClass == null) { Log.Debug(@"argument is null"); return false; }
            if (Log.IsDebugEnabled) Log.DebugFormat(@"Validate FeatureClass {0}", featureClass.Name);

            // The name comparison is case-insensitive, matching how the other wrappers validate.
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

            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        #endregion Test for valid feature class

        #region Static class methods

        /// <summary>
        /// Creates a new feature in the database and returns a proxy object bound to that feature.
        /// </summary>
        /// <param name="connection">Connection to use.</param>
        /// <returns>A proxy object bound to the new feature.</returns>
        public static OwPropLabelLine CreateNew(TBConnection connection)
        {
            if (connection == null) throw new ArgumentNullException("connection");

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // Fails with a named exception if LM_OW_PROP_TBL_L is missing from the connection.
            if (fc == null) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            Feature feature = fc.CreateFeature();

            return new OwPropLabelLine(feature);
        }

        /// <summary>
        /// Gets a feature of this class by their FID.
        /// </summary>
        /// <param name="connection">Connection to use.</param>
        /// <param name="fid">FID of feature to get</param>
        /// <returns>Proxy object for feature with <paramref name="fid"/>, or <c>null</c> if not existing.</returns>
        public static OwPropLabelLine Get(TBConnection connection, long fid)
        {
            // No null checks here, so a null connection or a missing class throws from the
            // runtime.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);

            // An unknown FID returns null.
            if (feature == null) return null;

            return new OwPropLabelLine(feature);
        }

        /// <summary>
        /// Gets features of this class by their FIDs.
        /// </summary>
        /// <param name="connection">Connection to use.</param>
        /// <param name="fids">FIDs of features to get</param>
        /// <returns>New collection of proxy objects for the request features</returns>
        public static FeatureItemCollection<OwPropLabelLine> Get(TBConnection connection, long[] fids)
        {
            return Get<OwPropLabelLine, FeatureItemCollection<OwPropLabelLine>>(connection, FEATURE_CLASS_NAME, fids);
        } 
        #endregion Static class methods
    }
}
