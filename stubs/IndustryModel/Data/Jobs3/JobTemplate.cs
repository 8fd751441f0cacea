// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Jobs3.JobTemplate: a named template for jobs,
// with the feature classes a job of it may edit.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Data.Jobs3
{
    public class JobTemplate
    {
        private readonly List<FeatureClass> featureClasses = new List<FeatureClass>();

        public JobTemplate(TBConnection connection)
        {
            Connection = connection;
        }

        public TBConnection Connection { get; }

        public string Name { get; set; }

        public IEnumerable<FeatureClass> FeatureClasses => featureClasses;

        public void AddFeatureClass(FeatureClass featureClass) => featureClasses.Add(featureClass);
    }
}
