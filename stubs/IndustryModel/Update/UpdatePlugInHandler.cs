// Stand-in for the Industry Model's Autodesk.Map.IM.Update.UpdatePlugInHandler: runs the versions of an
// XML data model (a VersionGraph) on a document. Each version above the one the document has of the
// graph's data model creates its plain tables, its domain tables (NAME_TBD with ID and VALUE and the
// values as rows), its topics and their feature classes (FID, GEOM of the class's type; a child class
// gets FID_PARENT, a label class FID_PARENT to the class it labels) with their columns (a domain
// column refers to its domain table, a relation column to its parent table), and then the document
// gets that version.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Update.Xml;

namespace Autodesk.Map.IM.Update
{
    public class UpdatePlugInHandler
    {
        private readonly TBConnection connection;

        public UpdatePlugInHandler(TBConnection connection, Data.Sys.Workspace workspace)
        {
            this.connection = connection;
        }

        /// <summary>Runs the versions of the graph the document lacks, in order; the messages go to log.</summary>
        public void RunUpdates(VersionGraph graph, ResourceManager resources, IStatusDisplay status, Action<string, UpdateMessageType> log)
        {
            var structure = new DocumentStructure(connection);
            var installed = connection.Versions[graph.DataModelCode].VersionNumber;
            foreach (var version in graph.UpdateVersions.Where(v => v.Version > (System.Version)installed).OrderBy(v => v.Version))
            {
                if (status != null && status.CancelRequested)
                {
                    return;
                }
                foreach (var table in version.Tables)
                {
                    structure.ExecuteSql($"CREATE TABLE IF NOT EXISTS {Quote(table.Name)} ({string.Join(", ", table.Columns.Select(c => $"{Quote(c.Key)} {c.Value}"))})");
                    log?.Invoke($"Table {table.Name}", UpdateMessageType.Detail);
                }
                foreach (var domain in version.DomainTables)
                {
                    var name = domain.Name + "_TBD";
                    structure.ExecuteSql($"CREATE TABLE IF NOT EXISTS {Quote(name)} (ID INTEGER PRIMARY KEY, VALUE TEXT)");
                    foreach (var value in domain.Values)
                    {
                        structure.ExecuteSql($"INSERT OR REPLACE INTO {Quote(name)} (ID, VALUE) VALUES (@id, @value)", ("@id", value.Key), ("@value", value.Value));
                    }
                    log?.Invoke($"Domain {name}", UpdateMessageType.Detail);
                }
                foreach (var topicNode in version.Topics)
                {
                    CreateTopic(structure, topicNode, 0, log);
                }
                connection.LoadMetaTables(true);
                var entry = (Data.Version)connection.Versions[graph.DataModelCode];
                entry.VersionNumber = new VersionNumber(version.Version.Major, version.Version.Minor, System.Math.Max(0, version.Version.Build));
                entry.Update();
                log?.Invoke($"{graph.DataModelCode} {entry.VersionNumber}", UpdateMessageType.Information);
                status?.PerformStep();
            }
        }

        private void CreateTopic(DocumentStructure structure, TopicNode topicNode, long parentTopicId, Action<string, UpdateMessageType> log)
        {
            var topic = connection.Topics[topicNode.Name];
            if (topic == null)
            {
                topic = new Topic(connection, topicNode.Name, topicNode.Caption.Text ?? topicNode.Name, parentTopicId);
                connection.Topics.Add(topic);
            }
            var classes = new List<(FeatureClassNode Node, FeatureClassNode Parent)>();
            foreach (var node in topicNode.FeatureClasses)
            {
                classes.Add((node, node.Parent));
                if (node.LabelFeatureClass != null)
                {
                    classes.Add((node.LabelFeatureClass, node));
                }
            }
            foreach (var (node, _) in classes.Where(c => connection.FeatureClasses[c.Node.Name] == null))
            {
                new FeatureClass(connection, node.Name, node.Caption.Text ?? node.Name, node.Type, topic).Create(true);
                log?.Invoke($"Feature class {node.Name} ({node.Type})", UpdateMessageType.Detail);
            }
            connection.LoadMetaTables(true);
            foreach (var (node, parent) in classes)
            {
                if (parent != null)
                {
                    AddColumn(structure, node.Name, "FID_PARENT", $"INTEGER REFERENCES {Quote(parent.Name)}(FID)");
                }
                foreach (var attribute in node.Attributes)
                {
                    var references = attribute.Domain != null ? $" REFERENCES {Quote(attribute.Domain.Name + "_TBD")}(ID)"
                        : attribute.Relations.Select(r => $" REFERENCES {Quote(r.ParentTable)}({Quote(r.ParentColumn)})").FirstOrDefault() ?? string.Empty;
                    AddColumn(structure, node.Name, attribute.Name, SqlType(attribute) + references);
                }
            }
            foreach (var nested in topicNode.Topics)
            {
                CreateTopic(structure, nested, topic.ID, log);
            }
        }

        private static void AddColumn(DocumentStructure structure, string table, string column, string definition)
        {
            if (!structure.TBConnection.FeatureClasses[table].Attributes.Contains(column))
            {
                structure.ExecuteSql($"ALTER TABLE {Quote(table)} ADD COLUMN {Quote(column)} {definition}");
            }
        }

        private static string SqlType(TableAttributeNode attribute)
        {
            switch (attribute.Type)
            {
                case DataType.VarChar:
                case DataType.NVarChar:
                case DataType.Char:
                case DataType.NChar:
                    return $"VARCHAR({(attribute.Length > 0 ? attribute.Length : 255)})";
                case DataType.Integer:
                    return "INTEGER";
                case DataType.DateTime:
                    return "DATETIME";
                case DataType.Binary:
                    return "BLOB";
                default:
                    return attribute.Precision > 0 ? $"NUMBER({attribute.Precision},{attribute.Scale})" : "REAL";
            }
        }

        private static string Quote(string name) => "\"" + name.Replace("\"", "\"\"") + "\"";
    }
}
