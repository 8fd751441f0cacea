// Stand-in for what the Industry Model's tree explorer categories, statements and definitions share:
// an id, a name, and Update (the stand-in keeps them in memory, so an update has nothing to write).
namespace Autodesk.Map.IM.Data.Explorer
{
    public abstract class TreeObject
    {
        protected TreeObject(TreeExplorer explorer, long id, string name)
        {
            Explorer = explorer;
            ID = id;
            Name = name;
        }

        public TreeExplorer Explorer { get; }

        public long ID { get; }

        public string Name { get; set; }

        public void Update()
        {
        }
    }
}
