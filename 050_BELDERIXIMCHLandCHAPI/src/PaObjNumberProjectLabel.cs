using System;
using log4net;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// Die Beschriftung wählt den Prüfpunkt/Abnahmepunkt bzw. Stakeout, Lageplan unter /Prüf-/Abnahmepunkt aus, wenn Bauprojekt besteht und stellt die Projektdaten und ausgewählte Objektdaten am Prüfpunkt dar.
    /// </summary>
    [FeatureItemAttribute(FEATURE_CLASS_NAME)]
    public class PaObjNumberProjectLabel : LabelFeatureItem
    {
        /// <summary>
        /// Logger shared by all instances of this label class; only used for debug output while
        /// checking feature types.
        /// </summary>
        private static log4net.ILog Log = log4net.LogManager.GetLogger(typeof(PaObjNumberProjectLabel));

        /// <summary>
        /// Name of the feature class this wrapper is bound to. Type checks compare against it
        /// ignoring case, and CreateNew and Get use it to look the class up.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_PA_OBJ_NUMBER_PROJ_TBL";
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
        public const string ATTRIBUTE_UFID = "UFID";

        /// <summary>
        /// Creates a new instance of the <see cref="PaObjNumberProjectLabel">PaObjNumberProjectLabel</see> class.
        /// </summary>
        /// <param name="feature">Underlying InfoMaster features, must be of the type LM_PA_OBJ_NUMBER_PROJ_TBL</param>
        public PaObjNumberProjectLabel(Feature feature) : base(feature)
        {
        }
        /// <summary>
        /// Objekt-Bz-Høhe                                                                              (DB-Typ: NUMBER)
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_FONTSIZE)]
        [AttributeValidationRule("LM_PA_OBJ_NUMBER_PROJ_TBL", "ID_FONTSIZE")]
        public long? FontsizeID
        {
            get
            {
                // The DB-null check comes first so an empty column reads as null, not as a typed
                // value.
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }
            set
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
                // A null value is written through as is, which clears the column.
                attribute.Value = value;
            }
        }
        
        /// <summary>
        /// ID zur AV-Tabelle MA_TEXTSTYLE.ID_TEXTSTYLE                                                 (DB-Typ: NUMBER)
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_TEXTSTYLE)]
        [AttributeValidationRule("LM_PA_OBJ_NUMBER_PROJ_TBL", "ID_TEXTSTYLE")]
        public long? TextstyleID
        {
            get
            {
                // Same null handling as FontsizeID: an empty column gives null.
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }
            set
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
                attribute.Value = value;
            }
        }
        
        /// <summary>
        /// Projektverknüpfung, bei Panneaux wird das Projektattribut im Labelpunkt zugeordnet
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule("LM_PA_OBJ_NUMBER_PROJ_TBL", "UFID")]
        public long? Ufid
        {
            get
            {
                // Same null handling as the other NUMBER attributes: an empty column gives null.
                Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
                return attribute.IsDBNull ? (long?)null : attribute.ValueLong;
            }
            set
            { 
                Attribute attribute = Feature.Attributes[ATTRIBUTE_UFID];
                attribute.Value = value;
            }
        }
        /// <summary>
        /// Decides whether a feature class fits this wrapper. Null gives false instead of throwing,
        /// and the name match ignores case, so "lm_pa_obj_number_proj_tbl" also passes.
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // The guard skips building the format string when debug logging is off.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }

            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Static check a caller can run before wrapping a feature. Null gives false, and the class
        /// name is compared ignoring case, as in IsValidFeatureClass.
        /// </summary>
        public static bool IsValidFeature(Feature feature)
        {
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat(
                    "Validate feature {0} fc: {1}", 
                    feature.FID, 
                    feature.FeatureClass);
            }

            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        /// <title>
        /// Creates new instance of a FeatureClass item PaObjNumberProjectLabel
        /// </title>
        /// <description>
        /// Creates new instance of a FeatureClass item PaObjNumberProjectLabel
        /// </description>
        /// <param name="connection">The database connection</param>
        /// <example>
        /// How to call:
        /// <para>PaObjNumberProjectLabel featureItem = PaObjNumberProjectLabel.CreateNew(connection);</para>
        /// </example>
        public static PaObjNumberProjectLabel CreateNew(TBConnection connection)
        {
            // A missing connection fails at once with the parameter name, before any class lookup.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            
            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A class missing from the connection's model raises FeatureClassNotFoundException
            // rather than a null reference later.
            if (featureClass == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            
            // The new feature starts with its attributes unset. Callers fill them through the
            // properties.
            Feature feature = featureClass.CreateFeature();

            return new PaObjNumberProjectLabel(feature);
        }
        /// <title>
        /// Get instance of a FeatureClass item PaObjNumberProjectLabel
        /// </title>
        /// <description>
        /// Get instance of a FeatureClass item PaObjNumberProjectLabel
        /// </description>
        /// <param name="connection">The database connection</param>
        /// <param name="fid">The FID of the feature</param>
        /// <example>
        /// How to call:
        /// <para>PaObjNumberProjectLabel featureItem = PaObjNumberProjectLabel.Get(connection, fid);</para>
        /// </example>
        public static PaObjNumberProjectLabel Get(TBConnection connection, long fid)
        {
            // This overload has no checks on connection or class lookup; only a missing fid gives
            // null.
            FeatureClass featureClass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feature = featureClass.GetFeature(fid);

            // An unknown fid returns null, so callers must test the result before use.
            if (feature == null)
            {
                return null;
            }
            
            return new PaObjNumberProjectLabel(feature);
        }

        /// <title>
        /// Get instances of a FeatureClass item <see cref="PaObjNumberProjectLabel">PaObjNumberProjectLabel</see>
        /// </title>
        /// <description>
        /// Get instances of a FeatureClass item <see cref="PaObjNumberProjectLabel">PaObjNumberProjectLabel</see>
        /// </description>
        /// <param name="connection">The database connection</param>
        /// <param name="fids">The FID's of the features</param>
        public static FeatureItemCollection<PaObjNumberProjectLabel> Get(TBConnection connection, long[] fids)
        {
            // Bulk load of several fids through the base class helper, all from this one feature
            // class.
            return Get<PaObjNumberProjectLabel, FeatureItemCollection<PaObjNumberProjectLabel>>(connection, FEATURE_CLASS_NAME, fids);
        }
    }
}
