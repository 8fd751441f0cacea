/*
 * Holds the import state of one attribute and picks the delegate that copies its value from a
 * source feature to a target feature. The state is its exclusion and warning flags, its
 * availability, and the names of its parent and circular relations. AddParentRelation and
 * AddCircularDependency keep the read-only views and the Any flags in step with the lists.
 * UpdateValueSetter should run after those calls, because SetValue starts as a lambda that does
 * nothing.
 */
using Autodesk.Map.IM.Data;
using BELDERIX.IM.Data.Tools.Core.Data;
using BELDERIX.IM.Data.Tools.Core.Database;
using BELDERIX.IM.Data.Tools.Core.Logging;
using BELDERIX.IM.Data.Tools.Import.Settings;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;


namespace BELDERIX.IM.Data.Tools.Import.Data
{
    internal class AttributeInfo
    {
        internal string Name { get; }

        internal bool IsExcluded { get; set; }

        internal bool HasWarning { get; set; }

        internal bool AnyThirdRelation { get; set; }

        /// <summary>
        /// Add names through AddParentRelation rather than to this list directly, because only that
        /// method refreshes AnyParentRelation.
        /// </summary>
        internal List<string> parentRelations = new List<string>();

        internal bool AnyParentRelation { get; private set; }

        internal ReadOnlyCollection<string> ParentRelations { get; private set; }

        internal List<string> circularRelations = new List<string>();

        internal ReadOnlyCollection<string> CircularRelations { get; private set; }

        internal bool AnyCircularRelation { get; private set; }

        internal AttributeAvailability Availability { get; set; }

        /// <summary>
        /// Empty until UpdateValueSetter replaces it, so calling it earlier writes nothing to the
        /// target feature.
        /// </summary>
        internal Action<Feature, Feature, string, ImportData, WriteType> SetValue = (Feature sourceFeature, Feature targetFeature, string oid, ImportData data, WriteType writeType) => { };

        internal Action<Feature, ImportData, AttributeInfo> AfterInsertUpdate = (Feature feature, ImportData data, AttributeInfo attrInfo) => { };

        internal AttributeInfo(string name, AttributeAvailability availability)
        {
            Name = name;
            Availability = availability;
            // AsReadOnly wraps the same list instances, so these views show names added later
            // without being rebuilt.
            CircularRelations = circularRelations.AsReadOnly();
            ParentRelations = parentRelations.AsReadOnly();
        }

        internal void AddCircularDependency(string circularRelation)
        {
            // A repeated name returns early, so each relation name is stored once and the flag is
            // only recomputed after a real addition.
            if (circularRelations.Contains(circularRelation))
            {
                return;
            }
            circularRelations.Add(circularRelation);
            AnyCircularRelation = circularRelations.Any();
        }

        internal void AddParentRelation(string parentRelation)
        {
            if (parentRelations.Contains(parentRelation))
            {
                return;
            }
            parentRelations.Add(parentRelation);
            AnyParentRelation = parentRelations.Any();
        }

        internal void UpdateValueSetter(ImportSettings importSettings)
        {            
            // The branches are checked in order: circular, then parent, then feature class id,
            // then plain. An attribute with both a circular and a parent relation therefore gets
            // the deferred setter.
            if (AnyCircularRelation)
            {
                SetValue = (Feature sourceFeature, Feature targetFeature, string oid, ImportData data, WriteType writeType) =>
                {
                    // Defers the value: the source FID and target feature are buffered under the
                    // write type, the class and this attribute's name, to be resolved later.
                    data.PendingRelationUpdatesAsFeatureAdd(writeType, sourceFeature.FID, targetFeature, oid, data, Name);
                };
            }
            else if (AnyParentRelation)
            {
                SetValue = (Feature sourceFeature, Feature targetFeature, string oid, ImportData data, WriteType writeType) =>
                {
                    AttributeHelper.SetRelationValue(sourceFeature, targetFeature, oid, data, Name);
                };
            }
            else if (FeatureClassHelper.IsFeatureClassIdAttribute(Name, !importSettings.ImportTopologyFeatureClasses))
            {
                SetValue = (Feature sourceFeature, Feature targetFeature, string oid, ImportData data, WriteType writeType) =>
                {
                    AttributeHelper.SetFeatureClassIdValue(sourceFeature, targetFeature, oid, data, Name);
                };
            }
            else
            {
                SetValue = (Feature sourceFeature, Feature targetFeature, string oid, ImportData data, WriteType writeType) =>
                {
                    AttributeHelper.SetValue(sourceFeature, targetFeature, oid, data, Name);
                };
            }            
        }
    }
}
