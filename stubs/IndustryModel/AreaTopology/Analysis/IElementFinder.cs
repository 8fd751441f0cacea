// Stand-in for the Industry Model's Autodesk.Map.IM.AreaTopology.Analysis.IElementFinder: finds the
// elements of an area topology that belong to its polygons.
using System;
using System.Collections.Generic;

namespace Autodesk.Map.IM.AreaTopology.Analysis
{
    public interface IElementFinder : IDisposable
    {
        ICollection<long> CentroidsFidsInside(ICollection<long> polygonFids);

        ICollection<long> LineFidsBordering(ICollection<long> polygonFids);
    }
}
