/*
 * Wraps one feature of the LM_SE_POINT_ELEMENT class as a typed object whose properties read and
 * write that feature's FID_SE_SERVITUDE and UFID attributes, turning a database null into a null
 * long. Instances come from CreateNew, which asks the connection's feature class for a new
 * feature, or from the two static Get overloads, which fetch by one FID or by an array of FIDs.
 * FID_SE_SERVITUDE links the point to its servitude: GetSeServitude follows it upward, and
 * SeServitude.GetSePointElements filters on the same column to go back down. Both validation
 * methods accept a class only when its name matches FEATURE_CLASS_NAME, ignoring case.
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

    [FeatureItem("LM_SE_POINT_ELEMENT")]
    public class SePointElement : PointFeatureItem
    {
        //////////////////////////////////////////////////////////////////////////
        //////// Declarations ////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////

        #region file-intern declarations

        public const string FEATURE_CLASS_NAME =
            "LM_SE_POINT_ELEMENT";
        /// <summary>
        /// Column holding the FID of the owning LM_SE_SERVITUDE feature; GetSeServitude treats a
        /// null here as "no servitude".
        /// </summary>
        public const string ATTRIBUTE_FID_SE_SERVITUDE =
            "FID_SE_SERVITUDE";
        public const string ATTRIBUTE_UFID =
            "UFID";

        //////////////////////////////////////////////////////////////////////////
        //////// CTOR ////////////////////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        #endregion

        #region Constructors

        public SePointElement(Feature feature)
            : base(feature)
        {
        }

        #endregion

        #region Properties

        [FeatureAttribute(ATTRIBUTE_FID_SE_SERVITUDE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_SE_SERVITUDE)]
        public long? SeServitudeFID
        {
            get
            {
                // The attribute is looked up by name on every read, so the getter returns the
                // feature's current value rather than a cached copy.
                Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_SE_SERVITUDE];
                // A database null is returned as a C# null before ValueLong is touched, so a
                // missing link reads as "no value" and not as a number.
                if (attribute.IsDBNull)
                    return null;

                return attribute.ValueLong;
            }
            set
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_FID_SE_SERVITUDE];
                // The nullable long goes straight to the attribute's Value, so whatever the caller
                // passes, null included, is what the attribute receives.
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

                // UFID uses the same null mapping as SeServitudeFID.
                return attribute.ValueLong;
            }
            set
            {
                Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Returns null without any query when no servitude FID is stored; otherwise it loads the
        /// LM_SE_SERVITUDE feature with that FID, e.g. SeServitudeFID 42 loads servitude 42.
        /// </summary>
        [ParentRelation("LM_SE_SERVITUDE", "FID", "FID_SE_SERVITUDE")]
        public SeServitude GetSeServitude()
        {
            if (!SeServitudeFID.HasValue) return null;
            else return Get<SeServitude>(Connection, "LM_SE_SERVITUDE", SeServitudeFID.Value);
        }

        #endregion

        //////////////////////////////////////////////////////////////////////////
        //////// class-local methods /////////////////////////////////////////////
        //////////////////////////////////////////////////////////////////////////
        private static readonly ILog Log =
          LogManager.GetLogger(typeof(SePointElement));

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

            // The comparison is invariant and case-insensitive, so a class named
            // "lm_se_point_element" is accepted like the upper-case name.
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
            // A null feature gives false after a debug message, matching IsValidFeatureClass.
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            // Only the feature's class name is checked, so any feature of LM_SE_POINT_ELEMENT
            // passes regardless of its attribute values.
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// ceate a new feature item
        /// </summary>
        /// <param name="connection"></param>
        /// <returns>FeatureItem</returns>
        public static SePointElement CreateNew(TBConnection connection)
        {
            // A null connection raises ArgumentNullException and an unknown class raises
            // FeatureClassNotFoundException, so creation fails with an exception rather than
            // returning null.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }

            // No attributes are set here; the caller fills SeServitudeFID and UFID on the returned
            // object.
            Feature feat = fc.CreateFeature();

            return new SePointElement(feat);
        }

        /// <summary>
        /// get a feature by fid
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="fid"></param>
        /// <returns></returns>
        public static SePointElement Get(TBConnection connection, long fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feat = fc.GetFeature(fid);
            // When GetFeature returns null for the FID, the method returns null instead of
            // wrapping it.
            if (feat == null) return null;
            return new SePointElement(feat);
        }

        /// <summary>
        /// get an IEnumerable<SePointElement> of selected fids
        /// </summary>
        /// <param name="connection"></param>
        /// <param name="fids"></param>
        /// <returns>FeatureItemCollection<SePointElement> or null</returns>
        public static FeatureItemCollection<SePointElement> Get(TBConnection connection, long[] fids)
        {
            // Delegates to the generic base lookup with this class's feature class name, so the
            // FIDs are looked up in LM_SE_POINT_ELEMENT only, and casts the result to the typed
            // collection.
            return (FeatureItemCollection<SePointElement>)
                    FeatureItem.Get<SePointElement, FeatureItemCollection<SePointElement>>(connection, FEATURE_CLASS_NAME, fids);
        }

        #endregion
    }
}
