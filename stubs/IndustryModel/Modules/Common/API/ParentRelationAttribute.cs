// Stand-in for the Industry Model's Autodesk.Map.IM.Modules.Common.API.ParentRelationAttribute: marks
// a FeatureItem method that returns the parent of a relation.
using System;

namespace Autodesk.Map.IM.Modules.Common.API
{
    [AttributeUsage(AttributeTargets.Method)]
    public class ParentRelationAttribute : Attribute
    {
        public ParentRelationAttribute(string parentFeatureClassName, string parentAttributeName, string childAttributeName)
        {
            ParentFeatureClassName = parentFeatureClassName;
            ParentAttributeName = parentAttributeName;
            ChildAttributeName = childAttributeName;
        }

        public string ParentFeatureClassName { get; }

        public string ParentAttributeName { get; }

        public string ChildAttributeName { get; }
    }
}
