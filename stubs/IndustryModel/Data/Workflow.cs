// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Workflow: a node of the document's workflow
// tree (a category or a workflow with its script), kept in the TB_WORKFLOW table.
namespace Autodesk.Map.IM.Data
{
    public class Workflow
    {
        internal Workflow(long id, string name, string caption)
        {
            ID = id;
            Name = name;
            Caption = caption;
        }

        public long ID { get; }

        public string Name { get; }

        public string Caption { get; }

        /// <summary>Where a workflow runs.</summary>
        public enum ExecutionTarget
        {
            Client,
            Server,
            Windows,
            Both,
            Application,
            StandAlone,
            All,
            Dialog,
            DesktopAndWeb,
            AtClient = Client,
            AtServer = Server,
        }
    }
}
