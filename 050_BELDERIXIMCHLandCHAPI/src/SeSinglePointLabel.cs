/*
 * Wraps one feature of the label class LM_SE_SINGLE_POINT_TBL, giving typed, nullable access to
 * its font size, text style and UFID attributes through the inherited feature without caching
 * anything. These rows are the children returned by SeSinglePoint.GetSeSinglePointLabels, which
 * selects them by FID_PARENT; this class itself has no method leading back to the point. As in the
 * other wrappers, CreateNew builds a new feature and wraps it, Get reads one or several features
 * by FID, and the validation methods compare class names with FEATURE_CLASS_NAME regardless of
 * case.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// Beschriftung Messpunkt.
    /// </summary>
    [FeatureItemAttribute(FEATURE_CLASS_NAME)]
    public class SeSinglePointLabel : LabelFeatureItem
    {
        /// <summary>
        /// Featureklassen-Name.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_SE_SINGLE_POINT_TBL"; 
        
        /// <summary>
        /// Attribut-Name: "ID_FONTSIZE".
        /// </summary>
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";

        /// <summary>
        /// Attribut-Name: "ID_TEXTSTYLE".
        /// </summary>
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";

        /// <summary>
        /// Attribut-Name: "UFID".
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";



        /// <summary>
        /// Konstruktor der internen Klasse.
        /// </summary>
        /// <param name="feature">Das Feature.</param>
        public SeSinglePointLabel(Feature feature)
            : base(feature)
        {
        }


        #region Attribut-Properties

        /// <summary>
        /// Attribut "ID_FONTSIZE".
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_FONTSIZE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME,ATTRIBUTE_ID_FONTSIZE)]
        public long? FontsizeID
        {
            get 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];

                // Returns null for a NULL column and the stored long otherwise; reading ValueLong
                // only after the IsDBNull test keeps the typed accessor away from NULL values.
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }
            set 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];

                // Writes through without checks; passing null stores null on the attribute, since
                // an empty long? boxes to a null reference.
                attribute.Value = value;
            }
        }

        /// <summary>
        /// Attribut "ID_TEXTSTYLE".
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_TEXTSTYLE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME,ATTRIBUTE_ID_TEXTSTYLE)]
        public long? TextstyleID
        {
            get 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];

                // Same pattern as FontsizeID: a stored 3 comes back as 3, a NULL column as null.
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }
            set 
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];

                attribute.Value = value;
            }
        }

        /// <summary>
        /// Attribut "UFID".
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME,ATTRIBUTE_UFID)]
        public long? Ufid
        {
            get 
            {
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
        
        #region Validation

        /// <summary>
        /// Validiert die Featureklasse.
        /// </summary>
        /// <param name="featureClass">Die Featureklasse.</param>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null class gives false and a debug log entry, never an exception.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // The message is only formatted when debug logging is enabled.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }

            // Case-insensitive invariant comparison, so "Lm_Se_Single_Point_Tbl" is still accepted
            // as this class.
            return string.Equals(
                FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Validiert das Feature.
        /// </summary>
        /// <param name="feature">Das Feature.</param>
        public static bool IsValidFeature(Feature feature)
        {
            // Lets callers check a raw Feature before constructing the wrapper; null is rejected
            // with false.
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }

            // Reads the feature's class name directly, so the feature must carry a feature class;
            // the match rule is the same as in IsValidFeatureClass.
            return string.Equals(
                FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        #endregion
                
        #region Static Members

        /// <summary>
        /// Erstellt ein neues Feature der Featureklasse "Beschriftung Messpunkt".
        /// </summary>
        /// <param name="connection">Die Connection.</param>
        /// <exception cref="System.ArgumentNullException">Wenn connection null ist.</exception>
        /// <exception cref="FeatureClassNotFoundException">Wenn die Featureklasse nicht gefunden wurde.</exception>
        /// <returns>Das neue Feature.</returns>
        public static SeSinglePointLabel CreateNew(TBConnection connection)
        {
            // Argument check first, so a null connection surfaces as ArgumentNullException rather
            // than a failure inside the lookup.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            // A class that cannot be resolved by name is turned into FeatureClassNotFoundException
            // by the null test that follows.
            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];

            if(featureClass == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }

            // The new feature is created by the resolved label class and wrapped directly, so the
            // result is always of this class.
            Feature feature = featureClass.CreateFeature();

            return new SeSinglePointLabel(feature);
        }

        /// <summary>
        /// Lesen "Beschriftung Messpunkt" anhand Fid.
        /// </summary>
        /// <param name="connection">Die Connection.</param>
        /// <param name="fid">Die FID.</param>
        /// <returns>Ergebnisfeature oder null.</returns>
        public static SeSinglePointLabel Get(TBConnection connection, long fid)
        {
            // No argument check here; the connection must be non-null and must know the label
            // class for the lookup to succeed.
            var featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];

            var feature = featureClass.GetFeature(fid);

            if(feature == null)
            { 
                return null;
            }

            return new SeSinglePointLabel(feature);
        }

        /// <summary>
        /// Lesen mehrere Feature "Beschriftung Messpunkt" anhand einer Menge von Fids.
        /// </summary>
        /// <param name="connection">Die Connection.</param>
        /// <param name="fids">Die FIDs.</param>
        /// <returns>Ergebnisfeature-Liste.</returns>
        public static FeatureItemCollection<SeSinglePointLabel> Get(TBConnection connection, long[] fids)
        {
            // Multi-FID lookup is left to the inherited generic Get, keyed by this class name.
            var collection = Get<SeSinglePointLabel, FeatureItemCollection<SeSinglePointLabel>>(connection, FEATURE_CLASS_NAME, fids);

            return collection;
        }

        #endregion

        #region Trace members

        /// <summary>
        /// Tracing
        /// </summary>
        private static log4net.ILog Log =
            log4net.LogManager.GetLogger(typeof(SeSinglePointLabel));

        #endregion
    }
}
