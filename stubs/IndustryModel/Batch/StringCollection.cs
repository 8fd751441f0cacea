// Stand-in for the Industry Model's Autodesk.Map.IM.Batch.StringCollection: a list parameter of a batch
// job; given as text it is the comma-separated items.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Autodesk.Map.IM.Batch
{
    [Serializable]
    [TypeConverter(typeof(StringCollectionConverter))]
    public class StringCollection : System.Collections.Specialized.StringCollection
    {
        private sealed class StringCollectionConverter : TypeConverter
        {
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) => sourceType == typeof(string);

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                var collection = new StringCollection();
                collection.AddRange(((string)value).Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray());
                return collection;
            }
        }
    }
}
