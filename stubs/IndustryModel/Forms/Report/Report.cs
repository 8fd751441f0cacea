// Stand-in for the Industry Model's report: a report template with parameters, saved as PDF.
namespace Autodesk.Map.IM.Forms.Report
{
    public class Report
    {
        public long ID { get; set; }

        public string Name { get; set; }

        public override string ToString() => Name;

        /// <summary>Opens the report's preview window (the host says which report it shows).</summary>
        public void PreView() => Autodesk.AutoCAD.EditorInput.Editor.Output.WriteLine($"Report preview: {Name}");
    }
}
