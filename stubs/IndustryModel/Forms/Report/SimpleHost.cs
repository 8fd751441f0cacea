// Stand-in for the Industry Model's host of the simple report engine: where the engine renders its
// files before they are saved.
namespace Autodesk.Map.IM.Forms.Report
{
    public class SimpleHost
    {
        public string TempDirectory { get; private set; } = System.IO.Path.GetTempPath();

        public void SetTempDirectory(string directory) => TempDirectory = directory;
    }
}
