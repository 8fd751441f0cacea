// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Explorer.TreeItem: an item of a tree explorer
// group (a feature class, topic, domain, label definition...), a row of TB_EXPLORER_ITEM once added.
namespace Autodesk.Map.IM.Data.Explorer
{
    public class TreeItem
    {
        public TreeItem(TreeExplorer treeExplorer, long key)
        {
            TreeExplorer = treeExplorer;
            Key = key;
        }

        public TreeExplorer TreeExplorer { get; }

        public long ID { get; internal set; }

        /// <summary>The id of what the item shows, e.g. the feature class id.</summary>
        public long Key { get; }

        public string Name { get; set; }

        public string Caption { get; set; }

        public long CategoryID { get; set; }

        public long GroupDefID { get; set; }

        public long StatementID { get; set; }

        public string WhereClause { get; set; }

        /// <summary>The item's node types (TB_EXPLORER_ITEM.NODETYPES, comma-separated).</summary>
        public string[] NodeTypesAsStringArray { get; internal set; } = new string[0];

        /// <summary>Whether the item shows a feature class of the document (one of that name).</summary>
        public bool IsFeatureClass => TreeExplorer.Connection.FeatureClasses[Name] != null;
    }
}
