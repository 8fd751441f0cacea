/*
 * Wraps one feature of the LM_SO_SINGLE_POINT class as a typed object whose properties read and
 * write that feature's attributes by name through Feature.Attributes, turning a database null into
 * a C# null on read. Two of those attributes, FID_AD_MUTPERIMETER and FID_IDENTND, act as foreign
 * keys that the parent-relation methods resolve into AdMutperimeter and NdNumberDomain items
 * through the same connection. The child-relation method goes the other way, querying
 * SoSinglePointLabel rows whose parent key equals this feature's FID. Static factories create or
 * fetch features of the class by name, and the validation members accept a feature class or
 * feature only when its name matches FEATURE_CLASS_NAME, ignoring case.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// The same FEATURE_CLASS_NAME constant feeds this mapping attribute, both validation methods,
    /// CreateNew and both Get overloads, so changing its value moves all of them to another table
    /// together.
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class SoSinglePoint : PointFeatureItem
    {
        /// <summary>
        /// One logger is shared by every instance and by the static members; only
        /// IsValidFeatureClass and IsValidFeature write to it, and only at debug level.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(SoSinglePoint));

        /// <summary>
        /// Name der Featureklasse in Oracle
        /// </summary>
        public const string FEATURE_CLASS_NAME = @"LM_SO_SINGLE_POINT";

        /// <summary>
        /// Name des Attributs EXACTLY_DEFINED
        /// </summary>
        public const string ATTRIBUTE_EXACTLY_DEFINED = @"EXACTLY_DEFINED";

        /// <summary>
        /// Name des Attributs FID_AD_MUTPERIMETER
        /// </summary>
        public const string ATTRIBUTE_FID_AD_MUTPERIMETER = @"FID_AD_MUTPERIMETER";

        /// <summary>
        /// Name des Attributs FID_IDENTND
        /// </summary>
        public const string ATTRIBUTE_FID_IDENTND = @"FID_IDENTND";

        /// <summary>
        /// Name des Attributs ID_ORIGIN
        /// </summary>
        public const string ATTRIBUTE_ID_ORIGIN = @"ID_ORIGIN";

        /// <summary>
        /// Name des Attributs ID_TYPE
        /// </summary>
        public const string ATTRIBUTE_ID_TYPE = @"ID_TYPE";

        /// <summary>
        /// Name des Attributs TB_ACCURACY_HEIGHT
        /// </summary>
        public const string ATTRIBUTE_TB_ACCURACY_HEIGHT = @"TB_ACCURACY_HEIGHT";

        /// <summary>
        /// Name des Attributs TB_ACCURACY_POSITION
        /// </summary>
        public const string ATTRIBUTE_TB_ACCURACY_POSITION = @"TB_ACCURACY_POSITION";

        /// <summary>
        /// Name des Attributs TB_HEIGHT_RELIABLE
        /// </summary>
        public const string ATTRIBUTE_TB_HEIGHT_RELIABLE = @"TB_HEIGHT_RELIABLE";

        /// <summary>
        /// Name des Attributs TB_POINTNUMBER
        /// </summary>
        public const string ATTRIBUTE_TB_POINTNUMBER = @"TB_POINTNUMBER";

        /// <summary>
        /// Name des Attributs TB_POSITION_RELIABLE
        /// </summary>
        public const string ATTRIBUTE_TB_POSITION_RELIABLE = @"TB_POSITION_RELIABLE";

        /// <summary>
        /// Name des Attributs TB_RELIABILITY_HEIGHT
        /// </summary>
        public const string ATTRIBUTE_TB_RELIABILITY_HEIGHT = @"TB_RELIABILITY_HEIGHT";

        /// <summary>
        /// Name des Attributs TB_RELIABILITY_POSITION
        /// </summary>
        public const string ATTRIBUTE_TB_RELIABILITY_POSITION = @"TB_RELIABILITY_POSITION";

        /// <summary>
        /// Name des Attributs UFID
        /// </summary>
        public const string ATTRIBUTE_UFID = @"UFID";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="feature">Encapsulated Feature.</param>
        public SoSinglePoint(Feature feature)
            :
            base(feature)
        {
        }

        /// <summary>
        /// Attribut EXACTLY_DEFINED
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_EXACTLY_DEFINED)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_EXACTLY_DEFINED)]
        public double? ExactlyDefined
        {
            // Every getter in this class follows the same pattern: look up the attribute by its
            // constant name, return null when IsDBNull is set, and otherwise read the typed
            // accessor; for a stored 0.5 this returns 0.5, and for a database null it returns null
            // without touching ValueDouble.
            get
            {
                // The lookup goes through the attribute name constant, so a property and its
                // FeatureAttribute mapping stay aligned only while both use the same constant.
                Attribute a = this.Feature.Attributes[ATTRIBUTE_EXACTLY_DEFINED];
                if (a.IsDBNull) return null;
                return a.ValueDouble;
            }
            // Every setter in this class hands the nullable value straight to Attribute.Value; no
            // range or type checking happens here, so any validation rests with the framework
            // behind the AttributeValidationRule declared on the property.
            set
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_EXACTLY_DEFINED];
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribut FID_AD_MUTPERIMETER
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_AD_MUTPERIMETER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_AD_MUTPERIMETER)]
        public long? AdMutperimeterFID
        {
            // This value is the key GetAdMutperimeter resolves, so changing it changes which
            // AdMutperimeter that method returns, and clearing it to null makes the method return
            // null.
            get
            {
                // The value is read through ValueLong, so the stored key is treated as a 64-bit
                // integer FID.
                Attribute a = this.Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribut FID_IDENTND
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_IDENTND)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_FID_IDENTND)]
        public long? IdentndFID
        {
            // GetNdNumberDomain resolves this key, so setting it to null cuts the link and makes
            // that method return null without a database lookup.
            get
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_FID_IDENTND];
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_FID_IDENTND];
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribut ID_ORIGIN
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_ORIGIN)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_ORIGIN)]
        public long? OriginID
        {
            // ID_ORIGIN and ID_TYPE are plain long values here; unlike the two FID attributes, no
            // method in this class resolves them into related items.
            get
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_ID_ORIGIN];
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_ID_ORIGIN];
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribut ID_TYPE
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_ID_TYPE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_ID_TYPE)]
        public long? TypeID
        {
            get
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_ID_TYPE];
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_ID_TYPE];
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribut TB_ACCURACY_HEIGHT
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_TB_ACCURACY_HEIGHT)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_ACCURACY_HEIGHT)]
        public double? TBAccuracyHeight
        {
            // The accuracy and reliability properties all read through ValueDouble, so values come
            // back as double even where the column may hold whole numbers.
            get
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_TB_ACCURACY_HEIGHT];
                if (a.IsDBNull) return null;
                return a.ValueDouble;
            }
            set
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_TB_ACCURACY_HEIGHT];
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribut TB_ACCURACY_POSITION
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_TB_ACCURACY_POSITION)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_ACCURACY_POSITION)]
        public double? TBAccuracyPosition
        {
            get
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_TB_ACCURACY_POSITION];
                if (a.IsDBNull) return null;
                return a.ValueDouble;
            }
            set
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_TB_ACCURACY_POSITION];
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribut TB_HEIGHT_RELIABLE
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_TB_HEIGHT_RELIABLE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_HEIGHT_RELIABLE)]
        public double? TBHeightReliable
        {
            get
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_TB_HEIGHT_RELIABLE];
                if (a.IsDBNull) return null;
                return a.ValueDouble;
            }
            set
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_TB_HEIGHT_RELIABLE];
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribut TB_POINTNUMBER
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_TB_POINTNUMBER)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_POINTNUMBER)]
        public string TBPointnumber
        {
            // This is the only string-typed attribute in the class; it reads ValueString, and an
            // empty string stays empty while only a database null becomes null.
            get
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_TB_POINTNUMBER];
                if (a.IsDBNull) return null;
                return a.ValueString;
            }
            set
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_TB_POINTNUMBER];
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribut TB_POSITION_RELIABLE
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_TB_POSITION_RELIABLE)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_POSITION_RELIABLE)]
        public double? TBPositionReliable
        {
            get
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_TB_POSITION_RELIABLE];
                if (a.IsDBNull) return null;
                return a.ValueDouble;
            }
            set
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_TB_POSITION_RELIABLE];
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribut TB_RELIABILITY_HEIGHT
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_TB_RELIABILITY_HEIGHT)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_RELIABILITY_HEIGHT)]
        public double? TBReliabilityHeight
        {
            get
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_HEIGHT];
                if (a.IsDBNull) return null;
                return a.ValueDouble;
            }
            set
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_HEIGHT];
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribut TB_RELIABILITY_POSITION
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_TB_RELIABILITY_POSITION)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_TB_RELIABILITY_POSITION)]
        public double? TBReliabilityPosition
        {
            get
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_POSITION];
                if (a.IsDBNull) return null;
                return a.ValueDouble;
            }
            set
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_POSITION];
                a.Value = value;
            }
        }

        /// <summary>
        /// Attribut UFID
        /// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule(FEATURE_CLASS_NAME, ATTRIBUTE_UFID)]
        public long? UFID
        {
            // UFID is read as a long like the FID keys, but nothing in this class uses it to look
            // up other features.
            get
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_UFID];
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                Attribute a = this.Feature.Attributes[ATTRIBUTE_UFID];
                a.Value = value;
            }
        }


        #region ParentRelations

        /// <summary>
        /// ParentRelation to AdMutperimeter ( Auszuege werden in dieser Tabelle ayf LAWJ bezo- gen, so dass Nachfuehrungsgebiete ermittelt werden koennen )
        /// </summary>
        /// <returns>Related item or null.</returns>
        [ParentRelation(AdMutperimeter.FEATURE_CLASS_NAME, AdMutperimeter.ATTRIBUTE_FID, ATTRIBUTE_FID_AD_MUTPERIMETER)]
        public AdMutperimeter GetAdMutperimeter()
        {
            // When the key is null the method returns null at once and makes no call on the
            // connection; otherwise it passes the key to the generic FeatureItem.Get for
            // AdMutperimeter's feature class.
            if (!this.AdMutperimeterFID.HasValue) return null;
            return FeatureItem.Get<AdMutperimeter>(this.Connection, AdMutperimeter.FEATURE_CLASS_NAME, this.AdMutperimeterFID.Value);
        }

        /// <summary>
        /// ParentRelation to NdNumberDomain ( ND domain entries. )
        /// </summary>
        /// <returns>Related item or null.</returns>
        [ParentRelation(NdNumberDomain.FEATURE_CLASS_NAME, NdNumberDomain.ATTRIBUTE_FID, ATTRIBUTE_FID_IDENTND)]
        public NdNumberDomain GetNdNumberDomain()
        {
            // Same short-circuit as GetAdMutperimeter: no IdentndFID means null, with no query
            // against the NdNumberDomain class.
            if (!this.IdentndFID.HasValue) return null;
            return FeatureItem.Get<NdNumberDomain>(this.Connection, NdNumberDomain.FEATURE_CLASS_NAME, this.IdentndFID.Value);
        }

        #endregion ParentRelations

        #region ChildRelations

        /// <summary>
        /// ChildRelation zu tabelle SoSinglePointLabel
        /// </summary>
        /// <returns>Collection der entsprechenden Features.</returns>
        [ChildRelation(SoSinglePointLabel.FEATURE_CLASS_NAME, SoSinglePointLabel.ATTRIBUTE_FID_PARENT, "FID", RelationType.@internal)]
        public FeatureItemCollection<SoSinglePointLabel> GetSoSinglePointLabels()
        {
            // The labels are found by matching SoSinglePointLabel.ATTRIBUTE_FID_PARENT against
            // this.FID; the resulting collection is returned but never stored on this object, so
            // each call runs the lookup again and reflects the current FID.
            FeatureItemCollection<SoSinglePointLabel> features = FeatureItem.Get<SoSinglePointLabel, FeatureItemCollection<SoSinglePointLabel>>(this.Connection, SoSinglePointLabel.FEATURE_CLASS_NAME, SoSinglePointLabel.ATTRIBUTE_FID_PARENT, this.FID);
            return features;
        }

        #endregion ChildRelations

        #region FeatureItemOverrides

        /// <summary>
        /// Check the featureClass that it belongs to this class.
        /// Used in constructors to validate the creation.
        /// Override in derived classes to implement the expected behavior.
        /// </summary>
        /// <param name="featureClass">FeatureClass to validate.</param>
        /// <returns>True if featureClass is a valid class.</returns>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null feature class is logged and rejected with false rather than an exception, so
            // callers treat it like a class with the wrong name.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            // The IsDebugEnabled check skips building the formatted message when debug logging is
            // off; the null-argument branch above logs a fixed string and needs no such guard.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            // The comparison ignores case, so a class reported as "lm_so_single_point" is accepted
            // just like "LM_SO_SINGLE_POINT".
            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }
        #endregion FeatureItemOverrides
        #region FeatureItemStaticMethods

        /// <summary>
        /// Check the feature that it has the featureclass of this featureitem.
        /// </summary>
        /// <param name="feature">Feature to validate.</param>
        /// <returns>True if feature can be instantiated.</returns>
        public static bool IsValidFeature(Feature feature)
        {
            // Mirrors IsValidFeatureClass for a single feature: a null argument is logged and
            // answered with false.
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled)
            {
                // The message logs the FID together with the FeatureClass object itself, so what
                // appears for the class depends on that object's string form.
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }
            // The check goes through the feature's class name with the same case-insensitive rule,
            // so this static check and the instance override accept the same classes.
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Create a feature and return a specialized instance of this class.
        /// </summary>
        /// <param name="connection">Database connection.</param>
        /// <returns>New instance of specialized class.</returns>
        public static SoSinglePoint CreateNew(TBConnection connection)
        {
            // A null connection fails here with ArgumentNullException before any lookup, and an
            // unknown feature class fails with FeatureClassNotFoundException, so callers can tell
            // the two failures apart.
            if (connection == null) { throw new ArgumentNullException("connection"); }
            FeatureClass fc = connection.FeatureClasses[SoSinglePoint.FEATURE_CLASS_NAME];
            if (fc == null) { throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME); }
            // The new feature comes from the feature class itself; this method only wraps it, and
            // it sets no attribute values, so every property starts with whatever the feature
            // class supplies.
            Feature f = fc.CreateFeature();
            return (new SoSinglePoint(f));
        }

        /// <summary>
        /// Gets the specified instance.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fid">The FID.</param>
        /// <returns>New instance of specialized class.</returns>
        public static new SoSinglePoint Get(TBConnection connection, long fid)
        {
            // Unlike CreateNew, this overload does not check the connection or the looked-up
            // feature class for null before using them.
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature f = fc.GetFeature(fid);
            // When GetFeature finds no feature for the FID, the method returns null instead of
            // throwing, so callers must check the result; the "new" modifier hides the base-class
            // Get with the same parameters.
            if (f != null)
            {
                return (new SoSinglePoint(f));
            }
            return null;
        }

        /// <summary>
        /// Gets the specified instances.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fids">The FIDs.</param>
        /// <returns>A Collection with the specified instances.</returns>
        public static FeatureItemCollection<SoSinglePoint> Get(TBConnection connection, long[] fids)
        {
            // The array overload hands the FIDs and this class's feature class name to the generic
            // FeatureItem.Get, which builds the typed collection.
            return FeatureItem.Get<SoSinglePoint, FeatureItemCollection<SoSinglePoint>>(connection, FEATURE_CLASS_NAME, fids);
        }

            #endregion FeatureItemStaticMethods
    }
}
