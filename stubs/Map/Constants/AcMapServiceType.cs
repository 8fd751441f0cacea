// Stand-in for Map 3D's Autodesk.Gis.Map.Constants.AcMapServiceType: the kinds of service that
// AcMapServiceFactory hands out (the values of MgServiceType).
namespace Autodesk.Gis.Map.Constants
{
    public enum AcMapServiceType
    {
        AcMapResourceService = OSGeo.MapGuide.MgServiceType.ResourceService,
    }
}
