// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.Curve: the entities that are lines or
// curves.
namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class Curve : Entity
    {
    }
}
