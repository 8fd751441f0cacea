// Stand-in for AutoCAD's Autodesk.AutoCAD.Runtime.IExtensionApplication: the host calls
// Initialize when it loads the assembly and Terminate when it closes.
namespace Autodesk.AutoCAD.Runtime
{
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }
}
