// The host's actions on the features of the open document: inserting and updating a feature, and
// reading one through the FeatureItem type that a loaded part declares for its feature class
// ([FeatureItem("CLASS")]), as the host's FeatureItem providers do.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Modules.Common.API;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>
        /// INSERT CLASS NAME=value ...: creates a feature (through the FeatureItem's CreateNew where a
        /// part declares one for the class), sets the values and inserts it into the class's table.
        /// </summary>
        [HostAction("INSERT")]
        public Feature InsertFeature(IList<string> words)
        {
            var featureClass = FeatureClassNamed(words[0]);
            var itemType = FeatureItemType(featureClass.Name);
            var item = (FeatureItem)itemType?.GetMethod("CreateNew", new[] { typeof(TBConnection) })?.Invoke(null, new object[] { Document.Connection });
            var feature = item?.Feature ?? featureClass.CreateFeature();
            SetValues(item, feature, words.Skip(1));
            featureClass.InsertFeature(ref feature);
            output.WriteLine($"Inserted {featureClass.Name} {feature.FID}");
            return feature;
        }

        /// <summary>UPDATE CLASS FID NAME=value ...: sets the values of a stored feature and updates its row.</summary>
        [HostAction("UPDATE")]
        public Feature UpdateFeature(IList<string> words)
        {
            var featureClass = FeatureClassNamed(words[0]);
            var item = FeatureItemOf(featureClass, words[1]);
            var feature = item?.Feature ?? featureClass.GetFeature(ParseFid(words[1])) ?? throw new ArgumentException($"{featureClass.Name} has no feature {words[1]}.");
            SetValues(item, feature, words.Skip(2));
            featureClass.UpdateFeature(ref feature);
            output.WriteLine($"Updated {featureClass.Name} {feature.FID}");
            return feature;
        }

        /// <summary>
        /// FEATUREITEM CLASS FID: reads a feature through its FeatureItem type and prints its
        /// attributes, its parents (ParentRelation) and the number of its children (ChildRelation).
        /// </summary>
        [HostAction("FEATUREITEM")]
        public FeatureItem ShowFeatureItem(IList<string> words)
        {
            var featureClass = FeatureClassNamed(words[0]);
            var item = FeatureItemOf(featureClass, words[1]);
            if (item == null)
            {
                output.WriteLine($"{featureClass.Name} has no feature item {words[1]}.");
                return null;
            }
            output.WriteLine($"{featureClass.Name} {item.FID} ({item.GetType().Name})");
            foreach (var property in item.GetType().GetProperties().Where(p => p.GetCustomAttribute<FeatureAttributeAttribute>() != null))
            {
                output.WriteLine($"  {property.GetCustomAttribute<FeatureAttributeAttribute>().AttributeName} = {Convert.ToString(property.GetValue(item), CultureInfo.InvariantCulture)}");
            }
            foreach (var method in item.GetType().GetMethods().Where(m => m.GetParameters().Length == 0))
            {
                var parent = method.GetCustomAttribute<ParentRelationAttribute>();
                var child = method.GetCustomAttribute<ChildRelationAttribute>();
                if (parent != null || child != null)
                {
                    output.WriteLine($"  {method.Name}: " + Relation(() =>
                    {
                        var related = method.Invoke(item, null);
                        return parent != null
                            ? (related is FeatureItem p ? $"{parent.ParentFeatureClassName} {p.FID}" : "none")
                            : $"{((System.Collections.ICollection)related).Count} {child.ChildFeatureClassName}";
                    }));
                }
            }
            return item;
        }

        private FeatureClass FeatureClassNamed(string name) =>
            Document.Connection.FeatureClasses[name] ?? throw new FeatureClassNotFoundException(name);

        /// <summary>The FeatureItem type that a loaded part declares for the feature class, or null.</summary>
        private Type FeatureItemType(string featureClassName) =>
            assemblies.SelectMany(Types).FirstOrDefault(t => typeof(FeatureItem).IsAssignableFrom(t) && !t.IsAbstract
                && string.Equals(t.GetCustomAttribute<FeatureItemAttribute>()?.FeatureClassName, featureClassName, StringComparison.OrdinalIgnoreCase));

        /// <summary>The stored feature as its FeatureItem (the type's Get(connection, fid)), or null.</summary>
        private FeatureItem FeatureItemOf(FeatureClass featureClass, string fid) =>
            (FeatureItem)FeatureItemType(featureClass.Name)?.GetMethod("Get", new[] { typeof(TBConnection), typeof(long) })?.Invoke(null, new object[] { Document.Connection, ParseFid(fid) });

        private static long ParseFid(string fid) => long.Parse(fid, CultureInfo.InvariantCulture);

        /// <summary>Sets NAME=value pairs: through the item's typed property for that attribute where it has one, else on the feature.</summary>
        private static void SetValues(FeatureItem item, Feature feature, IEnumerable<string> assignments)
        {
            foreach (var assignment in assignments)
            {
                var parts = assignment.Split(new[] { '=' }, 2);
                var name = parts[0];
                var text = parts.Length > 1 && parts[1].Length > 0 ? parts[1] : null;
                var property = item?.GetType().GetProperties().FirstOrDefault(p => string.Equals(p.GetCustomAttribute<FeatureAttributeAttribute>()?.AttributeName, name, StringComparison.OrdinalIgnoreCase));
                if (property != null)
                {
                    var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    property.SetValue(item, text == null ? null : Convert.ChangeType(text, type, CultureInfo.InvariantCulture));
                }
                else
                {
                    (feature.Attributes[name] ?? throw new ArgumentException($"The feature has no attribute {name}.")).Value = text;
                }
            }
        }

        private static string Relation(Func<string> read)
        {
            try
            {
                return read();
            }
            catch (System.Exception e)
            {
                var inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                return inner.Message;
            }
        }
    }
}
