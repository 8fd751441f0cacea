// Stand-in for the Industry Model's Autodesk.Map.IM.Data.TBConnection: its job templates.
namespace Autodesk.Map.IM.Data
{
    public partial class TBConnection
    {
        private Jobs3.JobTemplateList jobTemplates;

        public Jobs3.JobTemplateList JobTemplates => jobTemplates ?? (jobTemplates = new Jobs3.JobTemplateList(this));
    }
}
