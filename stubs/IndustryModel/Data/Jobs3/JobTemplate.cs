// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Jobs3.JobTemplate: a named template for jobs,
// a row of TB_JOB_TEMPLATE (ID, NAME), with the feature classes a job of it may edit and the user
// groups it is restricted for.
using System.Collections.Generic;
using Autodesk.Map.IM.Data.MetaData;

namespace Autodesk.Map.IM.Data.Jobs3
{
    [Field("ID", typeof(long), IsReadOnly = true, HasIndex = true, IndexIsUnique = true)]
    [Field("NAME", typeof(string))]
    public class JobTemplate : MetaDataEntry
    {
        private readonly List<FeatureClass> featureClasses = new List<FeatureClass>();

        public JobTemplate(TBConnection connection)
        {
            Connection = connection;
        }

        public TBConnection Connection { get; }

        public long ID => GetValueType("ID", 0L);

        public string Name
        {
            get => GetObject<string>("NAME");
            set => this["NAME"] = value;
        }

        public IEnumerable<FeatureClass> FeatureClasses => featureClasses;

        public void AddFeatureClass(FeatureClass featureClass) => featureClasses.Add(featureClass);

        public UserGroupRestrictionList UserGroupRestrictionList => new UserGroupRestrictionList(Connection, ID);

        public override string ToString() => Name;
    }
}
