// Stand-in for the Industry Model's Autodesk.Map.IM.Utilities.UtilityFeatureClassFactory: finds the
// utility class a feature class belongs to: a geometry class whose FID_ATTR column refers (foreign
// key) to the attribute class, or the attribute class such a geometry class refers to.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Utilities
{
    public static class UtilityFeatureClassFactory
    {
        /// <summary>The utility class of the feature class, or null when it belongs to none.</summary>
        public static UtilityFeatureClass GetInstance(FeatureClass featureClass)
        {
            var attrFeatureClass = featureClass.ReferencedClass("FID_ATTR");
            if (attrFeatureClass != null)
            {
                return new UtilityFeatureClass(attrFeatureClass, featureClass);
            }
            var geomFeatureClass = featureClass.Connection.FeatureClasses.FirstOrDefault(c => string.Equals(c.ReferencedClass("FID_ATTR")?.Name, featureClass.Name, StringComparison.OrdinalIgnoreCase))
                ?? SharedGeometryClass(featureClass);
            return geomFeatureClass == null ? null : new UtilityFeatureClass(featureClass, geomFeatureClass);
        }

        /// <summary>The geometry class shared by several attribute classes that holds geometries of this one (F_CLASS_ID_ATTR = its id);
        /// while none does, the shared class of the geometry kind its TB_DICTIONARY row names (F_CLASS_TYPE), if only one is
        /// (of several, the one in a logical topology).</summary>
        private static FeatureClass SharedGeometryClass(FeatureClass attrFeatureClass)
        {
            if (attrFeatureClass.ID == 0)
            {
                return null;
            }
            var shared = attrFeatureClass.Connection.FeatureClasses.Where(c =>
                c.Columns.Contains("FID_ATTR", StringComparer.OrdinalIgnoreCase) && c.Columns.Contains("F_CLASS_ID_ATTR", StringComparer.OrdinalIgnoreCase)).ToList();
            var holding = shared.FirstOrDefault(c => c.GetFeatureCount($"F_CLASS_ID_ATTR = {attrFeatureClass.ID}") > 0);
            if (holding != null || !attrFeatureClass.IsAttributeTable)
            {
                return holding;
            }
            using (var named = new Mono.Data.Sqlite.SqliteCommand("SELECT COUNT(*) FROM pragma_table_info('TB_DICTIONARY') WHERE name = 'F_CLASS_TYPE' COLLATE NOCASE", attrFeatureClass.Connection.Database))
            using (var command = new Mono.Data.Sqlite.SqliteCommand("SELECT F_CLASS_TYPE FROM TB_DICTIONARY WHERE F_CLASS_ID = @id", attrFeatureClass.Connection.Database))
            {
                command.Parameters.AddWithValue("@id", attrFeatureClass.ID);
                var kind = Convert.ToInt64(named.ExecuteScalar()) > 0 ? command.ExecuteScalar() as string : null;
                var ofKind = kind == null || !Enum.TryParse(kind, true, out FeatureClassType kindType) ? new List<FeatureClass>() : shared.Where(c => c.Type == kindType).ToList();
                // Of several, the one of a network (a logical topology's class).
                var network = ofKind.Where(c => attrFeatureClass.Connection.Topologies.OfType<Data.Doc.Topologies.LogicalTopology>().Any(t => t.FeatureClasses.Any(f => f?.Name == c.Name))).ToList();
                return ofKind.Count == 1 ? ofKind[0] : network.Count == 1 ? network[0] : null;
            }
        }

        /// <summary>
        /// The utility class of the feature; a geometry class shared by several attribute classes
        /// names the attribute class of each of its features (F_CLASS_ID_ATTR, the class id).
        /// </summary>
        public static UtilityFeatureClass GetInstance(Feature feature)
        {
            if (feature.Attributes["F_CLASS_ID_ATTR"] is Data.Attribute classId && !classId.IsDBNull)
            {
                var attrFeatureClass = feature.FeatureClass.Connection.FeatureClasses.FirstOrDefault(c => c.ID == classId.ValueLong);
                if (attrFeatureClass != null)
                {
                    return new UtilityFeatureClass(attrFeatureClass, feature.FeatureClass);
                }
            }
            return GetInstance(feature.FeatureClass);
        }

        /// <summary>The utility classes the geometry class belongs to (none for null).</summary>
        public static UtilityFeatureClass[] GetInstances(FeatureClass featureClass) =>
            featureClass == null ? new UtilityFeatureClass[0] : new[] { GetInstance(featureClass) }.Where(u => u != null).ToArray();
    }
}
