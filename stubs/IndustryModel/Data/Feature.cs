// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Feature: one row of a feature class table,
// held in memory with its attribute values until the class inserts or updates it.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data
{
    public class Feature : Row
    {
        internal const string FidColumn = "FID";

        public Feature(FeatureClass featureClass, IDictionary<string, object> values) : base(values)
        {
            FeatureClass = featureClass;
        }

        public FeatureClass FeatureClass { get; }

        /// <summary>The feature id: the value of the FID column.</summary>
        public long FID => Attributes[FidColumn].ValueLong;

        /// <summary>
        /// The compound feature that this part belongs to: the feature of the compound class that
        /// FID_PARENT references; null when there is none.
        /// </summary>
        public Feature CompoundParentFeature
        {
            get
            {
                var parentClass = FeatureClass.ReferencedClass("FID_PARENT");
                if (parentClass == null || (parentClass.Type != FeatureClassType.CompoundAreaFeature && parentClass.Type != FeatureClassType.CompoundLineFeature) || Attributes["FID_PARENT"].IsDBNull)
                {
                    return null;
                }
                return parentClass.GetFeature(Attributes["FID_PARENT"].ValueLong);
            }
        }
    }
}
