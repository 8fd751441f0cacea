// Stand-in for the Industry Model's PointNumberGroupToFeatureClassList: the feature classes of the point groups.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.BaseFeatureRules.PointNumbering.Layer
{
    public class PointNumberGroupToFeatureClassList : List<PointNumberGroupToFeatureClass>
    {
        /// <summary>The feature classes of the group.</summary>
        public List<PointNumberGroupToFeatureClass> GetPointNumberGroupRelatedItem(PointNumberGroup group) =>
            this.Where(item => item.GroupID == group.ID).ToList();
    }
}
