// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Sys.UserGroupWorkspaces: the workspaces of
// the user groups of the system database.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data.Sys
{
    public class UserGroupWorkspaces : IEnumerable<UserGroupWorkspace>
    {
        private readonly List<UserGroupWorkspace> links;

        internal UserGroupWorkspaces(SysConnection connection)
        {
            var groups = connection.UserGroups;
            links = connection.Read("TB_USERGROUP_WORKSPACE", "SELECT USERGROUP_ID, WORKSPACE_ID FROM TB_USERGROUP_WORKSPACE")
                .Select(row => new { Group = new Guid(Convert.ToString(row[0])), Workspace = new Guid(Convert.ToString(row[1])) })
                .Select(l => new UserGroupWorkspace(l.Group, l.Workspace, groups[l.Group])).ToList();
        }

        public IEnumerator<UserGroupWorkspace> GetEnumerator() => links.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
