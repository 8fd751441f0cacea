/*
 * Wraps one feature of the LM_PL_PLAN class and exposes ten columns as nullable dates, longs and
 * strings whose getters and setters go straight through Feature.Attributes. GetPlPlanLabels
 * follows a one-to-many link to PlPlanLabel rows in a separate table, keyed by this plan's FID.
 * Static CreateNew and Get find the class on a TBConnection by the name constant and wrap the
 * Feature they get. IsValidFeatureClass and IsValidFeature accept only that same name, compared
 * ignoring case. Apart from constants, the type declares only a static logger.
 */
using System;


using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

using log4net;

namespace BELDERIX.IM.CH.LandCH.API
{
    [FeatureItem( FEATURE_CLASS_NAME )]
    public class PlPlan : FeatureItem
    {
        /// <summary>
        /// One logger for the type, shared by the instance override and the static validator.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger( typeof( PlPlan ) );

        /// <summary>
        /// The class tag, every validation rule tag, the lookups in CreateNew and Get, and both
        /// name comparisons use this name; GetPlPlanLabels uses a different table name.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_PL_PLAN";

        /// <summary>
        /// There are ten column names here. Each one is used in its property's two tags and as the
        /// key into Feature.Attributes, so a renamed column needs only one edit here.
        /// </summary>
        public const string ATTRIBUTE_ACCEPTANCE = "ACCEPTANCE";
        public const string ATTRIBUTE_DATE_LEGALIZED = "DATE_LEGALIZED";
        public const string ATTRIBUTE_FID_AD_MUNICIPALITY = "FID_AD_MUNICIPALITY";
        public const string ATTRIBUTE_FID_AD_MUTPERIMETER = "FID_AD_MUTPERIMETER";
        public const string ATTRIBUTE_FID_IDENTND = "FID_IDENTND";
        public const string ATTRIBUTE_PLAN_CODE = "PLAN_CODE";
        public const string ATTRIBUTE_PLAN_NUMBER = "PLAN_NUMBER";
        public const string ATTRIBUTE_SCALE_NUMBER = "SCALE_NUMBER";
        public const string ATTRIBUTE_TECHDOSSIER = "TECHDOSSIER";
        public const string ATTRIBUTE_UFID = "UFID";


        public PlPlan( Feature feature )
            : base( feature )
        {  }

        [FeatureAttribute( ATTRIBUTE_ACCEPTANCE )]
        [AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_ACCEPTANCE)]
        public DateTime? Acceptance
        {
            get
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ACCEPTANCE];

                // A database null maps to null before ValueDateTime is read, so callers see null
                // for an unset date.
                if( attribute.IsDBNull ) return null;

                return attribute.ValueDateTime;
            }
            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ACCEPTANCE];
                // The nullable DateTime is stored as given, null included; no date range is
                // checked here.
                attribute.Value = value;
            }
        }

        [FeatureAttribute( ATTRIBUTE_DATE_LEGALIZED )]
        [AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_DATE_LEGALIZED)]
        public DateTime? DateLegalized
        {
            get
            {
                var attribute = Feature.Attributes[ATTRIBUTE_DATE_LEGALIZED];

                if( attribute.IsDBNull ) return null;

                return attribute.ValueDateTime;
            }
            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_DATE_LEGALIZED];
                attribute.Value = value;
            }
        }

        [FeatureAttribute( ATTRIBUTE_FID_AD_MUNICIPALITY )]
        [AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_FID_AD_MUNICIPALITY)]
        public long? AdMunicipalityFID
        {
            get
            {
                var attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUNICIPALITY];

                // This column and the next two id columns share one pattern: a database null gives
                // null, otherwise ValueLong is returned, so a stored 1204 reads as 1204.
                if( attribute.IsDBNull ) return null;

                return attribute.ValueLong;
            }
            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUNICIPALITY];
                // Any long is accepted; the setter does not look the number up.
                attribute.Value = value;
            }
        }

        [FeatureAttribute( ATTRIBUTE_FID_AD_MUTPERIMETER )]
        [AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_FID_AD_MUTPERIMETER)]
        public long? AdMutperimeterFID
        {
            get
            {
                var attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];

                if( attribute.IsDBNull ) return null;

                return attribute.ValueLong;
            }
            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_FID_AD_MUTPERIMETER];
                attribute.Value = value;
            }
        }

        [FeatureAttribute( ATTRIBUTE_FID_IDENTND )]
        [AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_FID_IDENTND)]
        public long? IdentndFID
        {
            get
            {
                var attribute = Feature.Attributes[ATTRIBUTE_FID_IDENTND];

                if( attribute.IsDBNull ) return null;

                return attribute.ValueLong;
            }
            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_FID_IDENTND];
                attribute.Value = value;
            }
        }

        [FeatureAttribute( ATTRIBUTE_PLAN_CODE )]
        [AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_PLAN_CODE)]
        public string PlanCode
        {
            get
            {
                var attribute = Feature.Attributes[ATTRIBUTE_PLAN_CODE];

                // For text columns, a database null likewise becomes null before ValueString is
                // read.
                if( attribute.IsDBNull ) return null;

                return attribute.ValueString;
            }
            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_PLAN_CODE];
                attribute.Value = value;
            }
        }


        [FeatureAttribute( ATTRIBUTE_PLAN_NUMBER )]
        [AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_PLAN_NUMBER )]
        public string PlanNumber
        {
            get
            {
                var attribute = Feature.Attributes[ATTRIBUTE_PLAN_NUMBER];

                if( attribute.IsDBNull ) return null;

                // Despite its name, this value is held as text and read through ValueString, so it
                // comes back as stored with no parsing.
                return attribute.ValueString;
            }
            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_PLAN_NUMBER];
                attribute.Value = value;
            }
        }

        [FeatureAttribute( ATTRIBUTE_SCALE_NUMBER )]
        [AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_SCALE_NUMBER )]
        public long? ScaleNumber
        {
            get
            {
                var attribute = Feature.Attributes[ATTRIBUTE_SCALE_NUMBER];

                if( attribute.IsDBNull ) return null;

                // Read as a long: a stored 500 returns 500, and a database null returns null.
                return attribute.ValueLong;
            }
            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_SCALE_NUMBER];
                attribute.Value = value;
            }
        }

        [FeatureAttribute( ATTRIBUTE_TECHDOSSIER )]
        [AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_TECHDOSSIER )]
        public string Techdossier
        {
            get
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TECHDOSSIER];

                if( attribute.IsDBNull ) return null;

                return attribute.ValueString;
            }
            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_TECHDOSSIER];
                attribute.Value = value;
            }
        }


        [FeatureAttribute( ATTRIBUTE_UFID )]
        [AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_UFID )]
        public long? UFID
        {
            get
            {
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];

                if( attribute.IsDBNull ) return null;

                return attribute.ValueLong;
            }
            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_UFID];
                attribute.Value = value;
            }
        }


        /// <summary>
        /// Returns the PlPlanLabel child features.
        /// </summary>
        [ChildRelation( "LM_PL_PLAN_TBL", "FID_PARENT", "FID", RelationType.OneToMany )]
        public FeatureItemCollection<PlPlanLabel> GetPlPlanLabels()
        {
            // Reads the rows of LM_PL_PLAN_TBL whose FID_PARENT equals this plan's FID. The table
            // and column names repeat those in the ChildRelation tag above, so the two must change
            // together.
            return Get<PlPlanLabel, FeatureItemCollection<PlPlanLabel>>( Connection, "LM_PL_PLAN_TBL", "FID_PARENT", FID );
        }


        protected override bool IsValidFeatureClass( FeatureClass featureClass )
        {
            if( featureClass == null )
            {
            	Log.Debug( "argument is null" );
            	// A null class yields false with a debug entry instead of throwing.
            	return false;
            }

            // The IsDebugEnabled guard skips the formatting call when debug output is off.
            if( Log.IsDebugEnabled ) Log.DebugFormat( "Validate FeatureClass {0}", featureClass.Name );

            // The match ignores case, so lm_pl_plan passes too; any other name gives false.
            return string.Equals( FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase );
        }


        /// <summary>
        /// Static check for an already loaded Feature, using the name of its FeatureClass with the
        /// same null and case rules.
        /// </summary>
        public static bool IsValidFeature( Feature feature )
        {
            if( feature == null )
            {
            	Log.Debug( "argument is null" );
            	return false;
            }

            if( Log.IsDebugEnabled ) Log.DebugFormat( "Validate feature {0} fc: {1}",
            	feature.FID, feature.FeatureClass );

            return string.Equals( FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase );
        }


        public static PlPlan CreateNew( TBConnection connection )
        {
            // A null connection throws ArgumentNullException, and a class missing from the
            // connection throws FeatureClassNotFoundException, so a returned item always wraps a
            // Feature from CreateFeature.
            if( connection == null ) throw new ArgumentNullException( "connection" );

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if( fc == null ) throw new FeatureClassNotFoundException( FEATURE_CLASS_NAME );

            Feature feature = fc.CreateFeature();

            return new PlPlan( feature );
        }


        public static PlPlan Get( TBConnection connection, long fid )
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];

            Feature feature = fc.GetFeature( fid );

            // When GetFeature yields null for the id, the method returns null rather than a
            // wrapper.
            if( feature == null ) return null;

            return new PlPlan( feature );
        }

        public static FeatureItemCollection<PlPlan> Get( TBConnection connection, long[] fids )
        {
            // Bulk form: it passes the id array and class name to the generic FeatureItem.Get and
            // returns its typed collection.
            return FeatureItem.Get<PlPlan, FeatureItemCollection<PlPlan>>( connection, FEATURE_CLASS_NAME, fids );
        }
    }
}
