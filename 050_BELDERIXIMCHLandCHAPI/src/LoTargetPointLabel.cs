using System;
using Autodesk.Map.IM.Modules.Common.API;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using log4net;
using Attribute = Autodesk.Map.IM.Data.Attribute;

namespace BELDERIX.IM.CH.LandCH.API
{
	/// <summary>
	/// Wraps one label row of LM_LO_TARGET_POINT_TBL, the table LoTargetPoint reads its labels from
	/// through FID_PARENT.
	/// </summary>
	[FeatureItemAttribute("LM_LO_TARGET_POINT_TBL")]
    public class LoTargetPointLabel : LabelFeatureItem
    {
        #region FeatureClass and Attributes

        /// <summary>
        /// Feature Class name of LM_LO_TARGET_POINT_TBL
        /// </summary>
        public const string FEATURE_CLASS_NAME = "LM_LO_TARGET_POINT_TBL";

        /// <summary>
        /// FontsizeID and TextstyleID hold only numeric ids; the font size and text style
        /// themselves live elsewhere.
        /// </summary>
        public const string ATTRIBUTE_ID_FONTSIZE = "ID_FONTSIZE";
        public const string ATTRIBUTE_ID_TEXTSTYLE = "ID_TEXTSTYLE";
        public const string ATTRIBUTE_UFID = "UFID";

        /// <summary>
        /// logger for log4net
        /// </summary>
        private static ILog Log = LogManager.GetLogger(typeof(LoTargetPointLabel));

        #endregion

        /// <summary>
        /// The label is built from any feature; use IsValidFeature first when the source class is
        /// not known.
        /// </summary>
        public LoTargetPointLabel (Feature feature) : base(feature)
		{

		}

		#region Attribute Handling

			/// <summary>
		/// Gets or sets the 'ID_FONTSIZE' mapped attribute of feature LM_LO_TARGET_POINT_TBL
		/// </summary>
		[FeatureAttribute("ID_FONTSIZE")]
		[AttributeValidationRule(FEATURE_CLASS_NAME, "ID_FONTSIZE")]
		public long? FontsizeID 
		{
			get 
			{
				Attribute feature_id_fontsize = this.Feature.Attributes[LoTargetPointLabel.ATTRIBUTE_ID_FONTSIZE];
			       // A DB null becomes null, so an unset font size is never read as 0.
			       if (feature_id_fontsize.IsDBNull) 
			       {
			       		return (long?) null;
			       }
			       return feature_id_fontsize.ValueLong;
			}
			
			set 
			{ 
				Attribute feature_id_fontsize = this.Feature.Attributes[LoTargetPointLabel.ATTRIBUTE_ID_FONTSIZE];
		      	// Setting null clears the column in the database.
		      	feature_id_fontsize.Value = value;
			}
		}
		/// <summary>
		/// Gets or sets the 'ID_TEXTSTYLE' mapped attribute of feature LM_LO_TARGET_POINT_TBL
		/// </summary>
		[FeatureAttribute("ID_TEXTSTYLE")]
		[AttributeValidationRule(FEATURE_CLASS_NAME, "ID_TEXTSTYLE")]
		public long? TextstyleID 
		{
			get 
			{
				Attribute feature_id_textstyle = this.Feature.Attributes[LoTargetPointLabel.ATTRIBUTE_ID_TEXTSTYLE];
			       // As with the font size, an unset text style reads as null rather than 0.
			       if (feature_id_textstyle.IsDBNull) 
			       {
			       		return (long?) null;
			       }
			       return feature_id_textstyle.ValueLong;
			}
			
			set 
			{ 
				Attribute feature_id_textstyle = this.Feature.Attributes[LoTargetPointLabel.ATTRIBUTE_ID_TEXTSTYLE];
		      	feature_id_textstyle.Value = value;
			}
		}
		/// <summary>
		/// Gets or sets the 'UFID' mapped attribute of feature LM_LO_TARGET_POINT_TBL
		/// </summary>
		[FeatureAttribute("UFID")]
		[AttributeValidationRule(FEATURE_CLASS_NAME, "UFID")]
		public long? Ufid 
		{
			get 
			{
				Attribute feature_ufid = this.Feature.Attributes[LoTargetPointLabel.ATTRIBUTE_UFID];
			       if (feature_ufid.IsDBNull) 
			       {
			       		return (long?) null;
			       }
			       return feature_ufid.ValueLong;
			}
			
			set 
			{ 
				Attribute feature_ufid = this.Feature.Attributes[LoTargetPointLabel.ATTRIBUTE_UFID];
		      	feature_ufid.Value = value;
			}
		}
		#endregion

		/// <summary>
		/// Checks if a given feature class is a valid feature class for the object type LoTargetPointLabel.
		/// </summary>
		/// <param name="featureClass">a feature class object</param>
		/// <returns>true if the feature class is valid for the current type</returns>
		protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // Null returns false instead of throwing, matching the other feature types.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);
            }

            // Case is ignored, so the table name matches in any letter case.
            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Checks if a given feature is a valid feature for the object type LoTargetPointLabel.
        /// </summary>
        /// <param name="feature">a feature object</param>
        /// <returns>true if the feature is valid</returns>
        public static bool IsValidFeature(Feature feature)
        {
            // Guards only the feature itself; a feature without a FeatureClass would fail at the
            // name comparison.
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
            {
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);
            }

            // The check is by class name alone, so a label row of another table is rejected even
            // if it has the same columns.
            return String.Equals(LoTargetPointLabel.FEATURE_CLASS_NAME, feature.FeatureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        #region Static Methods

        /// <summary>
        /// Creates a new object of type LoTargetPointLabel
        /// </summary>
        /// <param name="connection">a connection handle</param>
        /// <returns>a new LoTargetPointLabel object</returns>
        /// <exception cref="FeatureClassNotFoundException">is thrown when the feature class LM_LO_TARGET_POINT_TBL is not present in the schema</exception>
        public static LoTargetPointLabel CreateNew(TBConnection connection)
        {

            // The connection is checked here, but not in the Get overloads below.
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            FeatureClass fc = connection.FeatureClasses[LoTargetPointLabel.FEATURE_CLASS_NAME];
            if (fc == null)
            {
                // Raised when the schema lacks LM_LO_TARGET_POINT_TBL, so a label cannot be
                // created without the table.
                throw new FeatureClassNotFoundException(LoTargetPointLabel.FEATURE_CLASS_NAME);
            }

            // The new label has no FID_PARENT value here, so it belongs to no target point until
            // linked.
            Feature f = fc.CreateFeature();
            return new LoTargetPointLabel(f);
        }


        /// <summary>
        /// Returns a LoTargetPointLabel object for a given database feature id
        /// </summary>
        /// <param name="connection">a connection handle</param>
        /// <param name="fid">the unique feature id in the database</param>
        /// <returns>a LoTargetPointLabel object if the feature exists in the database, null
        /// if no feautre with the given id is found</returns>
        public static LoTargetPointLabel Get(TBConnection connection, long fid)
        {
            // No null checks, so a missing connection or table surfaces as a
            // NullReferenceException.
            FeatureClass fc = connection.FeatureClasses[LoTargetPointLabel.FEATURE_CLASS_NAME];

            Feature feature = fc.GetFeature(fid);
            // An fid with no matching row returns null.
            if (feature == null)
            {
                return null;
            }
            return new LoTargetPointLabel(feature);
        }

        /// <summary>
        /// Gets a FeatureItemCollection of LoTargetPointLabel objects for a given array of feature ids
        /// </summary>
        /// <param name="connection">the database connection to use</param>
        /// <param name="fids">an array of database feature ids</param>
        /// <returns>a LoTargetPointLabelFeatureItemCollection with the result of the search</returns>
        public static FeatureItemCollection<LoTargetPointLabel> Get(TBConnection connection, long[] fids)
        {
            // The shared base helper performs the lookup for all ids.
            return Get<LoTargetPointLabel, FeatureItemCollection<LoTargetPointLabel>>(connection, LoTargetPointLabel.FEATURE_CLASS_NAME, fids);
        }

        #endregion
    }
}
