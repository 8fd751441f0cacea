// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Sys.UserGroupWorkspace: a workspace a user
// group may open; its group is null when the id names none.
using System;

namespace Autodesk.Map.IM.Data.Sys
{
    public class UserGroupWorkspace
    {
        internal UserGroupWorkspace(Guid userGroupId, Guid workspaceId, UserGroup userGroup)
        {
            UserGroupID = userGroupId;
            WorkspaceID = workspaceId;
            UserGroup = userGroup;
        }

        public Guid UserGroupID { get; }

        public Guid WorkspaceID { get; }

        public UserGroup UserGroup { get; }
    }
}
