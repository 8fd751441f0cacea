// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Sys.UserGroup: a group of users.
using System;
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data.Sys
{
    public class UserGroup
    {
        internal UserGroup(Guid id, string name)
        {
            ID = id;
            Name = name;
        }

        public Guid ID { get; }

        public string Name { get; }

        public List<User> Users { get; } = new List<User>();
    }
}
