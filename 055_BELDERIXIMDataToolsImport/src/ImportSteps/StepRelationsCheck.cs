/*
 * Import step that resolves foreign-key relations between the feature classes chosen for import.
 * RunAsync runs its stages in a fixed order, all working on the shared ImportData. ReadRelations
 * fills each class's ParentRelations and flags attributes whose parent lies outside the import. A
 * setting can then exclude attributes that have only such outside relations. A depth-first walk
 * then gives parents lower Order numbers than children. Finally, relations that contradict that
 * order are marked as circular on the attributes that carry them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BELDERIX.IM.Data.Tools.Import.Data;
using BELDERIX.IM.Data.Tools.Import.Properties;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.Data.Tools.Import.ImportSteps
{
    /// <summary>
    /// Handle relations
    /// </summary>
    class StepRelationsCheck : IImportStep
    {
        public string Name => Resources.StepRelationsCheckName;
        public bool Mandatory { get; }

        public bool Condition(ImportData importData)
        {
            // The step runs for every import regardless of settings.
            return true;
        }

        public async Task<ResultStatus> RunAsync(ImportData importData)
        {
            importData.Logger.WriteInfo(Resources.ReadRelations);
            // ReadRelations must finish first, because the ordering and cycle stages read the
            // ParentRelations it fills.
            await Task.Run(() => ReadRelations(importData)).ConfigureAwait(false);

            // Depends on the AnyThirdRelation flags that ReadRelations has just set.
            if (importData.Settings.IgnoreInvalidRelationValues)
            {
                IgnoreAttributesWithThirdRelationOnly(importData);
            }

            importData.Logger.WriteInfo(Resources.OrderByDependenies);
            await Task.Run(() => SetFeatureClassesOrderByDependency(importData.ImportFeatureClasses)).ConfigureAwait(false);

            importData.Logger.WriteInfo(Resources.FindCircularRelations);
            // Cycle detection reads the Order values assigned in the previous stage, so the two
            // must stay in this sequence.
            await Task.Run(() => FindCircularRelations(importData.ImportFeatureClasses, importData)).ConfigureAwait(false);

            importData.Logger.WriteInfo(string.Format(Resources.AttributeCheckResultUpdate, importData.Counters.Attribute.Included, importData.Counters.Attribute.IncludedWithWarning, importData.Counters.Attribute.SourceOnly, importData.Counters.Attribute.TargetOnly, importData.Counters.Attribute.Error));
            // Problems found here are only logged, and the step still reports success.
            return ResultStatus.Success;
        }

        /// <summary>
        /// Read parent-relations from feature classes and reference them
        /// </summary>
        /// <param name="importData">Data used in import</param>
        private void ReadRelations(ImportData importData)
        {
            foreach (var fc in importData.ImportFeatureClasses.Values)
            {
                importData.Logger.WriteDebug(string.Format(Resources.ReadRelationsFeatureClass, fc.Name));

                // Relation definitions come from either the source or the target schema, and the
                // class name is looked up in the chosen connection's FeatureClasses.
                var relations = importData.Settings.UseRelationsFromSource
                    ? importData.SourceConnection.FeatureClasses[fc.Name].ParentRelations
                    : importData.TargetConnection.FeatureClasses[fc.Name].ParentRelations;

                foreach (var relation in relations)
                {
                    importData.Logger.WriteDebug(string.Format(Resources.ReadRelationsParentFeatureClass, fc.Name, relation.ChildColumnName, relation.ParentTableName, relation.ParentColumnName));
                    // Relations to tables that aren't feature classes are logged as domains and
                    // skipped, so they never influence ordering.
                    if (!relation.RelationBetweenFeatureClasses)
                    {
                        importData.Logger.WriteDebug(string.Format(Resources.ReadRelationsIgnoreDomain, fc.Name, relation.ChildColumnName, relation.ParentTableName, relation.ParentColumnName));
                        continue;
                    }

                    if (importData.Settings.IgnoreRelationsToViews && !relation.ParentFeatureClass.IsTable)
                    {
                        importData.Logger.WriteDebug(string.Format(Resources.ReadRelationsIgnoreView, fc.Name, relation.ChildColumnName, relation.ParentTableName, relation.ParentColumnName));
                        continue;
                    }

                    // The parent class exists but isn't being imported, so the import order can't
                    // place it first; an imported FK column is flagged rather than registered as a
                    // dependency.
                    if (!importData.ImportFeatureClasses.ContainsKey(relation.ParentFeatureClass.Name))
                    {
                        if (fc.ImportAttributes.ContainsKey(relation.ChildColumnName))
                        {
                            // if the relation is set, but the parent feature is not in the import list, compledte the import may throw an exception
                            // FeatureClasses must be imported in the right order and no child feature must be imported without the parent
                            fc.ImportAttributes[relation.ChildColumnName].AnyThirdRelation = true;
                            importData.Logger.WriteWarning(string.Format(Resources.ReadRelationsThirdWarning, fc.Name, relation.ChildColumnName, relation.ParentTableName, relation.ParentColumnName));
                        }
                        else
                        {
                            importData.Logger.WriteDebug(string.Format(Resources.ReadRelationsIgnoreFkNotImported, fc.Name, relation.ChildColumnName, relation.ParentTableName, relation.ParentColumnName));
                        }
                        continue;
                    }

                    // A relation whose FK column is not imported creates no dependency.
                    if (!fc.ImportAttributes.ContainsKey(relation.ChildColumnName))
                    {
                        importData.Logger.WriteDebug(string.Format(Resources.ReadRelationsIgnoreFkNotImported, fc.Name, relation.ChildColumnName, relation.ParentTableName, relation.ParentColumnName));
                        continue;
                    }

                    importData.Logger.WriteDebug(string.Format(Resources.ReadRelationsParentFeatureValid, fc.Name, relation.ChildColumnName, relation.ParentTableName, relation.ParentColumnName));
                    // Only relations that pass every check reach here; the parent name becomes a
                    // dependency edge of the class and is recorded on the FK attribute.
                    fc.ParentRelations.Add(relation.ParentTableName);
                    fc.ImportAttributes[relation.ChildColumnName].AddParentRelation(relation.ParentTableName);
                }
            }
        }

        /// <summary>
        /// Find circular relations in featureclasses and update import data for featureclasses and attributes
        /// </summary>
        /// <param name="featureClasses">All selected featureclasses</param>
        /// <param name="importData">Import data</param>
        private void FindCircularRelations(IReadOnlyDictionary<string, FeatureClassInfo> featureClasses, ImportData importData)
        {
            // Ascending Order puts parents before children, so a relation whose parent does not
            // come before its child in this list cannot be satisfied by the order.
            var asc = featureClasses.Values.OrderBy(fc => fc.Order);
            var circularRelations = GetCircularRelations(asc.ToList());

            foreach (var circularRelation in circularRelations)
            {
                // Only the attributes whose FK points at that parent are marked; other attributes
                // of the class are left unchanged.
                foreach (var attr in featureClasses[circularRelation.Item1].ImportAttributes.Where(attr => attr.Value.ParentRelations.Contains(circularRelation.Item2)))
                {
                    attr.Value.AddCircularDependency(circularRelation.Item2);
                }
                importData.Logger.WriteDebug(string.Format(Resources.CircularRelations, circularRelation.Item2, circularRelation.Item1));
            }
        }

        /// <summary>
        /// Returns circular relations between feature classes
        /// </summary>
        /// <param name="sortedFeatureClasses">Sorted by dependencie</param>
        /// <returns></returns>
        private List<(string, string)> GetCircularRelations(List<FeatureClassInfo> sortedFeatureClasses)
        {
            // Ends the recursion once every class has been taken off the list.
            if (!sortedFeatureClasses.Any())
            {
                return new List<(string, string)>();
            }

            var featureToCheck = sortedFeatureClasses.Last().Name;
            // Takes the class with the highest Order and finds every remaining class, itself
            // included, that names it as parent, since a parent can't be placed after its child.
            // Example: A and B point at each other; Visit(A) enters B, whose re-entry into A is
            // cut, so B gets Order 1 and A gets 2. With the list [B, A], the check on A yields (B,
            // A). After A is removed, the check on B finds nothing, so only B's FK is marked
            // circular.
            var circularRelations = sortedFeatureClasses.Where(fc => fc.ParentRelations.Contains(featureToCheck)).Select(fc => (fc.Name, featureToCheck)).ToList();
            // The list is a ToList copy, so removing its last entry does not touch the dictionary;
            // recursion depth equals the number of classes.
            sortedFeatureClasses.RemoveAt(sortedFeatureClasses.Count() - 1);
            circularRelations.AddRange(GetCircularRelations(sortedFeatureClasses));
            return circularRelations;
        }

        /// <summary>
        /// Order featureclasses based on relation dependencies - child-feature always after parent-feature
        /// </summary>
        /// <param name="featureClasses">FeatureClasses ordered by dependecies</param>
        private void SetFeatureClassesOrderByDependency(IReadOnlyDictionary<string, FeatureClassInfo> featureClasses)
        {
            // Any class present in visited is skipped on re-entry, whether its value is true
            // (still visiting parents) or false (numbered), so a cycle is cut where it is met
            // instead of recursing forever.
            var visited = new Dictionary<FeatureClassInfo, bool>();
            var dependencyOrder = 1;
            foreach (var fc in featureClasses.Values)
            {
                // Every class is started once, so classes with no relations still get an Order.
                Visit(fc, featureClasses, visited, ref dependencyOrder);
            }
        }

        /// <summary>
        /// Method is used for sorting <see cref="FeatureClassInfo" />
        /// </summary>
        /// <param name="featureClass">Current FeatureClass to order</param>
        /// <param name="featureClasses">All FeatureClasses</param>
        /// <param name="visited">Visited FeatureClasses</param>
        /// <param name="dependencyOrder">Current order</param>
        private void Visit(FeatureClassInfo featureClass, IReadOnlyDictionary<string, FeatureClassInfo> featureClasses, Dictionary<FeatureClassInfo, bool> visited, ref int dependencyOrder)
        {
            if (visited.TryGetValue(featureClass, out var inProcess))
            {
                return;
            }

            visited[featureClass] = true;

            var dependencies = GetDependencies(featureClass, featureClasses);
            if (dependencies != null)
            {
                foreach (var dependency in dependencies)
                {
                    Visit(dependency, featureClasses, visited, ref dependencyOrder);
                }
            }

            visited[featureClass] = false;
            // Numbers are assigned after all parents are visited (post-order). Example: if B has
            // parent A, then Visit(B) numbers A as 1 and B as 2.
            featureClasses[featureClass.Name].Order = dependencyOrder++;
        }

        /// <summary>
        /// Returns all parent relation <see cref="FeatureClassInfo" /> for selected <see cref="FeatureClassInfo" />
        /// </summary>
        /// <param name="item">Current <see cref="FeatureClassInfo" /></param>
        /// <param name="featureClasses">All <see cref="FeatureClassInfo" /></param>
        private IEnumerable<FeatureClassInfo> GetDependencies(FeatureClassInfo item, IReadOnlyDictionary<string, FeatureClassInfo> featureClasses)
        {
            // Returns null when ParentRelations is null, which Visit checks for; each parent name
            // is looked up as a key of featureClasses.
            return item.ParentRelations?.Select(key => featureClasses[key]);
        }

        /// <summary>
        /// Ignore all attributes that only have third relations. 
        /// Third relation attributes can't be imported because import throws an exception by missing value assignment
        /// </summary>
        /// <param name="importData"></param>
        private void IgnoreAttributesWithThirdRelationOnly(ImportData importData)
        {
            foreach (var fc in importData.ImportFeatureClasses.Values)
            {
                // ToList takes a snapshot, so UpdateAttribute runs while a copy is being iterated,
                // not ImportAttributes itself. The filter selects attributes whose relations all
                // point outside the import.
                foreach (var attr in fc.ImportAttributes.Where(attr => attr.Value.AnyThirdRelation && !attr.Value.AnyParentRelation).ToList())
                {
                    importData.Logger.WriteWarning(string.Format(Resources.AttributeThirdRelationOnly, fc.Name, attr.Value.Name));
                    attr.Value.IsExcluded = true;
                    // The attribute leaves whichever included counter it was counted in, so the
                    // totals logged by RunAsync stay consistent.
                    if (attr.Value.HasWarning)
                    {
                        importData.Counters.Attribute.IncludedWithWarning--;
                    }
                    else
                    {
                        importData.Counters.Attribute.Included--;
                    }

                    // Each excluded attribute moves exactly one count from an included counter to
                    // Excluded.
                    importData.Counters.Attribute.Excluded++;
                    fc.UpdateAttribute(attr.Value);
                }
            }
        }
    }
}
