/*
 * Gives typed access to features of the LM_PI_SIGNAL_POINT_TBL label class by wrapping a generic
 * Feature, with the same attribute mapping, validation and factory pattern as PiSignalPoint. These
 * labels are the rows that PiSignalPoint.GetPiSignalPointLabels finds through their FID_PARENT
 * column. This class itself exposes no relation back to the signal point.
 */
namespace BELDERIX.IM.CH.LandCH.API
{
	using Autodesk.Map.IM.Data;
	using Autodesk.Map.IM.Modules.Common.API;
	using MapIMDV = Autodesk.Map.IM.Data.DataValidation;
	using Attribute = Autodesk.Map.IM.Data.Attribute;
    
	using log4net;

	using System;

	/// <summary>
	/// The class name here must stay equal to FEATURE_CLASS_NAME, which PiSignalPoint also uses to
	/// query labels.
	/// </summary>
	[FeatureItem("LM_PI_SIGNAL_POINT_TBL")]
	public class PiSignalPointLabel : LabelFeatureItem
	{
		public const string FEATURE_CLASS_NAME = "LM_PI_SIGNAL_POINT_TBL";

		/// <summary>
		/// Column-name constants; the properties read and write Feature.Attributes only through
		/// these.
		/// </summary>
		public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
		public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
		public const string ATTRIBUTE_UFID = "UFID";
		

		public PiSignalPointLabel(Feature feature) : base(feature)
		{}

		[FeatureAttribute("ID_FONTSIZE")]
		[MapIMDV.AttributeValidationRule("LM_PI_SIGNAL_POINT_TBL", "ID_FONTSIZE")]
		public long? FontsizeID
		{
			get
			{
				// A database null comes back as null; ValueLong is read only when the column holds
				// a value.
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
				if (a.IsDBNull)
				{
					return null;
				}
				return a.ValueLong;
			}
			// Stores the value unchanged, null included, with no check of its own.
			set
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_FONTSIZE];
				a.Value = value;
			}
		}
		[FeatureAttribute("ID_TEXTSTYLE")]
		[MapIMDV.AttributeValidationRule("LM_PI_SIGNAL_POINT_TBL", "ID_TEXTSTYLE")]
		public long? TextstyleID
		{
			get
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
				if (a.IsDBNull)
				{
					return null;
				}
				return a.ValueLong;
			}
			set
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_ID_TEXTSTYLE];
				a.Value = value;
			}
		}
		[FeatureAttribute("UFID")]
		[MapIMDV.AttributeValidationRule("LM_PI_SIGNAL_POINT_TBL", "UFID")]
		public long? Ufid
		{
			// Same null mapping as the other numeric properties.
			get
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
				if (a.IsDBNull)
				{
					return null;
				}
				return a.ValueLong;
			}
			set
			{
				Attribute a = Feature.Attributes[ATTRIBUTE_UFID];
				a.Value = value;
			}
		}
		

		/// <summary>
		/// A null class gives false with a debug message; otherwise the name is compared
		/// case-insensitively, so "lm_pi_signal_point_tbl" also matches.
		/// </summary>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
		{
			if (null == featureClass)
			{
				Log.Debug("argument is null");
				return false;
			}
			if (Log.IsDebugEnabled)
			{
				Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
			}
			return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
		}
		/// <summary>
        /// Validates if the given feature belongs to the LM_PI_SIGNAL_POINT_TBL feature class or not.
        /// This method is a tool to validate generic database features 
        /// which are retrieved from the DAM.
        /// </summary>
        public static bool IsValidFeature(Feature feature)
        {
            // A null feature counts as not belonging to the class rather than throwing.
            if (null == feature)
            {
                Log.Debug("argument is null");
                return false;
            }
            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }
            
			return String.Equals(FEATURE_CLASS_NAME, 
			                     feature.FeatureClass.Name,
			                     StringComparison.InvariantCultureIgnoreCase);
		}

        public static PiSignalPointLabel CreateNew(TBConnection connection)
        {
            // Throws on a null connection or a missing class, while Get returns null for an
            // unknown FID.
            if (null == connection)
            {
                throw new ArgumentNullException("connection");
            }
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (null == fc)
            {
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);
            }
            // Creates and wraps the feature only; font size, text style and UFID are not set here.
            Feature f = fc.CreateFeature();

            return new PiSignalPointLabel(f);
        }
        public static PiSignalPointLabel Get(TBConnection connection, long fid)
        {
            FeatureClass fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            // Null means the label class holds no feature with this FID.
            Feature f = fc.GetFeature(fid);
            if (null == f)
            {
                return null;
            }

            return new PiSignalPointLabel(f);
        }
        /// <summary>
        /// Returns a collection of PiSignalPointLabel items for a defined collection of fids.
        /// If the fid cannot be found within the connection an empty element will be inserted in the result's collection.
        /// </summary>
        /// <param name="connection"> the connection </param>
        /// <param name="fids"> the fids </param>
        /// <returns> a collection of PiSignalPointLabel </returns>
        public static FeatureItemCollection<PiSignalPointLabel> Get(TBConnection connection, long[] fids)
        {
            // Passes this label class name to the shared generic loader so the fids are looked up
            // in LM_PI_SIGNAL_POINT_TBL.
            return FeatureItem.Get<PiSignalPointLabel, FeatureItemCollection<PiSignalPointLabel>>(connection, FEATURE_CLASS_NAME, fids);
        }

        /// <summary>
        /// Logger shared by every instance and by the static methods.
        /// </summary>
        private static ILog Log = LogManager.GetLogger(typeof(PiSignalPointLabel));
	}
}
