// Stand-in for the Industry Model's Autodesk.Map.IM.Update.Xml.VersionGraph: the versions of an XML
// data model, merged into the full model. Load reads a data model file (the format of
// XmlBasedDocumentStructureUpdatePlugIn: <DataModel Code="..."><Version Number="..."><Table Name="...">
// <Column Name="..." Type="SQL type"/></Table></Version></DataModel>); each Version is an update version
// with its tables.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Map.IM.Data;

namespace Autodesk.Map.IM.Update.Xml
{
    public class VersionGraph
    {
        private readonly UpdateVersionNode full = new UpdateVersionNode();

        /// <summary>The model as all its versions together define it.</summary>
        public UpdateVersionNode GetFullVersion(bool includeDeleted, bool includeOptional, bool includeConventional) => full;

        /// <summary>The code of the data model the versions belong to.</summary>
        public DMCodeNumber DataModelCode { get; set; }

        public string CaptionPrefixFallback { get; set; }

        public string Description { get; set; }

        /// <summary>The versions, in order.</summary>
        public List<UpdateVersionNode> UpdateVersions { get; } = new List<UpdateVersionNode>();

        /// <summary>The versions of the data model file in the stream.</summary>
        public static VersionGraph Load(Stream stream)
        {
            var root = XDocument.Load(stream).Root;
            var graph = new VersionGraph
            {
                DataModelCode = (string)root.Attribute("Code") is string code ? new DMCodeNumber(code) : null,
                Description = (string)root.Attribute("Description"),
            };
            foreach (var version in root.Elements("Version"))
            {
                var node = new UpdateVersionNode { Version = System.Version.Parse((string)version.Attribute("Number")) };
                node.Description.Text = (string)version.Attribute("Description");
                foreach (var table in version.Elements("Table"))
                {
                    var tableNode = new TableNode { Name = (string)table.Attribute("Name") };
                    tableNode.Columns.AddRange(table.Elements("Column").Select(c => new KeyValuePair<string, string>((string)c.Attribute("Name"), (string)c.Attribute("Type"))));
                    node.Tables.Add(tableNode);
                }
                graph.UpdateVersions.Add(node);
            }
            return graph;
        }
    }
}
