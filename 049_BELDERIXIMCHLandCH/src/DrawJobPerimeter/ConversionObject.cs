/*
 * Groups a Perimeter, an AcPolyline and a JobPerimeter into one object that has only these three
 * settable properties and no logic.
 */
using BELDERIX.AC.API;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.SpatialOperations;
using BELDERIX.AC.API.Entities;
using Autodesk.Map.IM.Data.Geometries;
using Autodesk.Map.IM.AreaTopology;

namespace BELDERIX.IM.CH.LandCH.DrawJobPerimeter
{
    internal class ConversionObject
    {
        internal Perimeter perimeter { get; set; }

        internal AcPolyline polyline { get; set; }

        internal JobPerimeter jobPerimeter { get; set; }
    }

}
