// Stand-in for AutoCAD's Autodesk.AutoCAD.Geometry.DoubleCollection: an ordered, growable list of double values.
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.Geometry
{
    public class DoubleCollection : Collection<double>
    {
    }
}
