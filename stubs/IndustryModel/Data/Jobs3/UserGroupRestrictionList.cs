// Stand-in for the Industry Model's user group restrictions of a job template: the rows of
// TB_JOB_TEMPLATE_RESTRICTION (JOB_TEMPLATE_ID, USER_GROUP_ID).
using Autodesk.Map.IM.Data.Sys;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Jobs3
{
    public class UserGroupRestrictionList
    {
        private readonly TBConnection connection;
        private readonly long templateId;

        internal UserGroupRestrictionList(TBConnection connection, long templateId)
        {
            this.connection = connection;
            this.templateId = templateId;
        }

        /// <summary>Whether the template is restricted for the user group.</summary>
        public bool ContainsUserGroup(UserGroup group)
        {
            if (!connection.ExistsTable("TB_JOB_TEMPLATE_RESTRICTION"))
            {
                return false;
            }
            using (var command = new SqliteCommand("SELECT COUNT(*) FROM TB_JOB_TEMPLATE_RESTRICTION WHERE JOB_TEMPLATE_ID = @template AND USER_GROUP_ID = @group", connection.Database))
            {
                command.Parameters.AddWithValue("@template", templateId);
                command.Parameters.AddWithValue("@group", group.ID.ToString());
                return (long)command.ExecuteScalar() > 0;
            }
        }
    }
}
