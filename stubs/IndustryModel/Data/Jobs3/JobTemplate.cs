// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Jobs3.JobTemplate: a template new jobs are
// made from, a row of TB_JOB_TEMPLATE (ID, NAME), with the user groups it is restricted for.
using Autodesk.Map.IM.Data.MetaData;

namespace Autodesk.Map.IM.Data.Jobs3
{
    [Field("ID", typeof(long), IsReadOnly = true, HasIndex = true, IndexIsUnique = true)]
    [Field("NAME", typeof(string))]
    public class JobTemplate : MetaDataEntry
    {
        private readonly TBConnection connection;

        internal JobTemplate(TBConnection connection)
        {
            this.connection = connection;
        }

        public long ID => GetValueType("ID", 0L);

        public string Name => GetObject<string>("NAME");

        public UserGroupRestrictionList UserGroupRestrictionList => new UserGroupRestrictionList(connection, ID);

        public override string ToString() => Name;
    }
}
