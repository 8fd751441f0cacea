// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Sys.UserGroup: a group of users.
namespace Autodesk.Map.IM.Data.Sys
{
    public class UserGroup
    {
        internal UserGroup(long id, string name)
        {
            ID = id;
            Name = name;
        }

        public long ID { get; }

        public string Name { get; }
    }
}
