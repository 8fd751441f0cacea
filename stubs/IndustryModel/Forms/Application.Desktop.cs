// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Application, its desktop: the main window
// and the folder for temporary files.
namespace Autodesk.Map.IM.Forms
{
    public partial class Application
    {
        public Desktop.DesktopWindow Desktop { get; } = new Desktop.DesktopWindow();

        public string TempDirectory => System.IO.Path.GetTempPath();
    }
}
