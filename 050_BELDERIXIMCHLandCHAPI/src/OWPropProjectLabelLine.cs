using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.DataValidation;
using Autodesk.Map.IM.Modules.Common.API;
using log4net;
using Attribute = Autodesk.Map.IM.Data.Attribute;
namespace BELDERIX.IM.CH.LandCH.API
{
    /// <summary>
    ///  A OW_PROP_PROJ_TBL_L feature.
    /// </summary>
    [FeatureItem(FEATURE_CLASS_NAME)]
    public class OwPropProjectLabelLine : LineStringFeatureItem
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(OwPropProjectLabelLine));

		/// <summary>
		///  Name of the FeatureClass for item type OwPropProjectLabelLine.
		/// </summary>
        public new const string FEATURE_CLASS_NAME = "LM_OW_PROP_PROJ_TBL_L";
        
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
        public OwPropProjectLabelLine(Feature feature) : base(feature) { }
		
		/// <summary>
		///  parent technical UID
		/// </summary>
        [FeatureAttribute(ATTRIBUTE_FID_PARENT)]
        [AttributeValidationRule("LM_OW_PROP_PROJ_TBL_L", "FID_PARENT")]
		public long ParentFID {
			// Reads the attribute as a long without a DBNull check, so unlike Ufid this getter
			// never yields null; the parent link is treated as always set.
			get
			{
			  Attribute attr = Feature.Attributes[ATTRIBUTE_FID_PARENT];	
			  return attr.ValueLong;
			}
			set
			{
			  // Writing a new value here re-points the line to another project label;
			  // GetOwPropProjectLabel follows whatever is stored at call time.
			  Attribute attr = Feature.Attributes[ATTRIBUTE_FID_PARENT];			  
			  attr.Value = value;
			}
		}        
        
		/// <summary>
		///  unique feature id
		/// </summary>
        [FeatureAttribute(ATTRIBUTE_UFID)]
        [AttributeValidationRule("LM_OW_PROP_PROJ_TBL_L", "UFID")]
		public long? Ufid {
			get
			{
			  Attribute attr = Feature.Attributes[ATTRIBUTE_UFID];	
			  // A DBNull in the store is mapped to null, so callers must test HasValue before
			  // using the id.
			  if (attr.IsDBNull) return null;			  
			  return attr.ValueLong;
			}
			set
			{
			  // Assigning null stores a null value in the attribute rather than leaving the old
			  // one in place.
			  Attribute attr = Feature.Attributes[ATTRIBUTE_UFID];			  
			  attr.Value = value;
			}
		}        
        
        /// <summary>
        /// Returns the associated object from relation "LM_OW_PROP_PROJ_TBL_L_TO_LM_OW_PROP_PROJ_TBL_TO_PARENT".
        /// </summary>
        [ParentRelation("LM_OW_PROP_PROJ_TBL", "FID", "FID_PARENT")]
        public OwPropProjectLabel GetOwPropProjectLabel()
        {
            // Looks up the parent in LM_OW_PROP_PROJ_TBL by its FID, using FID_PARENT from this
            // line as the key.
            return FeatureItem.Get<OwPropProjectLabel>(Connection, "LM_OW_PROP_PROJ_TBL", ParentFID);
        }
        /// <summary>
        /// Checks if the given FeatureClass is a valid FeatureClass for item type OwPropProjectLabelLine
        /// </summary>
        protected override bool IsValidFeatureClass(FeatureClass featureClass)
        {
            // Returns false instead of throwing, so a null class simply fails validation.
            if (featureClass == null)
            {
                Log.Debug("argument is null");
                return false;
            }

            // The guard avoids building the format arguments when debug logging is off.
            if (Log.IsDebugEnabled)
                Log.DebugFormat("Validate FeatureClass {0}", featureClass.Name);

            // The name match ignores case, so "lm_ow_prop_proj_tbl_l" is accepted as well.
            return String.Equals(FEATURE_CLASS_NAME, featureClass.Name, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Checks if the given feature is a valid feature for item type OwPropProjectLabelLine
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

            // Only the feature class name is compared; attributes and geometry are not checked.
            return String.Equals(FEATURE_CLASS_NAME, feature.FeatureClass.Name,
                                 StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Creates a new OwPropProjectLabelLine
        /// </summary>
        public static OwPropProjectLabelLine CreateNew(TBConnection connection)
        {
            if (connection == null)
                throw new ArgumentNullException("connection");

            // The class is looked up by name on the given connection, and a missing class is
            // reported with its name.
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            if (fc == null)
                throw new FeatureClassNotFoundException(FEATURE_CLASS_NAME);

            // The new feature is only created through the feature class here; nothing in this
            // method writes it to the store.
            Feature feature = fc.CreateFeature();
            return new OwPropProjectLabelLine(feature);
        }

        /// <summary>
        /// Gets a OwPropProjectLabelLine with the given FID.
        /// </summary>
        public static OwPropProjectLabelLine Get(TBConnection connection, long fid)
        {
            // Unlike CreateNew, there is no null check on the connection or the feature class, so
            // a missing one fails on dereference.
            var fc = connection.FeatureClasses[FEATURE_CLASS_NAME];
            Feature f = fc.GetFeature(fid);
            // An FID with no matching record gives null, not an exception.
            if (f == null) return null;

            return new OwPropProjectLabelLine(f);
        }


        /// <summary>
        /// Gets multiple OwPropProjectLabelLine Features for the given FIDs.
        /// </summary>
        public static FeatureItemCollection<OwPropProjectLabelLine> Get(TBConnection connection, long[] fids)
        {
            // Loads all given FIDs from LM_OW_PROP_PROJ_TBL_L in one call through the shared
            // FeatureItem helper.
            return FeatureItem.Get<OwPropProjectLabelLine, FeatureItemCollection<OwPropProjectLabelLine>>(connection, FEATURE_CLASS_NAME, fids);
        }

    }
}
