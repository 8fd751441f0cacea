// Stand-in for the Industry Model's Autodesk.Map.IM.Data.MetaData.FieldAttribute: one column of the
// table a meta data entry class stands for, with its type and index.
using System;

namespace Autodesk.Map.IM.Data.MetaData
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class FieldAttribute : System.Attribute
    {
        public FieldAttribute(string name, Type type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; }

        public Type Type { get; }

        /// <summary>Set once, by the entry or the database; never written back by Update.</summary>
        public bool IsReadOnly { get; set; }

        public bool HasIndex { get; set; }

        public bool IndexIsUnique { get; set; }

        /// <summary>An <see cref="INormalizer"/> type that turns the values into their index keys.</summary>
        public Type IndexNormalizer { get; set; }
    }
}
