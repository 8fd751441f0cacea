using System;
using System.Collections.Generic;
using System.Diagnostics;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    /// Common Model Class <see cref="OwBoundarypoint"/> for Feature Class <b>LM_OW_BOUNDARYPOINT</b>.
    /// </summary>
    [FeatureItem("LM_OW_BOUNDARYPOINT")]
    public class OwBoundarypoint : PointFeatureItem
    {
        #region generated

        /// <summary>
        /// FeatureClass name of the wrapped feature: <b>LM_OW_BOUNDARYPOINT</b>
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_OW_BOUNDARYPOINT";

        /// <summary>
        /// Name of Attribute <b>CANTON_POINT</b>
        /// </summary>
        public const string ATTRIBUTE_CANTON_POINT = "CANTON_POINT";
        /// <summary>
        /// Name of Attribute <b>DESIGNATION</b>
        /// </summary>
        public const string ATTRIBUTE_DESIGNATION = "DESIGNATION";
        /// <summary>
        /// Name of Attribute <b>DISPLAY</b>
        /// </summary>
        public const string ATTRIBUTE_DISPLAY = "DISPLAY";
        /// <summary>
        /// Name of Attribute <b>DISTRICT_POINT</b>
        /// </summary>
        public const string ATTRIBUTE_DISTRICT_POINT = "DISTRICT_POINT";
        /// <summary>
        /// Name of Attribute <b>EXACTLY_DEFINED</b>
        /// </summary>
        public const string ATTRIBUTE_EXACTLY_DEFINED = "EXACTLY_DEFINED";
        /// <summary>
        /// Name of Attribute <b>FID_AD_MUTPERIMETER</b>
        /// </summary>
        public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";
        /// <summary>
        /// Name of Attribute <b>FID_IDENTND</b>
        /// </summary>
        public const string ATTRIBUTE_FID_IDENTND = "FID_IDENTND";
        /// <summary>
        /// Name of Attribute <b>ID_BOUNDARY_CONTENT</b>
        /// </summary>
        public const string ATTRIBUTE_ID_BOUNDARY_CONTENT = "ID_BOUNDARY_CONTENT";
        /// <summary>
        /// Name of Attribute <b>ID_ORIGIN</b>
        /// </summary>
        public const string ATTRIBUTE_ID_ORIGIN = "ID_ORIGIN";
        /// <summary>
        /// Name of Attribute <b>ID_POINT_MARK</b>
        /// </summary>
        public const string ATTRIBUTE_ID_POINT_MARK = "ID_POINT_MARK";
        /// <summary>
        /// Name of Attribute <b>ID_POINTTYPE</b>
        /// </summary>
        public const string ATTRIBUTE_ID_POINTTYPE = "ID_POINTTYPE";
        /// <summary>
        /// Name of Attribute <b>ID_PROJECT</b>
        /// </summary>
        public const string ATTRIBUTE_ID_PROJECT = "ID_PROJECT";
        /// <summary>
        /// Name of Attribute <b>MUTATION_NUMBER</b>
        /// </summary>
        public const string ATTRIBUTE_MUTATION_NUMBER = "MUTATION_NUMBER";
        /// <summary>
        /// Name of Attribute <b>NARRATIVE</b>
        /// </summary>
        public const string ATTRIBUTE_NARRATIVE = "NARRATIVE";
        /// <summary>
        /// Name of Attribute <b>SPECIAL_OLD_MARK</b>
        /// </summary>
        public const string ATTRIBUTE_SPECIAL_OLD_MARK = "SPECIAL_OLD_MARK";
        /// <summary>
        /// Name of Attribute <b>TB_ACCURACY_HEIGHT</b>
        /// </summary>
        public const string ATTRIBUTE_TB_ACCURACY_HEIGHT = "TB_ACCURACY_HEIGHT";
        /// <summary>
        /// Name of Attribute <b>TB_ACCURACY_POSITION</b>
        /// </summary>
        public const string ATTRIBUTE_TB_ACCURACY_POSITION = "TB_ACCURACY_POSITION";
        /// <summary>
        /// Name of Attribute <b>TB_HEIGHT_RELIABLE</b>
        /// </summary>
        public const string ATTRIBUTE_TB_HEIGHT_RELIABLE = "TB_HEIGHT_RELIABLE";
        /// <summary>
        /// Name of Attribute <b>TB_POINTNUMBER</b>
        /// </summary>
        public const string ATTRIBUTE_TB_POINTNUMBER = "TB_POINTNUMBER";
        /// <summary>
        /// Name of Attribute <b>TB_POSITION_RELIABLE</b>
        /// </summary>
        public const string ATTRIBUTE_TB_POSITION_RELIABLE = "TB_POSITION_RELIABLE";
        /// <summary>
        /// Name of Attribute <b>TB_RELIABILITY_HEIGHT</b>
        /// </summary>
        public const string ATTRIBUTE_TB_RELIABILITY_HEIGHT = "TB_RELIABILITY_HEIGHT";
        /// <summary>
        /// Name of Attribute <b>TB_RELIABILITY_POSITION</b>
        /// </summary>
        public const string ATTRIBUTE_TB_RELIABILITY_POSITION = "TB_RELIABILITY_POSITION";
        /// <summary>
        /// Name of Attribute <b>UFID</b>
        /// </summary>
        public const string ATTRIBUTE_UFID = "UFID";
        /// <summary>
        /// Name of Attribute <b>VALUE</b>
        /// </summary>
        public const string ATTRIBUTE_VALUE = "VALUE";
        /// <summary>
        /// Name of Attribute <b>VALUE_2</b>
        /// </summary>
        public const string ATTRIBUTE_VALUE_2 = "VALUE_2";

        /// <summary>
        /// One logger is shared by all instances and the static checks, named after this type.
        /// </summary>
        private static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(OwBoundarypoint));

        /// <summary>
        /// Initializes a new instance of the <see cref="OwBoundarypoint"/> defined by a <see cref="Feature"/>.
        /// </summary>
        /// <param name="feature">The <see cref="Feature"/> to wrap.</param>
        public OwBoundarypoint(Feature feature) : base(feature) { }

        /// <summary>
        /// Property <b>CANTON_POINT</b>
        /// </summary>
        [FeatureAttribute("CANTON_POINT")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "CANTON_POINT")]
        public Double? CantonPoint
        {
            get
            {
                // Every property reads the attribute afresh from the wrapped feature; nothing is
                // cached, so values always reflect the feature's current state.
                var a = Feature.Attributes[ATTRIBUTE_CANTON_POINT];
                // A database NULL is mapped to a null Double? so callers can tell "not set" from
                // zero; the same pattern is used for every nullable property below.
                if (a.IsDBNull) return null;
                return a.ValueDouble;
            }
            set
            {
                // Assigning null stores a database NULL, the counterpart of the IsDBNull check in
                // the getter; validation rules named by the attribute are not applied by this
                // setter itself.
                var a = Feature.Attributes[ATTRIBUTE_CANTON_POINT];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>DESIGNATION</b>
        /// </summary>
        [FeatureAttribute("DESIGNATION")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "DESIGNATION")]
        public String Designation
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_DESIGNATION];
                // A NULL string column reads as null, not as an empty string, so callers must
                // handle both null and empty separately.
                if (a.IsDBNull) return null;
                return a.ValueString;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_DESIGNATION];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>DISPLAY</b>
        /// </summary>
        [FeatureAttribute("DISPLAY")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "DISPLAY")]
        public Double? Display
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_DISPLAY];
                if (a.IsDBNull) return null;
                return a.ValueDouble;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_DISPLAY];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>DISTRICT_POINT</b>
        /// </summary>
        [FeatureAttribute("DISTRICT_POINT")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "DISTRICT_POINT")]
        public Double? DistrictPoint
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_DISTRICT_POINT];
                if (a.IsDBNull) return null;
                return a.ValueDouble;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_DISTRICT_POINT];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>EXACTLY_DEFINED</b>
        /// </summary>
        [FeatureAttribute("EXACTLY_DEFINED")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "EXACTLY_DEFINED")]
        public Double? ExactlyDefined
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_EXACTLY_DEFINED];
                if (a.IsDBNull) return null;
                return a.ValueDouble;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_EXACTLY_DEFINED];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>FID_AD_MUTPERIMETER</b>
        /// </summary>
        [FeatureAttribute("FID_AD_MUTPERIMETER")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "FID_AD_MUTPERIMETER")]
        public Int64? AdMutperimeterFID
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                if (a.IsDBNull) return null;
                // The foreign key is read as a long; a NULL key becomes null, which
                // GetAdMutperimeter treats as "no parent".
                return a.ValueLong;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>FID_IDENTND</b>
        /// </summary>
        [FeatureAttribute("FID_IDENTND")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "FID_IDENTND")]
        public Int64? IdentndFID
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
                if (a.IsDBNull) return null;
                // A NULL key yields null here, which GetNdNumberDomain relies on to skip the
                // lookup.
                return a.ValueLong;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>ID_BOUNDARY_CONTENT</b>
        /// </summary>
        [FeatureAttribute("ID_BOUNDARY_CONTENT")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "ID_BOUNDARY_CONTENT")]
        public Double? BoundaryContentID
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_ID_BOUNDARY_CONTENT];
                if (a.IsDBNull) return null;
                // This ID column is exposed as Double? rather than Int64?, so comparisons with
                // integer IDs need a conversion.
                return a.ValueDouble;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_ID_BOUNDARY_CONTENT];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>ID_ORIGIN</b>
        /// </summary>
        [FeatureAttribute("ID_ORIGIN")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "ID_ORIGIN")]
        public Int64? OriginID
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_ID_ORIGIN];
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_ID_ORIGIN];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>ID_POINT_MARK</b>
        /// </summary>
        [FeatureAttribute("ID_POINT_MARK")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "ID_POINT_MARK")]
        public Int64? PointMarkID
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_ID_POINT_MARK];
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_ID_POINT_MARK];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>ID_POINTTYPE</b>
        /// </summary>
        [FeatureAttribute("ID_POINTTYPE")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "ID_POINTTYPE")]
        public Int64? PointtypeID
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_ID_POINTTYPE];
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_ID_POINTTYPE];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>ID_PROJECT</b>
        /// </summary>
        [FeatureAttribute("ID_PROJECT")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "ID_PROJECT")]
        public Int64? ProjectID
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_ID_PROJECT];
                if (a.IsDBNull) return null;
                return a.ValueLong;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_ID_PROJECT];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>MUTATION_NUMBER</b>
        /// </summary>
        [FeatureAttribute("MUTATION_NUMBER")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "MUTATION_NUMBER")]
        public String MutationNumber
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_MUTATION_NUMBER];
                if (a.IsDBNull) return null;
                return a.ValueString;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_MUTATION_NUMBER];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>NARRATIVE</b>
        /// </summary>
        [FeatureAttribute("NARRATIVE")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "NARRATIVE")]
        public String Narrative
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_NARRATIVE];
                if (a.IsDBNull) return null;
                return a.ValueString;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_NARRATIVE];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>SPECIAL_OLD_MARK</b>
        /// </summary>
        [FeatureAttribute("SPECIAL_OLD_MARK")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "SPECIAL_OLD_MARK")]
        public Double? SpecialOldMark
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_SPECIAL_OLD_MARK];
                if (a.IsDBNull) return null;
                return a.ValueDouble;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_SPECIAL_OLD_MARK];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>TB_ACCURACY_HEIGHT</b>
        /// </summary>
        [FeatureAttribute("TB_ACCURACY_HEIGHT")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "TB_ACCURACY_HEIGHT")]
        public Double? TBAccuracyHeight
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_HEIGHT];
                if (a.IsDBNull) return null;
                return a.ValueDouble;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_HEIGHT];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>TB_ACCURACY_POSITION</b>
        /// </summary>
        [FeatureAttribute("TB_ACCURACY_POSITION")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "TB_ACCURACY_POSITION")]
        public Double? TBAccuracyPosition
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_POSITION];
                if (a.IsDBNull) return null;
                return a.ValueDouble;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_TB_ACCURACY_POSITION];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>TB_HEIGHT_RELIABLE</b>
        /// </summary>
        [FeatureAttribute("TB_HEIGHT_RELIABLE")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "TB_HEIGHT_RELIABLE")]
        public Double? TBHeightReliable
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_TB_HEIGHT_RELIABLE];
                if (a.IsDBNull) return null;
                return a.ValueDouble;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_TB_HEIGHT_RELIABLE];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>TB_POINTNUMBER</b>
        /// </summary>
        [FeatureAttribute("TB_POINTNUMBER")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "TB_POINTNUMBER")]
        public String TBPointnumber
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_TB_POINTNUMBER];
                if (a.IsDBNull) return null;
                return a.ValueString;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_TB_POINTNUMBER];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>TB_POSITION_RELIABLE</b>
        /// </summary>
        [FeatureAttribute("TB_POSITION_RELIABLE")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "TB_POSITION_RELIABLE")]
        public Double? TBPositionReliable
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_TB_POSITION_RELIABLE];
                if (a.IsDBNull) return null;
                return a.ValueDouble;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_TB_POSITION_RELIABLE];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>TB_RELIABILITY_HEIGHT</b>
        /// </summary>
        [FeatureAttribute("TB_RELIABILITY_HEIGHT")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "TB_RELIABILITY_HEIGHT")]
        public Double? TBReliabilityHeight
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_HEIGHT];
                if (a.IsDBNull) return null;
                return a.ValueDouble;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_HEIGHT];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>TB_RELIABILITY_POSITION</b>
        /// </summary>
        [FeatureAttribute("TB_RELIABILITY_POSITION")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "TB_RELIABILITY_POSITION")]
        public Double? TBReliabilityPosition
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_POSITION];
                if (a.IsDBNull) return null;
                return a.ValueDouble;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_TB_RELIABILITY_POSITION];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>UFID</b>
        /// </summary>
        [FeatureAttribute("UFID")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "UFID")]
        public Int64? UFID
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_UFID];
                if (a.IsDBNull) return null;
                // UFID is read like the other keys; a NULL value returns null rather than zero.
                return a.ValueLong;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_UFID];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>VALUE</b>
        /// </summary>
        [FeatureAttribute("VALUE")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "VALUE")]
        public String Value
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_VALUE];
                if (a.IsDBNull) return null;
                // This property named Value holds the VALUE column as text; it is separate from
                // the attribute's own Value that the setter assigns.
                return a.ValueString;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_VALUE];
                a.Value = value;
            }
        }

        /// <summary>
        /// Property <b>VALUE_2</b>
        /// </summary>
        [FeatureAttribute("VALUE_2")]
        [AttributeValidationRuleAttribute("LM_OW_BOUNDARYPOINT", "VALUE_2")]
        public Double? Value2
        {
            get
            {
                var a = Feature.Attributes[ATTRIBUTE_VALUE_2];
                if (a.IsDBNull) return null;
                // VALUE_2 is numeric while VALUE is text, so the two are not interchangeable.
                return a.ValueDouble;
            }
            set
            {
                var a = Feature.Attributes[ATTRIBUTE_VALUE_2];
                a.Value = value;
            }
        }

        /// <summary>
        /// Gets the <see cref="AdMutperimeter"/> referenced by <see cref="AdMutperimeterFID"/>.
        /// </summary>
        [ParentRelation("LM_AD_MUTPERIMETER", "FID", "FID_AD_MUTPERIMETER")]
        public AdMutperimeter GetAdMutperimeter()
        {
            // With no stored key there is no parent to load, so null is returned without a query;
            // a key that matches no perimeter is left to FeatureItem.Get.
            if (!AdMutperimeterFID.HasValue) return null;
            // The FID is read through the property, so the value used is whatever is in the
            // attribute at call time, including unsaved edits.
            return FeatureItem.Get<AdMutperimeter>(Connection, "LM_AD_MUTPERIMETER", AdMutperimeterFID.Value);
        }

        /// <summary>
        /// Gets the <see cref="NdNumberDomain"/> referenced by <see cref="IdentndFID"/>.
        /// </summary>
        [ParentRelation("LM_ND_NUMBER_DOMAIN", "FID", "FID_IDENTND")]
        public NdNumberDomain GetNdNumberDomain()
        {
            // No FID_IDENTND value means no number domain is queried and null is returned.
            if (!IdentndFID.HasValue) return null;
            return FeatureItem.Get<NdNumberDomain>(Connection, "LM_ND_NUMBER_DOMAIN", IdentndFID.Value);
        }

        /// <summary>
        /// Gets the children <see cref="OwBoundarypointLabel"/> referencing this <see cref="OwBoundarypoint"/> by <see cref="FeatureItem.FID"/>.
        /// </summary>
        [ChildRelation("LM_OW_BOUNDARYPOINT_TBL", "FID_PARENT", "FID", RelationType.DependentOneToMany)]
        public FeatureItemCollection<OwBoundarypointLabel> GetOwBoundarypointLabels()
        {
            // Labels are found by matching their FID_PARENT to this point's FID, so a point not
            // yet persisted may have no labels to find.
            var list = FeatureItem.Get<OwBoundarypointLabel, FeatureItemCollection<OwBoundarypointLabel>>(Connection, "LM_OW_BOUNDARYPOINT_TBL", "FID_PARENT", FID);
            return list;
        }

        /// <summary>
        /// Checks whether a given <see cref="FeatureClass"/> is a valid Class for the wrapper <b>LM_OW_BOUNDARYPOINT</b>.
        /// </summary>
        /// <param name="featureClass">The <see cref="Feature"/> to check.</param>
        /// <returns><c>true</c> when the class of <paramref name="featureClass"/> has the class <b>LM_OW_BOUNDARYPOINT</b> or is a <i>subclass</i>, otherwise <c>false</c>.</returns>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // A null class is reported as invalid rather than thrown, so callers can use this as a
            // plain filter.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            // Guarding on IsDebugEnabled avoids building the format arguments when debug logging
            // is off; this method can run for every feature wrapped.
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }
            // Matching is by exact name, ignoring case, so a feature of a derived class with a
            // different name returns false here even though the summary mentions subclasses; widen
            // this test if subclass features must be accepted.
            return string.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Checks whether a given <see cref="Feature"/> has a valid Class for the wrapper <b>LM_OW_BOUNDARYPOINT</b>.
        /// </summary>
        /// <param name="feature">The <see cref="Feature"/> to check.</param>
        /// <returns><c>true</c> when the class of <paramref name="feature"/> has the class <b>LM_OW_BOUNDARYPOINT</b> or is a <i>subclass</i>, otherwise <c>false</c>.</returns>
        public static bool IsValidFeature(Feature feature)
        {
            // A null feature yields false instead of an exception; the null check must stay before
            // feature.FeatureClass is read.
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }
            // Guarded like the class check so the FID and class lookups for the message are
            // skipped unless debug logging is on.
            if (Log.IsDebugEnabled)
            {
                // Logs the FID and the feature class object itself, not its name, so the output
                // depends on that type's ToString.
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }
            // Same case-insensitive exact-name test as IsValidFeatureClass; keep the two in step
            // so the static check and the instance check agree on which features this wrapper
            // accepts.
            return string.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Create a new <see cref="OwBoundarypoint"/> in <paramref name="connection"/>-
        /// </summary>
        /// <remarks>
        ///  Feature is created but not yet inserted to Database. Use <see cref="FeatureItem.Update()"/> to persist the <see cref="OwBoundarypoint"/>.
        /// </remarks>
        /// <param name="connection">The <see cref="TBConnection"/> the new feature is prepared for.</param>
        /// <returns>The <see cref="OwBoundarypoint"/>.</returns>
        public static OwBoundarypoint CreateNew(TBConnection connection)
        {
            // Checked first so a null connection gives a named ArgumentNullException instead of
            // failing inside the class lookup.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }
            // The class is looked up by name on every call; a connection whose schema lacks it
            // gets FeatureClassNotFoundException instead of a null feature.
            FeatureClass fclass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fclass == null)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            // The feature exists only in memory after this call; nothing is written until Update
            // is called on the returned wrapper.
            Feature feature = fclass.CreateFeature();
            return new OwBoundarypoint(feature);
        }

        /// <summary>
        /// Queries the <paramref name="connection"/> for an <see cref="OwBoundarypoint"/> by the identifier <paramref name="fid"/>.
        /// </summary>
        /// <param name="connection">The <see cref="TBConnection"/> to operate in.</param>
        /// <param name="fid">The FeatureId (FID)</param>
        /// <returns>The <see cref="OwBoundarypoint"/> or <c>null</c>.</returns>
        public static OwBoundarypoint Get(TBConnection connection, long fid)
        {
            // The connection is not checked for null here, unlike CreateNew, so a null connection
            // or an unknown class name fails with a NullReferenceException rather than a clear
            // argument or class-not-found error.
            FeatureClass fclass = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature feat = fclass.GetFeature(fid);
            // A missing FID is reported as null, not as an exception; callers must test the result
            // before use.
            if (feat == null)
            {
                return null;
            }
            return new OwBoundarypoint(feat);
        }

        /// <summary>
        /// Queries the <paramref name="connection"/> for <see cref="OwBoundarypoint"/>s by their identifiers <paramref name="fids"/>.
        /// </summary>
        /// <param name="connection">The <see cref="TBConnection"/> to operate in.</param>
        /// <param name="fids">The FeatureIds</param>
        /// <returns>The <see cref="FeatureItemCollection{T}"/> or <c>null</c></returns>
        public static FeatureItemCollection<OwBoundarypoint> Get(TBConnection connection, long[] fids)
        {
            // The array is passed on as an IEnumerable of FIDs; what happens for a null or empty
            // array, or for duplicate FIDs, is left to FeatureItem.Get.
            var list = FeatureItem.Get<OwBoundarypoint, FeatureItemCollection<OwBoundarypoint>>(connection, FEATURE_CLASS_NAME, (IEnumerable<long>)fids);
            return list;
        }
        #endregion
    }
}
