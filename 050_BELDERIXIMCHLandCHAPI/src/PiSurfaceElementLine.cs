/*
 * Wraps one feature of the LM_PI_SURFACE_ELEMENT_L line class so that its two nullable long
 * columns can be read and written as properties that go straight through Feature.Attributes.
 * Static CreateNew and Get look the class up on a TBConnection by the name constant and wrap the
 * Feature they get. IsValidFeatureClass and IsValidFeature accept only that same name, compared
 * ignoring case. Besides constants, the type declares only a static logger and no instance fields.
 */
using System;


using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;

using log4net;

namespace BELDERIX.IM.CH.LandCH.API
{
    [FeatureItem( FEATURE_CLASS_NAME )]
    public class PiSurfaceElementLine : LineStringFeatureItem
    {
        private static readonly ILog Log = LogManager.GetLogger( typeof( PiSurfaceElementLine ) );

        /// <summary>
        /// This is the single source for the class name. The tags, the lookups in CreateNew and
        /// Get, and both name comparisons all use it, so renaming it here changes them all.
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_PI_SURFACE_ELEMENT_L";

        /// <summary>
        /// Each column name is both the tag argument and the key into Feature.Attributes, which
        /// keeps the two in step.
        /// </summary>
        public const string ATTRIBUTE_ID_LINETYPE = "ID_LINETYPE";
        public const string ATTRIBUTE_UFID = "UFID";


        public PiSurfaceElementLine( Feature feature )
            : base( feature )
        {  }

        [FeatureAttribute( ATTRIBUTE_ID_LINETYPE )]
        [AttributeValidationRule( FEATURE_CLASS_NAME, ATTRIBUTE_ID_LINETYPE )]
        public long? LinetypeID
        {
            get
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_LINETYPE];

                // A database null becomes null before ValueLong is read; a stored 7 comes back as
                // 7.
                if( attribute.IsDBNull ) return null;

                return attribute.ValueLong;
            }
            set
            {
                var attribute = Feature.Attributes[ATTRIBUTE_ID_LINETYPE];
                // The value is assigned as given, null included, with no range or lookup check
                // here.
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
            	// A null class yields false after a debug entry rather than an exception.
            	Log.Debug( "argument is null" );
            	return false;
            }

            if( Log.IsDebugEnabled ) Log.DebugFormat( "Validate FeatureClass {0}", featureClass.Name );

            // The comparison ignores case, so lm_pi_surface_element_l also matches; any other name
            // gives false.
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


        public static PiSurfaceElementLine CreateNew( TBConnection connection )
        {
            // A null connection or a missing class throws, so a returned item always wraps a
            // feature from CreateFeature.
            if( connection == null ) throw new ArgumentNullException( "connection" );

            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if( fc == null ) throw new FeatureClassNotFoundException( FEATURE_CLASS_NAME );

            Feature feature = fc.CreateFeature();

            return new PiSurfaceElementLine( feature );
        }


        public static PiSurfaceElementLine Get( TBConnection connection, long fid )
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];

            Feature feature = fc.GetFeature( fid );

            // If GetFeature finds no feature for the id, this returns null rather than throwing.
            if( feature == null ) return null;

            return new PiSurfaceElementLine( feature );
        }

        public static FeatureItemCollection<PiSurfaceElementLine> Get( TBConnection connection, long[] fids )
        {
            return FeatureItem.Get<PiSurfaceElementLine, FeatureItemCollection<PiSurfaceElementLine>>( connection, FEATURE_CLASS_NAME, fids );
        }
    }
}
