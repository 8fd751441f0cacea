using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using Attribute = Autodesk.Map.IM.Data.Attribute;
using log4net;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// Portal.LM_OW_PROPERTY_TBL
    /// <para>Landownership property table, for use in thematic maps.</para>
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class OwPropertyLabel : LabelFeatureItem
    {
        /// <summary>
        /// Unlike the other wrappers, this logger field is not readonly. It is still assigned only
        /// once, here.
        /// </summary>
        private static ILog Log = LogManager.GetLogger(typeof(OwPropertyLabel));
        #region Class constants

        #region Feature class

        /// <summary>
        /// Feature class name of this class
        /// </summary>
        public const string FEATURE_CLASS_NAME = @"LM_OW_PROPERTY_TBL"; // unqualified name of feature class in db

        #endregion Feature class

        #region Attributes

        /// <summary>
        /// Attribute <c>DISPLAY</c>
        /// <para>Depends on zoom level (min and max scale)</para>
        /// </summary>
        public const string ATTRIBUTE_DISPLAY = @"DISPLAY"; // unqualified name of attribute in db

        /// <summary>
        /// Attribute <c>ID_FONTSIZE</c>
        /// <para>Font size code</para>
        /// </summary>
        public const string ATTRIBUTE_ID_FONTSIZE = @"ID_FONTSIZE"; // unqualified name of attribute in db

        /// <summary>
        /// Attribute <c>ID_TEXTSTYLE</c>
        /// <para>Text style code</para>
        /// </summary>
        public const string ATTRIBUTE_ID_TEXTSTYLE = @"ID_TEXTSTYLE"; // unqualified name of attribute in db

        /// <summary>
        /// Attribute <c>UFID</c>
        /// </summary>
        public const string ATTRIBUTE_UFID = @"UFID"; // unqualified name of attribute in db

        #endregion Attributes
        #endregion Class constants

        /// <summary>
        /// The label-table wrapper. LabelFeatureItem supplies the label behaviour; this class adds
        /// only the attributes and relations listed here.
        /// </summary>
        public OwPropertyLabel(Feature feature) : base(feature)
        {
        }

        #region Attribute accessors (properties)
        /// <summary>
        /// Attribute <c>DISPLAY</c>
        /// <para>Depends on zoom level (min and max scale)</para>
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_DISPLAY)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DISPLAY)]
        public double? Display
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_DISPLAY];
                if (a.IsDBNull)
                {
                    return null;
                }
                else
                {
                    // DISPLAY is read as a double, not as a long code like the other attributes.
                    return a.ValueDouble;
                }
            }
            set
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_DISPLAY];
                // A null DISPLAY is written as a database null, not as zero.
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribute <c>ID_FONTSIZE</c>
        /// <para>Font size code</para>
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_FONTSIZE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_FONTSIZE)]
        public long? FontsizeID
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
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
                Attribute a = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribute <c>ID_TEXTSTYLE</c>
        /// <para>Text style code</para>
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_TEXTSTYLE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_TEXTSTYLE)]
        public long? TextstyleID
        {
            get
            {
                Attribute a = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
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
                Attribute a = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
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
        /// Gets related collection of <see cref="OwPropLabelLine"/> objects by association <c>LM_OW_PROP_TBL_L_OW_PROPERTY_TBL</c>
        /// <para>Child relation</para>
        /// </summary>
        [ChildRelation("LM_OW_PROP_TBL_L", "FID", "FID")]
        public FeatureItemCollection<OwPropLabelLine> GetOwPropLabelLines()
        {
            // Child lines are found by their FID_PARENT equal to this label's FID. The
            // ChildRelation attribute above names FID twice, so this query, not the attribute,
            // decides the join.
            FeatureItemCollection<OwPropLabelLine> relatedFeatureCollection = 
                Get<OwPropLabelLine, FeatureItemCollection<OwPropLabelLine>>(this.Connection, OwPropLabelLine.FEATURE_CLASS_NAME, OwPropLabelLine.ATTRIBUTE_FID_PARENT, this.FID);
            
            return relatedFeatureCollection;
        }

        /// <summary>
        /// Gets count of related <see cref="OwPropLabelLine"/>, more efficient when only the count is required
        /// </summary>
        /// <returns>Number of rows in relation <c>LM_OW_PROP_TBL_L_OW_PROPERTY_TBL</c></returns>
        public long GetOwPropLabelLinesCount()
        {
            // The WHERE clause double-quotes the column name, and FID is a long, so no quoting of
            // the value is needed. For example, FID 42 gives "FID_PARENT" = 42.
            string clause = String.Format(@"""{0}"" = {1}", OwPropLabelLine.ATTRIBUTE_FID_PARENT, this.FID);
            // The count runs in the database and loads no features. It throws if the line class is
            // absent from the connection.
            return this.Connection.FeatureClasses[OwPropLabelLine.FEATURE_CLASS_NAME].GetFeatureCount(clause);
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
            // A null argument yields false, with a debug log entry.
            if (featureClass == null) { Log.Debug(@"argument is null"); return false; }
            if (Log.IsDebugEnabled) Log.DebugFormat(@"Validate FeatureClass {0}", featureClass.Name);

            // The label class name is matched without regard to case.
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
        public static OwPropertyLabel CreateNew(TBConnection connection)
        {
            if (connection == null) throw new ArgumentNullException("connection");

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A named exception is raised if LM_OW_PROPERTY_TBL is not in the connection's schema.
            if (fc == null) throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            Feature feature = fc.CreateFeature();

            return new OwPropertyLabel(feature);
        }

        /// <summary>
        /// Gets a feature of this class by their FID.
        /// </summary>
        /// <param name="connection">Connection to use.</param>
        /// <param name="fid">FID of feature to get</param>
        /// <returns>Proxy object for feature with <paramref name="fid"/>, or <c>null</c> if not existing.</returns>
        public static OwPropertyLabel Get(TBConnection connection, long fid)
        {
            // The connection and the class lookup are not null-checked, unlike in CreateNew.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = fc.GetFeature(fid);

            // A missing FID returns null, not a wrapper.
            if (feature == null) return null;

            return new OwPropertyLabel(feature);
        }

        /// <summary>
        /// Gets features of this class by their FIDs.
        /// </summary>
        /// <param name="connection">Connection to use.</param>
        /// <param name="fids">FIDs of features to get</param>
        /// <returns>New collection of proxy objects for the request features</returns>
        public static FeatureItemCollection<OwPropertyLabel> Get(TBConnection connection, long[] fids)
        {
            return Get<OwPropertyLabel, FeatureItemCollection<OwPropertyLabel>>(connection, FEATURE_CLASS_NAME, fids);
        } 
        #endregion Static class methods
    }
}
