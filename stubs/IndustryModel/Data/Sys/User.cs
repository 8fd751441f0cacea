// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Sys.User: a user of the installation.
using System;

namespace Autodesk.Map.IM.Data.Sys
{
    public class User
    {
        public User(Guid id, string name)
        {
            ID = id;
            Name = name;
        }

        public Guid ID { get; }

        public string Name { get; }

        public bool IsAdmin { get; set; }
    }
}
