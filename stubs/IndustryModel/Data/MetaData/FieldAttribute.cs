// Stand-in for the Industry Model's Autodesk.Map.IM.Data.MetaData.FieldAttribute: names one column of
// the client table that a MetaDataEntry stands for.
using System;

namespace Autodesk.Map.IM.Data.MetaData
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class FieldAttribute : System.Attribute
    {
        public FieldAttribute(string name, Type fieldType)
        {
            Name = name;
            FieldType = fieldType;
        }

        public string Name { get; }

        public Type FieldType { get; }

        public bool HasIndex { get; set; }

        public bool IndexIsUnique { get; set; }

        public bool IsReadOnly { get; set; }
    }
}
