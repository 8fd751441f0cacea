// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.ApplicationMenuType: the host's main menus
// (the MDI menu of the stand-alone desktop, the AutoCAD menu in AutoCAD Map 3D).
namespace Autodesk.Map.IM.Forms
{
    public enum ApplicationMenuType
    {
        Mdi,
        AutoCAD,
    }
}
