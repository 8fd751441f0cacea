// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices.CommandEventHandler.
namespace Autodesk.AutoCAD.ApplicationServices
{
    public delegate void CommandEventHandler(object sender, CommandEventArgs e);
}
