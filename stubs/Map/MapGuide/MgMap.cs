// Stand-in for MapGuide's OSGeo.MapGuide.MgMap: a map with its layers, seen in the active drawing's
// view. Its view scale is the view's height (VIEWSIZE, in metres) over the height of the screen
// (SCREENSIZE, in pixels at 96 dpi).
using Autodesk.AutoCAD.Geometry;
using AcApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace OSGeo.MapGuide
{
    public class MgMap
    {
        private const double MetresPerPixel = 0.0254 / 96;

        private readonly MgLayerCollection layers = new MgLayerCollection();

        public MgLayerCollection GetLayers() => layers;

        private readonly MgLayerGroupCollection layerGroups = new MgLayerGroupCollection();

        public MgLayerGroupCollection GetLayerGroups() => layerGroups;

        public double GetViewScale() => (double)AcApplication.GetSystemVariable("VIEWSIZE") / ScreenHeight();

        /// <summary>Zooms the view about its centre to the scale.</summary>
        public void SetViewScale(double scale) => AcApplication.SetSystemVariable("VIEWSIZE", scale * ScreenHeight());

        private static double ScreenHeight() => ((Point2d)AcApplication.GetSystemVariable("SCREENSIZE")).Y * MetresPerPixel;
    }
}
