using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;
using Attribute = Autodesk.Map.IM.Data.Attribute;
namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    ///  A OW_REAL_ESTATE_TBL_L feature.
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class OwRealEstateLabelLine : LineStringFeatureItem
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(OwRealEstateLabelLine));

		/// <summary>
		///  Name of the FeatureClass for item type OwRealEstateLabelLine.
		/// </summary>
        public new const string FEATURE_CLASS_NAME = "LM_OW_REAL_ESTATE_TBL_L";
        
		/// <summary>
		///  Name of the attribute FID_PARENT.
		/// </summary>
        public const string ATTRIBUTE_FID_PARENT = "FID_PARENT";

		/// <summary>
		///  Name of the attribute UFID.
		/// </summary>
        public const string ATTRIBUTE_UFID = "UFID";
        	
        /// <summary>
        ///  constructor
        /// </summary>
        public OwRealEstateLabelLine(Feature feature) : base(feature) { }
		
		/// <summary>
		///  parent technical UID
		/// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_PARENT)]
        [AttributeValidationRule("LM_OW_REAL_ESTATE_TBL_L", "FID_PARENT")]
		public long ParentFID {
			// No DBNull check here: the parent FID is read as a plain long, so the link is assumed
			// to be set.
			get
			{
			  Attribute attr = Feature.Attributes[ATTRIBUTE_FID_PARENT];	
			  return attr.ValueLong;
			}
			set
			{
			  // Changing this re-points the leader line to another label; the label's line count
			  // reflects it on its next query.
			  Attribute attr = Feature.Attributes[ATTRIBUTE_FID_PARENT];			  
			  attr.Value = value;
			}
		}        
        
		/// <summary>
		///  unique feature id
		/// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule("LM_OW_REAL_ESTATE_TBL_L", "UFID")]
		public long? Ufid {
			get
			{
			  Attribute attr = Feature.Attributes[ATTRIBUTE_UFID];	
			  // DBNull is mapped to null.
			  if (attr.IsDBNull) return null;			  
			  return attr.ValueLong;
			}
			set
			{
			  Attribute attr = Feature.Attributes[ATTRIBUTE_UFID];			  
			  attr.Value = value;
			}
		}        
        
        /// <summary>
        /// Returns the associated object from relation "LM_OW_REAL_ESTATE_TBL_L_TO_LM_OW_REAL_ESTATE_TBL_TO_PARENT".
        /// </summary>
        [ParentRelation("LM_OW_REAL_ESTATE_TBL", "FID", "FID_PARENT")]
        public OwRealEstateLabel GetOwRealEstateLabel()
        {
            // The parent label is looked up in LM_OW_REAL_ESTATE_TBL by this line's FID_PARENT.
            return FeatureItem.Get<OwRealEstateLabel>(Connection, "LM_OW_REAL_ESTATE_TBL", ParentFID);
        }
        /// <summary>
        /// Checks if the given FeatureClass is a valid FeatureClass for item type OwRealEstateLabelLine
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // Returns false for null rather than throwing.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // The debug guard avoids building format arguments needlessly.
            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            // Accepts only LM_OW_REAL_ESTATE_TBL_L, ignoring case.
            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Checks if the given feature is a valid feature for item type OwRealEstateLabelLine
        /// </summary>
        public static bool IsValidFeature(Feature feature)
        {
            if (feature == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate feature {0} fc: {1}", feature.FID, feature.FeatureClass);

            // Only the class name is compared.
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name,
                                 StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Creates a new OwRealEstateLabelLine
        /// </summary>
        public static OwRealEstateLabelLine CreateNew(TBConnection connection)
        {
            // Null connection is rejected; a missing feature class throws
            // FeatureClassNotFoundException with its name.
            if (connection == null)
                throw new ArgumentNullException("connection");

            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            // The new feature is created through its class; nothing in this method writes it to
            // the store.
            Feature feature = fc.CreateFeature();
            return new OwRealEstateLabelLine(feature);
        }

        /// <summary>
        /// Gets a OwRealEstateLabelLine with the given FID.
        /// </summary>
        public static OwRealEstateLabelLine Get(TBConnection connection, long fid)
        {
            // No null checks here, unlike CreateNew.
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature f = fc.GetFeature(fid);
            // Returns null when no line has this FID.
            if (f == null) return null;

            return new OwRealEstateLabelLine(f);
        }


        /// <summary>
        /// Gets multiple OwRealEstateLabelLine Features for the given FIDs.
        /// </summary>
        public static FeatureItemCollection<OwRealEstateLabelLine> Get(TBConnection connection, long[] fids)
        {
            // Fetches several leader lines by FID in one call.
            return FeatureItem.Get<OwRealEstateLabelLine, FeatureItemCollection<OwRealEstateLabelLine>>(connection, FEATURE_CLASS_NAME, fids);
        }

    }
}
