// Stand-in for the Industry Model's Autodesk.Map.IM.Util.FeatureSpider: adds to a set of features the
// features related to them (children of parents, parents of children) among the given classes,
// following each relation in the directions the check allows, until nothing more is found.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Collections.Generic;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Util
{
    public class FeatureSpider
    {
        private readonly TBConnection connection;
        private readonly List<FeatureClass> featureClasses;

        public FeatureSpider(TBConnection connection, IEnumerable<FeatureClass> featureClasses)
        {
            this.connection = connection;
            this.featureClasses = featureClasses.ToList();
        }

        public void FindFidsAndAddThem<TContainer>(MultiHashMap<FeatureClass, long, TContainer> fidMap, Func<Relation, bool, bool> follow)
            where TContainer : ICollection<long>
        {
            var names = new System.Collections.Generic.HashSet<string>(featureClasses.Select(f => f.Name), StringComparer.OrdinalIgnoreCase);
            var relations = connection.Relations.Where(r => names.Contains(r.ParentTableName) && names.Contains(r.ChildTableName)).ToList();
            bool found;
            do
            {
                found = false;
                foreach (var relation in relations)
                {
                    if (follow(relation, true))
                        found |= Add(fidMap, relation.ParentFeatureClass, relation.ParentColumnName, relation.ChildFeatureClass, relation.ChildColumnName);
                    if (follow(relation, false))
                        found |= Add(fidMap, relation.ChildFeatureClass, relation.ChildColumnName, relation.ParentFeatureClass, relation.ParentColumnName);
                }
            }
            while (found);
        }

        /// <summary>Adds the features of the target class whose column holds a value of the source features' column; true when any was new.</summary>
        private static bool Add<TContainer>(MultiHashMap<FeatureClass, long, TContainer> fidMap, FeatureClass source, string sourceColumn, FeatureClass target, string targetColumn)
            where TContainer : ICollection<long>
        {
            var sourceMap = fidMap.FirstOrDefault(p => p.Key.Name == source.Name);
            if (sourceMap.Value == null || sourceMap.Value.Count == 0)
                return false;
            var values = new System.Collections.Generic.HashSet<string>(sourceMap.Value.Select(fid => source.GetFeature(fid)?.Attributes[sourceColumn]?.ValueString).Where(v => v != null));
            var targetKey = fidMap.FirstOrDefault(p => p.Key.Name == target.Name).Key ?? target;
            fidMap.TryGetValue(targetKey, out var existing);
            var fids = target.GetFeatures("1 = 1").Where(f => values.Contains(f.Attributes[targetColumn]?.ValueString ?? "\0")).Select(f => f.FID)
                .Where(fid => existing == null || !existing.Contains(fid)).ToList();
            fidMap.PutValues(targetKey, fids);
            return fids.Count > 0;
        }
    }
}
