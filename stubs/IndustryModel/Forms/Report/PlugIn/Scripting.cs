// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Report.PlugIn.Scripting: a report plug-in
// whose public methods the report's expressions call; the report engine gives it the document.
namespace Autodesk.Map.IM.Forms.Report.PlugIn
{
    public abstract class Scripting
    {
        public Document Document { get; set; }

        /// <summary>The document's connection.</summary>
        public Data.TBConnection Connection => Document?.Connection;

        /// <summary>The record the report (its section) is bound to; the report engine sets it.</summary>
        public ReportRecord ParentRecord { get; set; }
    }
}
