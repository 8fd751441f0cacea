// Stand-in for the Industry Model's Autodesk.Map.IM.Modules.Common.API.ChildRelationAttribute: marks
// a FeatureItem method that returns the children of a relation.
using System;

namespace Autodesk.Map.IM.Modules.Common.API
{
    [AttributeUsage(AttributeTargets.Method)]
    public class ChildRelationAttribute : Attribute
    {
        public ChildRelationAttribute(string childFeatureClassName, string childAttributeName, string parentAttributeName)
            : this(childFeatureClassName, childAttributeName, parentAttributeName, RelationType.OneToMany)
        {
        }

        public ChildRelationAttribute(string childFeatureClassName, string childAttributeName, string parentAttributeName, RelationType relationType)
        {
            ChildFeatureClassName = childFeatureClassName;
            ChildAttributeName = childAttributeName;
            ParentAttributeName = parentAttributeName;
            RelationType = relationType;
        }

        public string ChildFeatureClassName { get; }

        public string ChildAttributeName { get; }

        public string ParentAttributeName { get; }

        public RelationType RelationType { get; }
    }
}
