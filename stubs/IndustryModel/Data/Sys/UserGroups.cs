// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Sys.UserGroups: the user groups of the
// system database with their members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data.Sys
{
    public class UserGroups : IEnumerable<UserGroup>
    {
        private readonly List<UserGroup> groups;

        internal UserGroups(SysConnection connection)
        {
            var users = connection.Users;
            var members = connection.Read("TB_USERGROUP_USER", "SELECT USERGROUP_ID, USER_ID FROM TB_USERGROUP_USER");
            groups = connection.Read("TB_USERGROUP", "SELECT ID, NAME FROM TB_USERGROUP").Select(row => new UserGroup(new Guid(Convert.ToString(row[0])), Convert.ToString(row[1]))).ToList();
            foreach (var group in groups)
            {
                group.Users.AddRange(members.Where(m => new Guid(Convert.ToString(m[0])) == group.ID).Select(m => users[new Guid(Convert.ToString(m[1]))]).Where(u => u != null));
            }
        }

        /// <summary>The group with that id, or null.</summary>
        public UserGroup this[Guid id] => groups.FirstOrDefault(g => g.ID == id);

        public IEnumerator<UserGroup> GetEnumerator() => groups.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
