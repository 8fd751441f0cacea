// Stand-in for the Industry Model's PointNumberGroupList: the point groups of the point numbering.
using System.Collections.Generic;

namespace Autodesk.Map.IM.BaseFeatureRules.PointNumbering.Layer
{

    public class PointNumberGroupList : List<PointNumberGroup>
    {
        /// <summary>The feature classes each group numbers.</summary>
        public PointNumberGroupToFeatureClassList PointNumberGroupToFeatureClassList { get; } = new PointNumberGroupToFeatureClassList();
    }
}
