// Stand-in for the Industry Model's FieldAttribute: an additional attribute of the jobs (a column of TB_JOB).
using System;

namespace Autodesk.Map.IM.Data.Jobs3
{

    public class FieldAttribute
    {
        public FieldAttribute(string name, Type type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; }

        public Type Type { get; }

        public bool IsExtendedAttribute { get; set; }
    }
}
