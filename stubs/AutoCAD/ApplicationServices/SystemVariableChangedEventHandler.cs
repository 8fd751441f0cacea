// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices.SystemVariableChangedEventHandler.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public delegate void SystemVariableChangedEventHandler(object sender, SystemVariableChangedEventArgs e);
}
