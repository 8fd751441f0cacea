/*
 * Wraps one feature of the LM_PL_PLAN_GEOMETRY_L class as a LineStringFeatureItem and exposes two
 * nullable long columns that read and write straight through Feature.Attributes. Static CreateNew
 * and Get find the class on a TBConnection by the name constant and wrap the Feature they get.
 * IsValidFeatureClass and IsValidFeature accept only that exact name, ignoring case.
 */
using System;


using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

using log4net;

namespace BELDERIX.IM.CH.LandCH.API
{
    [FeatureItem( FEATURE_CLASS_NAME )]
    public class PlPlanGeometryLine : LineStringFeatureItem
    {
        /// <summary>
        /// Per-type logger used by both the instance override and the static validator.
        /// </summary>
        private static readonly ILog Log = LogManager.GetLogger( typeof( PlPlanGeometryLine ) );

        public const string FEATURE_CLASS_NAME = "LM_PL_PLAN_GEOMETRY_L";

        /// <summary>
        /// Each name is both the tag argument and the key into Feature.Attributes.
        /// </summary>
        public const string ATTRIBUTE_ID_VALIDITY = "ID_VALIDITY";
        public const string ATTRIBUTE_UFID = "UFID";


        public PlPlanGeometryLine( Feature feature )
            : base( feature )
        {  }

        [FeatureAttribute( ATTRIBUTE_ID_VALIDITY )]
        [AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_ID_VALIDITY)]
        public long? ValidityID
        {
            get
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_VALIDITY];

                // A database null gives null before ValueLong is read; a stored 3 reads back as 3.
                if( attribute.IsDBNull ) return null;

                return attribute.ValueLong;
            }
            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_VALIDITY];
                // The value is stored as given, null included; no check against a list of allowed
                // ids happens here.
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


        protected override bool IsValidFeatureClass( FeatureClass featureClass )
        {
            if( featureClass == null )
            {
            	Log.Debug( "argument is null" );
            	return false;
            }

            // The guard skips the formatting call when debug logging is off.
            if( Log.IsDebugEnabled ) Log.DebugFormat( "Validate FeatureClass {0}", featureClass.Name );

            // This is a whole-name match that ignores case: LM_PL_PLAN_GEOMETRY fails, and
            // lm_pl_plan_geometry_l passes.
            return string.Equals( FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase );
        }


        /// <summary>
        /// Static check for a loaded Feature by its FeatureClass name, with the same null and case
        /// rules.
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


        public static PlPlanGeometryLine CreateNew( TBConnection connection )
        {
            // A null connection or a missing class throws, so a returned item always wraps a
            // feature from CreateFeature.
            if( connection == null ) throw new ArgumentNullException( "connection" );

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if( fc == null ) throw new FeatureClassNotFoundException( FEATURE_CLASS_NAME );

            Feature feature = fc.CreateFeature();

            return new PlPlanGeometryLine( feature );
        }


        public static PlPlanGeometryLine Get( TBConnection connection, long fid )
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];

            Feature feature = fc.GetFeature( fid );

            if( feature == null ) return null;

            return new PlPlanGeometryLine( feature );
        }

        /// <summary>
        /// Bulk form that defers to the generic FeatureItem.Get with this class name and the id
        /// array.
        /// </summary>
        public static FeatureItemCollection<PlPlanGeometryLine> Get( TBConnection connection, long[] fids )
        {
            return FeatureItem.Get<PlPlanGeometryLine, FeatureItemCollection<PlPlanGeometryLine>>( connection, FEATURE_CLASS_NAME, fids );
        }
    }
}
