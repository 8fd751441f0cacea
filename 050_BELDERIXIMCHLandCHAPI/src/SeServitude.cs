/*
 * Wraps one LM_SE_SERVITUDE feature, exposing its text, numeric and key attributes as nullable
 * properties and linking it to related features in both directions. Parent links
 * (GetAdMutperimeter, GetNdNumberDomain) follow FID values stored on the servitude and return null
 * when the key is empty. Child links fetch line, point and surface elements whose FID_SE_SERVITUDE
 * equals this servitude's FID, and label rows whose FID_PARENT does; the matching Count methods
 * run the same filter as a count on the child feature class without loading features. Creation,
 * lookup by FID and class validation are keyed on FEATURE_CLASS_NAME.
 */
namespace BELDERIX.IM.CH.LandCH.API
{
    #region References

    using System;
    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.DataValidation;
    using Autodesk.Map.IM.Modules.Common.API;
    using log4net;
    using Attribute = Autodesk.Map.IM.Data.Attribute;

    #endregion

    [FeatureItem("LM_SE_SERVITUDE")]
    public class SeServitude : FeatureItem
    {
        //////////////////////////////////////////////////////////////////////////
        //////// Declarations ////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////

        #region file-intern declarations

        public const string FEATURE_CLASS_NAME =
            "LM_SE_SERVITUDE";
        public const string ATTRIBUTE_DESCRIPTION =
            "DESCRIPTION";
        /// <summary>
        /// Key of the parent LM_AD_MUTPERIMETER feature, read by GetAdMutperimeter.
        /// </summary>
        public const string ATTRIBUTE_FID_AD_MUTPERIMETER =
            "FID_AD_MUTPERIMETER";
        /// <summary>
        /// Key of the parent LM_ND_NUMBER_DOMAIN feature, read by GetNdNumberDomain.
        /// </summary>
        public const string ATTRIBUTE_FID_IDENTND =
            "FID_IDENTND";
        /// <summary>
        /// ID_COMPLETENESS, ID_TYPE and ID_VALIDITY are exposed below as plain long? values; this
        /// class does not resolve what the numbers stand for.
        /// </summary>
        public const string ATTRIBUTE_ID_COMPLETENESS =
            "ID_COMPLETENESS";
        public const string ATTRIBUTE_ID_TYPE =
            "ID_TYPE";
        public const string ATTRIBUTE_ID_VALIDITY =
            "ID_VALIDITY";
        public const string ATTRIBUTE_INDEX_SERVITUDE =
            "INDEX_SERVITUDE";
        public const string ATTRIBUTE_PLAN_NUMBER =
            "PLAN_NUMBER";
        public const string ATTRIBUTE_SERVITUDE_NUMBER =
            "SERVITUDE_NUMBER";
        public const string ATTRIBUTE_UFID =
            "UFID";

        //////////////////////////////////////////////////////////////////////////
        //////// CTOR ////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        #endregion

        #region Constructors

        public SeServitude(Feature feature)
            : base(feature)
        {
        }

        #endregion

        #region Properties

        [FeatureAttribute(ATTRIBUTE_DESCRIPTION)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_DESCRIPTION)]
        public string Description
        {
            get
            {
                // Attributes are fetched by name on every access, so each property works directly
                // on the wrapped feature.
                Attribute attribute = Feature.Attributes[ATTRIBUTE_DESCRIPTION];
                // A database null becomes a C# null; otherwise ValueString gives the stored text.
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueString;
            }
            set
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_DESCRIPTION];
                // The string is assigned unchanged, so a null from the caller reaches the
                // attribute as null.
                attribute.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_FID_AD_MUTPERIMETER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_AD_MUTPERIMETER)]
        public long? AdMutperimeterFID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                // Same null mapping as the other key properties, so GetAdMutperimeter can test
                // HasValue before querying.
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }
            set
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                attribute.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_FID_IDENTND)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_IDENTND)]
        public long? IdentndFID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
                if (attribute.IsDBNull)
                    return null;

                // A stored number-domain key is returned as a long; a database null gives null,
                // which makes GetNdNumberDomain return null.
                return attribute.ValueLong;
            }
            set
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
                attribute.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_ID_COMPLETENESS)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_COMPLETENESS)]
        public long? CompletenessID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_COMPLETENESS];
                if (attribute.IsDBNull)
                    return null;

                // Code values are read with ValueLong, so the property never returns a fractional
                // value.
                return attribute.ValueLong;
            }
            set
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_COMPLETENESS];
                attribute.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_ID_TYPE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_TYPE)]
        public long? TypeID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_TYPE];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }
            set
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_TYPE];
                attribute.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_ID_VALIDITY)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_VALIDITY)]
        public long? ValidityID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_VALIDITY];
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }
            set
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_VALIDITY];
                attribute.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_INDEX_SERVITUDE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_INDEX_SERVITUDE)]
        public string IndexServitude
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_INDEX_SERVITUDE];
                if (attribute.IsDBNull)
                    return null;

                // IndexServitude is handled as text, not as a number.
                return attribute.ValueString;
            }
            set
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_INDEX_SERVITUDE];
                attribute.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_PLAN_NUMBER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_PLAN_NUMBER)]
        public string PlanNumber
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_PLAN_NUMBER];
                if (attribute.IsDBNull)
                    return null;

                // PlanNumber is also handled as text despite its name.
                return attribute.ValueString;
            }
            set
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_PLAN_NUMBER];
                attribute.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_SERVITUDE_NUMBER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_SERVITUDE_NUMBER)]
        public double? ServitudeNumber
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_SERVITUDE_NUMBER];
                if (attribute.IsDBNull)
                    return null;

                // Unlike the other numeric properties this is read as a double, so a stored 12
                // comes back as 12.0 and a fractional value is kept.
                return attribute.ValueDouble;
            }
            set
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_SERVITUDE_NUMBER];
                // The nullable double is passed to the attribute unchanged.
                attribute.Value = value;
            }
        }

        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public long? UFID
        {
            get
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
                if (attribute.IsDBNull)
                    return null;

                // UFID follows the same long/null mapping as the key properties.
                return attribute.ValueLong;
            }
            set
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
                attribute.Value = value;
            }
        }

        [ChildRelation("LM_SE_LINE_ELEMENT", "FID", "FID", RelationType.OneToManyMatches)]
        public FeatureItemCollection<SeLineElement> GetSeLineElements()
        {
            // Queries LM_SE_LINE_ELEMENT on its FID_SE_SERVITUDE column for features equal to this
            // servitude's FID.
            FeatureItemCollection<SeLineElement> res =
            Get<SeLineElement, FeatureItemCollection<SeLineElement>>(Connection, "LM_SE_LINE_ELEMENT", "FID_SE_SERVITUDE", FID);
            return res;
        }

        public long GetSeLineElementsCount()
        {
            // For FID 42 the filter string becomes "FID_SE_SERVITUDE" = 42, with the column name
            // in double quotes; the feature class counts the matching rows instead of returning
            // them.
            return Connection.FeatureClasses["LM_SE_LINE_ELEMENT"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_SE_SERVITUDE", FID));
        }

        [ChildRelation("LM_SE_POINT_ELEMENT", "FID", "FID", RelationType.OneToManyMatches)]
        public FeatureItemCollection<SePointElement> GetSePointElements()
        {
            // Same query on LM_SE_POINT_ELEMENT; each result's GetSeServitude leads back to this
            // servitude through the same column.
            FeatureItemCollection<SePointElement> res =
            Get<SePointElement, FeatureItemCollection<SePointElement>>(Connection, "LM_SE_POINT_ELEMENT", "FID_SE_SERVITUDE", FID);
            return res;
        }

        public long GetSePointElementsCount()
        {
            // Counts point elements with the same filter as GetSePointElementsCount uses for
            // lines.
            return Connection.FeatureClasses["LM_SE_POINT_ELEMENT"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_SE_SERVITUDE", FID));
        }

        [ParentRelation("LM_AD_MUTPERIMETER", "FID", "FID_AD_MUTPERIMETER")]
        public AdMutperimeter GetAdMutperimeter()
        {
            // With no stored perimeter key the method returns null without querying; otherwise it
            // loads the LM_AD_MUTPERIMETER feature with that FID.
            if (!AdMutperimeterFID.HasValue) return null;
            else return Get<AdMutperimeter>(Connection, "LM_AD_MUTPERIMETER", AdMutperimeterFID.Value);
        }

        [ParentRelation("LM_ND_NUMBER_DOMAIN", "FID", "FID_IDENTND")]
        public NdNumberDomain GetNdNumberDomain()
        {
            // Returns null when FID_IDENTND is empty; otherwise loads the LM_ND_NUMBER_DOMAIN
            // feature with that FID.
            if (!IdentndFID.HasValue) return null;
            else return Get<NdNumberDomain>(Connection, "LM_ND_NUMBER_DOMAIN", IdentndFID.Value);
        }

        [ChildRelation("LM_SE_SURFACE_ELEMENT", "FID", "FID", RelationType.OneToManyMatches)]
        public FeatureItemCollection<SeSurfaceElement> GetSeSurfaceElements()
        {
            // Queries LM_SE_SURFACE_ELEMENT on FID_SE_SERVITUDE, like the line and point lookups.
            FeatureItemCollection<SeSurfaceElement> res =
            Get<SeSurfaceElement, FeatureItemCollection<SeSurfaceElement>>(Connection, "LM_SE_SURFACE_ELEMENT", "FID_SE_SERVITUDE", FID);
            return res;
        }

        public long GetSeSurfaceElementsCount()
        {
            // Counts surface elements with the same quoted-column filter.
            return Connection.FeatureClasses["LM_SE_SURFACE_ELEMENT"].GetFeatureCount(string.Format("\"{0}\" = {1}", "FID_SE_SERVITUDE", FID));
        }

        [ChildRelation("LM_SE_SERVITUDE_TBL", "FID_PARENT", "FID", RelationType.OneToManyMatches)]
        public FeatureItemCollection<SeServitudeLabel> GetSeServitudeLabels()
        {
            // Label rows are matched on their FID_PARENT column rather than FID_SE_SERVITUDE, so a
            // label belongs to the servitude whose FID it stores there.
            FeatureItemCollection<SeServitudeLabel> res =
            Get<SeServitudeLabel, FeatureItemCollection<SeServitudeLabel>>(Connection, "LM_SE_SERVITUDE_TBL", "FID_PARENT", FID);
            return res;
        }
        #endregion

        //////////////////////////////////////////////////////////////////////////
        //////// class-local methods /////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        private static readonly ILog Log =
          LogManager.GetLogger(typeof(SeServitude));

        /// <summary>
        /// Checks if the feature class is valid for this class definition.
        /// </summary>
        /// <param name="featureClass"></param>
        /// <returns>
        /// true, if valid feature class
        /// false, if invalid feature class
        /// </returns>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null class is logged and rejected with false instead of throwing.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // The guard skips building the formatted message when debug logging is off.
            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            // Invariant, case-insensitive match against LM_SE_SERVITUDE, so "lm_se_servitude" also
            // passes.
            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        //////////////////////////////////////////////////////////////////////////
        //////// static methods //////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        #region static members

        /// <summary>
        /// Checks if the f eature is valid for this class definition.
        /// </summary>
        /// <param name="feature"></param>
        /// <returns>
        /// true, if valid feature
        /// false, if invalid feature
        /// </returns>
        public static bool IsValidFeature(Feature feature)
        {
            // A null feature gives false after a debug message.
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            // Only the feature's class name decides the result.
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// ceate a new feature item
        /// </summary>
        /// <param name="connection"></param>
        /// <returns>FeatureItem</returns>
        public static SeServitude CreateNew(TBConnection connection)
        {
            // A null connection raises ArgumentNullException before any lookup.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // An unknown class name raises FeatureClassNotFoundException rather than returning
            // null.
            if (fc == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }

            // The new feature carries no attribute values from this method; the caller sets them
            // through the properties.
            Feature feat = fc.CreateFeature();

            return new SeServitude(feat);
        }

        /// <summary>
        /// get a feature by fid
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="fid"></param>
        /// <returns></returns>
        public static SeServitude Get(TBConnection connection, long fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feat = fc.GetFeature(fid);
            // A null result from GetFeature is returned as null rather than wrapped.
            if (feat == null) return null;
            return new SeServitude(feat);
        }

        /// <summary>
        /// get an IEnumerable<SeServitude> of selected fids
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="fids"></param>
        /// <returns>FeatureItemCollection<SeServitude> or null</returns>
        public static FeatureItemCollection<SeServitude> Get(TBConnection connection, long[] fids)
        {
            // Delegates to the generic base lookup restricted to LM_SE_SERVITUDE and casts the
            // result to the typed collection.
            return (FeatureItemCollection<SeServitude>)
                    FeatureItem.Get<SeServitude, FeatureItemCollection<SeServitude>>(connection, FEATURE_CLASS_NAME, fids);
        }

        #endregion
    }
}
