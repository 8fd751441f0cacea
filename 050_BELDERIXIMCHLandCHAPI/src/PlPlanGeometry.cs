/*
 * Wraps one feature of the LM_PL_PLAN_GEOMETRY class. It derives from plain FeatureItem, not from
 * LineStringFeatureItem as the line classes here do. Its two nullable long columns are read and
 * written straight through Feature.Attributes. Static CreateNew and Get find the class on a
 * TBConnection by the name constant and wrap the Feature they get, and IsValidFeatureClass and
 * IsValidFeature accept only that same name, ignoring case.
 */
using System;


using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

using log4net;

namespace BELDERIX.IM.CH.LandCH.API
{
    [FeatureItem( FEATURE_CLASS_NAME )]
    public class PlPlanGeometry : FeatureItem
    {
        private static readonly ILog Log = LogManager.GetLogger( typeof( PlPlanGeometry ) );

        /// <summary>
        /// The tags, the lookups and both name comparisons use this name. PlPlanGeometryLine uses
        /// the distinct name LM_PL_PLAN_GEOMETRY_L, so each class's validators reject the other's
        /// features.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_PL_PLAN_GEOMETRY";

        public const string ATTRIBUTE_FID_PL_PLAN = "FID_PL_PLAN";
        public const string ATTRIBUTE_UFID = "UFID";


        public PlPlanGeometry( Feature feature )
            : base( feature )
        {  }

        [FeatureAttribute( ATTRIBUTE_FID_PL_PLAN )]
        [AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_FID_PL_PLAN)]
        public long? PlPlanFID
        {
            get
            {
                var attribute = Feature.Attributes[ATTRIBUTE_FID_PL_PLAN];

                // A database null maps to null; otherwise ValueLong is returned, for example 42
                // for a stored 42.
                if( attribute.IsDBNull ) return null;

                return attribute.ValueLong;
            }
            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_FID_PL_PLAN];
                // The value is stored as given, null included; nothing here checks that the number
                // refers to any row.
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

            if( Log.IsDebugEnabled ) Log.DebugFormat( "Validate FeatureClass {0}", featureClass.Name );

            // The comparison ignores case, so lm_pl_plan_geometry passes. LM_PL_PLAN_GEOMETRY_L
            // does not pass, because the whole name must match.
            return string.Equals( FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase );
        }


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


        public static PlPlanGeometry CreateNew( TBConnection connection )
        {
            // A null connection or a class the connection lacks throws, so a returned item always
            // holds a feature from CreateFeature.
            if( connection == null ) throw new ArgumentNullException( "connection" );

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if( fc == null ) throw new FeatureClassNotFoundException( FEATURE_CLASS_NAME );

            Feature feature = fc.CreateFeature();

            return new PlPlanGeometry( feature );
        }


        public static PlPlanGeometry Get( TBConnection connection, long fid )
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];

            Feature feature = fc.GetFeature( fid );

            // A null from GetFeature is passed on as null rather than wrapped.
            if( feature == null ) return null;

            return new PlPlanGeometry( feature );
        }

        public static FeatureItemCollection<PlPlanGeometry> Get( TBConnection connection, long[] fids )
        {
            return FeatureItem.Get<PlPlanGeometry, FeatureItemCollection<PlPlanGeometry>>( connection, FEATURE_CLASS_NAME, fids );
        }
    }
}
