/*
 * Wraps one feature of class LM_OW_REAL_ESTATE in a typed object whose properties read and write
 * named attributes of the underlying Feature, turning a database null into a C# null.
 * GetOwProperty follows FID_OW_PROPERTY up to the owning OwProperty, and GetOwRealEstateLabels
 * collects the OwRealEstateLabel features whose FID_PARENT equals this feature's FID. The static
 * CreateNew and Get methods are how callers obtain instances from a TBConnection. The two
 * validators decide membership only by a case-insensitive match on the class name. Apart from a
 * static logger the class adds no state of its own, so each property access goes straight to the
 * wrapped Feature's attributes.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// A OW_REAL_ESTATE feature.
    /// </summary>
    [global::Autodesk.Map.IM.Modules.Common.API.FeatureItem("LM_OW_REAL_ESTATE")]
    public class OwRealEstate : Autodesk.Map.IM.Modules.Common.API.FeatureItem
    {
        /// <summary>
        /// One logger shared by all instances and the static methods; in this class it only
        /// receives debug messages.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger(typeof(OwRealEstate));

        /// <summary>
        /// Name of the FeatureClass for item type OwRealEstate.
        /// </summary>
        public new const global::System.String FEATURE_CLASS_NAME = "LM_OW_REAL_ESTATE";

        /// <summary>
        /// Name of the attribute AREA_REGISTER.
        /// </summary>
        public const global::System.String ATTRIBUTE_AREA_REGISTER = "AREA_REGISTER";

        /// <summary>
        /// Name of the attribute FID_OW_PROPERTY.
        /// </summary>
        public const global::System.String ATTRIBUTE_FID_OW_PROPERTY = "FID_OW_PROPERTY";

        /// <summary>
        /// Name of the attribute PROPERTY_INDEX.
        /// </summary>
        public const global::System.String ATTRIBUTE_PROPERTY_INDEX = "PROPERTY_INDEX";

        /// <summary>
        /// Name of the attribute UFID.
        /// </summary>
        public const global::System.String ATTRIBUTE_UFID = "UFID";

        /// <summary>
        /// constructor
        /// </summary>
        public OwRealEstate(global::Autodesk.Map.IM.Data.Feature feature)
            : base(feature)
        {
        }

        /// <summary>
        /// register area [qm]
        /// </summary>
        [global::Autodesk.Map.IM.Data.DataValidation.AttributeValidationRule("LM_OW_REAL_ESTATE", "AREA_REGISTER")]
        [global::Autodesk.Map.IM.Modules.Common.API.FeatureAttribute("AREA_REGISTER")]
        public global::System.Nullable<global::System.Double> AreaRegister
        {
            get
            {
                global::Autodesk.Map.IM.Data.Attribute attr =
                    this.Feature.Attributes[ATTRIBUTE_AREA_REGISTER];
                // The null check must come before ValueDouble so that an empty column is reported
                // as null rather than handed to ValueDouble.
                if (attr.IsDBNull)
                    return null;

                return attr.ValueDouble;
            }
            set
            {
                global::Autodesk.Map.IM.Data.Attribute attr =
                    this.Feature.Attributes[ATTRIBUTE_AREA_REGISTER];
                // The value is assigned as given; this setter makes no range or null check of its
                // own.
                attr.Value = value;
            }
        }

        /// <summary>
        /// OwPropertyFID, ref to OW_PROPERTY.FID
        /// </summary>
        [global::Autodesk.Map.IM.Data.DataValidation.AttributeValidationRule("LM_OW_REAL_ESTATE", "FID_OW_PROPERTY")]
        [global::Autodesk.Map.IM.Modules.Common.API.FeatureAttribute("FID_OW_PROPERTY")]
        public global::System.Nullable<global::System.Int64> OwPropertyFID
        {
            get
            {
                global::Autodesk.Map.IM.Data.Attribute attr =
                    this.Feature.Attributes[ATTRIBUTE_FID_OW_PROPERTY];
                // GetOwProperty relies on this null result to skip its lookup entirely.
                if (attr.IsDBNull)
                    return null;

                return attr.ValueLong;
            }
            set
            {
                global::Autodesk.Map.IM.Data.Attribute attr =
                    this.Feature.Attributes[ATTRIBUTE_FID_OW_PROPERTY];
                attr.Value = value;
            }
        }

        /// <summary>
        /// registered property index, BFS
        /// </summary>
        [global::Autodesk.Map.IM.Data.DataValidation.AttributeValidationRule("LM_OW_REAL_ESTATE", "PROPERTY_INDEX")]
        [global::Autodesk.Map.IM.Modules.Common.API.FeatureAttribute("PROPERTY_INDEX")]
        public global::System.String PropertyIndex
        {
            get
            {
                global::Autodesk.Map.IM.Data.Attribute attr =
                    this.Feature.Attributes[ATTRIBUTE_PROPERTY_INDEX];
                // A database null returns null before ValueString is read.
                if (attr.IsDBNull)
                    return null;

                return attr.ValueString;
            }
            set
            {
                global::Autodesk.Map.IM.Data.Attribute attr =
                    this.Feature.Attributes[ATTRIBUTE_PROPERTY_INDEX];
                attr.Value = value;
            }
        }

        /// <summary>
        /// unique feature id
        /// </summary>
        [global::Autodesk.Map.IM.Data.DataValidation.AttributeValidationRule("LM_OW_REAL_ESTATE", "UFID")]
        [global::Autodesk.Map.IM.Modules.Common.API.FeatureAttribute("UFID")]
        public global::System.Nullable<global::System.Int64> UFID
        {
            get
            {
                global::Autodesk.Map.IM.Data.Attribute attr =
                    this.Feature.Attributes[ATTRIBUTE_UFID];
                // Unlike ParentFID on the label line classes, UFID is nullable here and an empty
                // column comes back as null.
                if (attr.IsDBNull)
                    return null;

                return attr.ValueLong;
            }
            set
            {
                global::Autodesk.Map.IM.Data.Attribute attr =
                    this.Feature.Attributes[ATTRIBUTE_UFID];
                attr.Value = value;
            }
        }

        /// <summary>
        /// Returns the associated object from relation "LM_OW_REAL_ESTATE_TO_LM_OW_PROPERTY".
        /// </summary>
        [global::Autodesk.Map.IM.Modules.Common.API.ParentRelation("LM_OW_PROPERTY", "FID", "FID_OW_PROPERTY")]
        public global::BELDERIX.IM.CH.LandCH.API.OwProperty GetOwProperty()
        {
            // With no FID_OW_PROPERTY value there is nothing to look up, so null is returned
            // without querying the connection.
            if (!this.OwPropertyFID.HasValue) return null;
            // Loads the parent from class LM_OW_PROPERTY keyed by the stored value, e.g.
            // FID_OW_PROPERTY = 17 fetches the LM_OW_PROPERTY feature with FID 17.
            return global::Autodesk.Map.IM.Modules.Common.API.FeatureItem.Get<global::BELDERIX.IM.CH.LandCH.API.OwProperty>(this.Connection, "LM_OW_PROPERTY", this.OwPropertyFID.Value);
        }

        /// <summary>
        /// Returns the associated objects from relation "LM_OW_REAL_ESTATE_TBL_TO_LM_OW_REAL_ESTATE_TO_PARENT".
        /// </summary>
        [global::Autodesk.Map.IM.Modules.Common.API.ChildRelation("LM_OW_REAL_ESTATE_TBL", "FID_PARENT", "FID", global::Autodesk.Map.IM.Modules.Common.API.RelationType.Parent)]
        public global::Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<global::BELDERIX.IM.CH.LandCH.API.OwRealEstateLabel> GetOwRealEstateLabels()
        {
            // Queries LM_OW_REAL_ESTATE_TBL for features whose FID_PARENT equals this feature's
            // FID, e.g. a real estate with FID 42 selects every label whose FID_PARENT is 42.
            var result = global::Autodesk.Map.IM.Modules.Common.API.FeatureItem.Get<global::BELDERIX.IM.CH.LandCH.API.OwRealEstateLabel, global::Autodesk.Map.IM.Modules.Common.API.FeatureItemCollection<global::BELDERIX.IM.CH.LandCH.API.OwRealEstateLabel>>(this.Connection, "LM_OW_REAL_ESTATE_TBL", "FID_PARENT", this.FID);
            return result;
        }


        /// <summary>
        /// Checks if the given FeatureClass is a valid FeatureClass for item type OwRealEstate
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null class is reported as invalid instead of throwing.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // The IsDebugEnabled guard skips building the formatted message when debug logging is
            // off.
            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            // Comparison uses the invariant culture and ignores case, so a class named
            // "lm_ow_real_estate" also matches.
            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Checks if the given feature is a valid feature for item type OwRealEstate
        /// </summary>
        public static bool IsValidFeature(Feature feature)
        {
            // A null feature is invalid; the check below then reads feature.FeatureClass.Name.
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            // Only the class name decides the result; attributes and geometry of the feature are
            // not looked at.
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name,
                                 StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Creates a new OwRealEstate
        /// </summary>
        public static OwRealEstate CreateNew(TBConnection connection)
        {
            // CreateNew rejects a null connection up front, before any class lookup.
            if (connection == null)
                throw new ArgumentNullException("connection");

            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // A data model without LM_OW_REAL_ESTATE gets FeatureClassNotFoundException rather
            // than a null result.
            if (fc == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            // The feature is created by the class itself, so the new wrapper is bound to
            // LM_OW_REAL_ESTATE from the start.
            Feature feature = fc.CreateFeature();
            return new OwRealEstate(feature);
        }

        /// <summary>
        /// Gets a OwRealEstate with the given FID.
        /// </summary>
        public static OwRealEstate Get(TBConnection connection, long fid)
        {
            // Single lookup by FID; unlike CreateNew, this overload makes no check on the
            // connection or on the class it finds.
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature f = fc.GetFeature(fid);
            // An FID with no matching feature yields null, not an exception.
            if (f == null) return null;

            return new OwRealEstate(f);
        }


        /// <summary>
        /// Gets multiple OwRealEstate Features for the given FIDs.
        /// </summary>
        public static FeatureItemCollection<OwRealEstate> Get(TBConnection connection, long[] fids)
        {
            // Batch lookup that hands class LM_OW_REAL_ESTATE and the given FIDs to the generic
            // FeatureItem.Get.
            return FeatureItem.Get<OwRealEstate, FeatureItemCollection<OwRealEstate>>(connection, FEATURE_CLASS_NAME, fids);
        }

    }
}
