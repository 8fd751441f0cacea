/*
 * Creates or updates eight schema plans on the logical topology EL: one geometric and one
 * orthogonal plan for each of HS, MS, NS and OeB, each with its own line and point feature
 * classes. CreateOrUpdate describes each plan as a SchematicDefinition and hands it to
 * CreateOrUpdateSchematic. That method finds the plan by name or creates it, assigns the type,
 * topology, feature classes and name, and saves it. Plans are matched only by name, so renaming a
 * definition leads to a new plan.
 */
using System;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Schematics.Core;
using Autodesk.Map.IM.Schematics.Core.BusinessObjects;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Electric.Properties;

namespace BELDERIX.IM.CH.Electric.DataModel
{
    internal static class CreateOrUpdateSchematics
    {
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            // A topology EL with ID 0 only produces an error message through the update helper;
            // execution then continues with the plan definitions.
            if (updateHelper.TBConnection.Topologies.Get("EL").ID == 0)
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error,
                                                   Resources.CreateOrUpdateSchematics_ConfigurationFailedError,
                                                   Array.Empty<object>());
            }

            SchematicDefinition geoSchemaHs = new SchematicDefinition("GEO Schema HS", "EL", "EL_SCH_GEO_HS_L", "EL_SCH_GEO_HS_P", SchemaTypes.Geometric);
            CreateOrUpdateSchematic(updateHelper, geoSchemaHs);

            SchematicDefinition geoSchemaMs = new SchematicDefinition("GEO Schema MS", "EL", "EL_SCH_GEO_MS_L", "EL_SCH_GEO_MS_P", SchemaTypes.Geometric);
            CreateOrUpdateSchematic(updateHelper, geoSchemaMs);

            SchematicDefinition geoSchemaNs = new SchematicDefinition("GEO Schema NS", "EL", "EL_SCH_GEO_NS_L", "EL_SCH_GEO_NS_P", SchemaTypes.Geometric);
            CreateOrUpdateSchematic(updateHelper, geoSchemaNs);

            SchematicDefinition geoSchemaOeb = new SchematicDefinition("GEO Schema OeB", "EL", "EL_SCH_GEO_OEB_L", "EL_SCH_GEO_OEB_P", SchemaTypes.Geometric);
            CreateOrUpdateSchematic(updateHelper, geoSchemaOeb);

            SchematicDefinition orthoSchemaHs = new SchematicDefinition("Ortho Schema HS", "EL", "EL_SCH_ORT_HS_L", "EL_SCH_ORT_HS_P", SchemaTypes.Orthogonal);
            CreateOrUpdateSchematic(updateHelper, orthoSchemaHs);

            SchematicDefinition orthoSchemaMs = new SchematicDefinition("Ortho Schema MS", "EL", "EL_SCH_ORT_MS_L", "EL_SCH_ORT_MS_P", SchemaTypes.Orthogonal);
            CreateOrUpdateSchematic(updateHelper, orthoSchemaMs);

            SchematicDefinition orthoSchemaNs = new SchematicDefinition("Ortho Schema NS", "EL", "EL_SCH_ORT_NS_L", "EL_SCH_ORT_NS_P", SchemaTypes.Orthogonal);
            CreateOrUpdateSchematic(updateHelper, orthoSchemaNs);

            SchematicDefinition orthoSchemaOeb = new SchematicDefinition("Ortho Schema OeB", "EL", "EL_SCH_ORT_OEB_L", "EL_SCH_ORT_OEB_P", SchemaTypes.Orthogonal);
            CreateOrUpdateSchematic(updateHelper, orthoSchemaOeb);
        }

        private static void CreateOrUpdateSchematic(DocumentStructure updateHelper, SchematicDefinition definition)
        {
            // The plan is looked up by its name. When it is absent, CreateSchemaPlan supplies a
            // new one, which gets its name only in the assignment below, just before Save.
            var list = new SchemaPlanList<SchemaPlan>(updateHelper.TBConnection);

            SchemaPlan oSchemaPlan;
            if (list.Contains(definition.SchematicName))
            {
                oSchemaPlan = list[definition.SchematicName];
            }
            else
            {
                oSchemaPlan = list.CreateSchemaPlan();
            }

            oSchemaPlan.SchemaType = definition.SchemaType;
            SchemaSettingList<SchemaSetting> oSchemaSettingList = new SchemaSettingList<SchemaSetting>(oSchemaPlan);
            // The as cast yields null instead of throwing when the topology found under that name
            // is not a LogicalTopology.
            oSchemaPlan.Topology = updateHelper.TBConnection.Topologies[definition.LogicalTopologieName] as LogicalTopology; 
            oSchemaPlan.LineFeatures = updateHelper.TBConnection.FeatureClasses[definition.SchematicLine];
            oSchemaPlan.PointFeatures = updateHelper.TBConnection.FeatureClasses[definition.SchematicPoint];
            // The name is set on every call, so a newly created plan carries the name that later
            // calls look it up by.
            oSchemaPlan.Name = definition.SchematicName;
            oSchemaPlan.Save();
        }
    }
    /// <summary>
    /// Plain holder for one plan's settings. The constructor always replaces the "EL" initializer
    /// of LogicalTopologieName with its topologieName argument.
    /// </summary>
    class SchematicDefinition
    {
        public string LogicalTopologieName = "EL";
        public string SchematicLine;
        public string SchematicPoint;
        public string SchematicName;
        public SchemaTypes SchemaType;

        public SchematicDefinition(string name, string topologieName, string lineFClassName, string pointFClassName, SchemaTypes type)
        {
            SchematicName = name;
            LogicalTopologieName = topologieName;
            SchematicPoint = pointFClassName;
            SchematicLine = lineFClassName;
            SchemaType = type;
        }
    }
}
