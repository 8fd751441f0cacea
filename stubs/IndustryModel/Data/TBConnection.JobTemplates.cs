// Stand-in for the Industry Model's Autodesk.Map.IM.Data.TBConnection: whether the document works
// with jobs (it has the TB_JOB table) and its job templates.
namespace Autodesk.Map.IM.Data
{
    public partial class TBConnection
    {
        private Jobs3.JobTemplateList jobTemplates;

        public bool IsJobEnabled => ExistsTable("TB_JOB");

        public Jobs3.JobTemplateList JobTemplates => jobTemplates ?? (jobTemplates = new Jobs3.JobTemplateList(this));
    }
}
