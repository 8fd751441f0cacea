// Stand-in for Map 3D's Autodesk.Gis.Map.Platform.AcMapLayerGroup: a layer group of the drawing's map.
using OSGeo.MapGuide;

namespace Autodesk.Gis.Map.Platform
{
    public class AcMapLayerGroup : MgLayerGroup
    {
        public AcMapLayerGroup(string name)
            : base(name)
        {
        }
    }
}
