/*
 * Writes feature attributes as AutoCAD Map Object Data onto the drawing objects created from one
 * feature class. AddObjectData finds or creates an OD table named after the class, then builds a
 * name-to-value record for each object/feature pair and adds or updates it, advancing the progress
 * counter. Columns that are the child side of a parent relation keyed on ID or FID get an extra
 * "_V" field holding a readable value, either a domain entry's text or a related feature's
 * designation. The static type map is shared by table creation and value extraction, so field
 * types and written values agree.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Gis.Map.ObjectData;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.API.Core.Logging;
using BELDERIX.IM.CH.AcadUtil;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.DWG.Export.PlugIn.Extensions;
using BELDERIX.IM.DWG.Export.PlugIn.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using IMW = Autodesk.Map.IM.Data;
using p_ = BELDERIX.IM.DWG.Export.PlugIn.Properties.Resources;

namespace BELDERIX.IM.DWG.Export.PlugIn.Helper
{
    // Inside the namespace, so that the namespace BELDERIX.IM.AC does not hide the alias.
    using AC = Autodesk.Gis.Map.Constants;

    internal static class ObjectDataHelper
    {
        /// <summary>
        /// Appended to a relation column's name to form the field that holds its readable value,
        /// e.g. "OWNER" becomes "OWNER_V".
        /// </summary>
        private const string SUFFIX = "_V";

        /// <summary>
        /// Each entry pairs an OD field type with a reader returning a matching .NET value; list
        /// and geometry types are stored as text. An unlisted DbDataType makes the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<DbDataType, (AC.DataType, Func<IMW.Attribute, object>)> dataTypeMapping =
            new Dictionary<DbDataType, (AC.DataType, Func<IMW.Attribute, object>)>
            {
            { DbDataType.DbLong, (AC.DataType.Integer, (IMW.Attribute attr) => attr.ValueInt) },
            { DbDataType.DbString, (AC.DataType.Character, (IMW.Attribute attr) => attr.ValueString) },
            { DbDataType.DbStringList, (AC.DataType.Character, (IMW.Attribute attr) => attr.ValueString) },
            { DbDataType.DbStringListMult, (AC.DataType.Character, (IMW.Attribute attr) => attr.ValueString) },
            { DbDataType.DbStringMult, (AC.DataType.Character, (IMW.Attribute attr) => attr.ValueString) },
            { DbDataType.DbFloat, (AC.DataType.Real, (IMW.Attribute attr) => attr.ValueDouble) },
            { DbDataType.DbShort, (AC.DataType.Integer, (IMW.Attribute attr) => attr.ValueInt) },
            { DbDataType.DbByte, (AC.DataType.Integer, (IMW.Attribute attr) => attr.ValueInt) },
            { DbDataType.DbLongList, (AC.DataType.Integer, (IMW.Attribute attr) => attr.ValueInt) },
            { DbDataType.DbDouble, (AC.DataType.Real, (IMW.Attribute attr) => attr.ValueDouble) },
            { DbDataType.DbCircle, (AC.DataType.Character, (IMW.Attribute attr) => attr.ValueString) },
            { DbDataType.DbPolyline, (AC.DataType.Character, (IMW.Attribute attr) => attr.ValueString) },
            { DbDataType.DbSurface, (AC.DataType.Character, (IMW.Attribute attr) => attr.ValueString) },
            };

        internal static void AddObjectData(Dictionary<ObjectId, IMW.Feature> acObjectsFromFeatureClass,
            FeatureClass featureClass,
            IProgressData progressData,
            ILogger logger)
        {
            // Returns quietly for a null class or a null or empty object map; progressData is not
            // checked and must be non-null past this point.
            if (featureClass == null || acObjectsFromFeatureClass == null || acObjectsFromFeatureClass.Count == 0) return;

            progressData.TaskStepName = string.Format(p_.ObjectDataHelperStatusExporting, featureClass.Name);
            progressData.CurrentFeatureCounter = 0;
            progressData.MaxFeatureCounter = acObjectsFromFeatureClass.Count;

            // Relations are computed once per class and used both to define a new table and to
            // fill every record.
            Dictionary<string, List<Relation>> relations = GetParentRelations(featureClass);

            var odTable = AcODTable.GetODTable(featureClass.Name);

            // An existing table of that name is used as it is, without going through
            // CreateODTable.
            if (odTable == null)
            {
                if (!CreateODTable(featureClass, relations))
                {
                    logger.WriteError(string.Format(p_.ObjectDataHelperErrorCreatingTable, featureClass.Name));
                    return;
                }

                // The table is looked up again after creation, and a second miss is logged as its
                // own error.
                odTable = AcODTable.GetODTable(featureClass.Name);

                if (odTable == null)
                {
                    logger.WriteError(string.Format(p_.ObjectDataHelperCouldNotFindTable, featureClass.Name));
                    return;
                }
            }

            foreach (var acObjectFeaturePair in acObjectsFromFeatureClass)
            {
                var attributeValues = GetAttributeValues(acObjectFeaturePair, relations);

                AcODTable.AddOrUpdateOD(odTable, acObjectFeaturePair.Key, attributeValues);
                progressData.FeatureCounterSetStep();
            }
        }

        private static Dictionary<string, List<Relation>> GetParentRelations(FeatureClass featureClass)
        {
            var relations = new Dictionary<string, List<Relation>>();

            // Only relations whose parent column is ID or FID count; they are grouped by child
            // column, so one column that references several parent classes gets a list with
            // several entries.
            foreach (Relation relation in featureClass.ParentRelations)
            {
                if (relation.ParentColumnName == "ID" || relation.ParentColumnName == "FID")
                {
                    if (!relations.ContainsKey(relation.ChildColumnName))
                    {
                        relations.Add(relation.ChildColumnName, new List<Relation>() { relation });
                    }
                    else
                    {
                        relations[relation.ChildColumnName].Add(relation);
                    }
                }
            }

            return relations;
        }

        private static Dictionary<string, object> GetAttributeValues(KeyValuePair<ObjectId, Feature> acObjectFeaturePair, Dictionary<string, List<Relation>> relations)
        {
            var attributeMapping = new Dictionary<string, object>();

            foreach (Autodesk.Map.IM.Data.Attribute attribute in acObjectFeaturePair.Value.Attributes)
            {
                var attributeName = attribute.Name;

                // Attributes not meant for export and null values are skipped, so such fields are
                // simply absent from the record.
                if (!attribute.IsAttributeForExport() || attribute.IsDBNull) continue;

                if (relations.ContainsKey(attributeName))
                {
                    var relationsToFeatureClass = relations[attributeName];

                    // Only the first relation in the group decides between a domain lookup and a
                    // related-feature lookup.
                    var firstRelation = relationsToFeatureClass.First();
                    if (firstRelation.RelationToDomain)
                    {
                        var relatedAttribute = GetRelationValueAttributeName(attributeName);
                        var relatedDomain = GetRelatedDomainValue(attribute, firstRelation);

                        attributeMapping.Add(relatedAttribute, relatedDomain); 
                    }
                    else
                    {
                        var relatedAttribute = GetRelationValueAttributeName(attributeName);
                        var relatedFeature = GetRelatedFeatureValue(attribute, relationsToFeatureClass);

                        attributeMapping.Add(relatedAttribute, relatedFeature);
                    }
                }

                // The raw attribute value is always written as well, converted by the shared type
                // map.
                var dwgValue = dataTypeMapping[attribute.DbDataType].Item2(attribute);
                attributeMapping.Add(attributeName, dwgValue);
            }

            return attributeMapping;
        }

        private static string GetRelationValueAttributeName(string attributeName)
            => attributeName + SUFFIX;

        private static string GetRelatedDomainValue(Autodesk.Map.IM.Data.Attribute attribute, Relation relation)
        {
            // Null yields an empty string; otherwise the attribute's long value is the key into
            // the parent domain's entries.
            if (attribute.IsDBNull) return string.Empty;
            return relation.ParentDomain.Entries[attribute.ValueLong].ToString();
        }

        private static string GetRelatedFeatureValue(Autodesk.Map.IM.Data.Attribute attribute, List<Relation> relations)
        {
            Feature relatedFeature;

            // With one relation, the id is looked up in that parent class. With several, the id
            // could belong to any of them, so features are fetched by id across all of the
            // connection's feature classes and the first match is taken.
            if (relations.Count() == 1)
            {
                relatedFeature = relations.First().ParentFeatureClass.GetFeature(attribute.ValueLong);
            }
            else
            {
                relatedFeature = relations.First().ParentFeatureClass.Connection.FeatureClasses
                    .GetFeatures(new[] { attribute.ValueLong }, false)
                    .FirstOrDefault();
            }

            // A missing related feature gives an empty readable value.
            if (relatedFeature == null) return string.Empty;

            return GetRelationAttributeValueString(relatedFeature);
        }

        /// <summary>
        /// DESIGNATION takes precedence, then NAME_NUMBER, then ILI2_OID; the first attribute
        /// present wins whatever its value is, and a feature with none of them yields an empty
        /// string.
        /// </summary>
        private static string GetRelationAttributeValueString(Feature feature)
        {
            var designation = "DESIGNATION";
            var ni = "NAME_NUMBER";
            var ilid = "ILI2_OID";

            var attributes = feature.Attributes;

            if (attributes.Contains(designation)) return attributes[designation].ValueString;
            else if (attributes.Contains(ni)) return attributes[ni].ValueString;
            else if (attributes.Contains(ilid)) return attributes[ilid].ValueString;

            return string.Empty;
        }

        private static bool CreateODTable(FeatureClass featureClass, Dictionary<string, List<Relation>> relations)
        {
            var acFieldDefinitions = new AcFieldDefinitions();
            var gboxAttributes = new List<(string, AC.DataType)>();

            // Every export attribute of the class becomes a field, typed through the shared map.
            foreach (Autodesk.Map.IM.Data.Attribute attribute in featureClass.Attributes)
            {
                var attributeName = attribute.Name;

                if (!attribute.IsAttributeForExport()) continue;

                gboxAttributes.Add((attributeName, dataTypeMapping[attribute.DbDataType].Item1));
            }

            // Each relation column then adds a Character "_V" field, unless a field with that name
            // is already in the list.
            foreach (var relation in relations)
            {
                var attributeName = GetRelationValueAttributeName(relation.Key);

                if (!gboxAttributes.Any(attr => attr.Item1 == attributeName))
                {
                    var parentDomain = relation.Value.First().ParentDomain;
                    gboxAttributes.Add((attributeName, AC.DataType.Character));
                }
            }

            // Fields are sorted by name first. ILI2_OID and then FID are then moved to the top, so
            // FID is moved last and ends up ahead of ILI2_OID, with the other fields following in
            // name order.
            gboxAttributes = gboxAttributes.OrderBy(attr => attr.Item1).ToList();

            gboxAttributes = gboxAttributes.MoveElementToTop(elem => elem.Item1 == "ILI2_OID");

            gboxAttributes = gboxAttributes.MoveElementToTop(elem => elem.Item1 == "FID");

            foreach (var (name, dataType) in gboxAttributes)
            {
                acFieldDefinitions.AddField(name, string.Empty, dataType);
            }

            // Returns AddTable's result; the caller logs an error and skips the class when it is
            // false.
            return AcODTable.AddTable(featureClass.Name, acFieldDefinitions.Create());
        }
    }
}
