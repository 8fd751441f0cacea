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
            Type = fieldType;
        }

        public string Name { get; }

        public Type Type { get; }

        public bool HasIndex { get; set; }

        public bool IndexIsUnique { get; set; }

        public bool IsReadOnly { get; set; }

        /// <summary>Whether the attribute extends a system table (a column added to it).</summary>
        public bool IsExtendedAttribute { get; set; }

        /// <summary>An <see cref="INormalizer"/> type that turns the values into their index keys.</summary>
        public Type IndexNormalizer { get; set; }
    }
}
