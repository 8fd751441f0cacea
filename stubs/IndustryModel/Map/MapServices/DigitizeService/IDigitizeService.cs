// Stand-in for the Industry Model's IDigitizeService: the service that digitizes features in the map.
namespace Autodesk.Map.IM.Map.MapServices.DigitizeService
{
    public interface IDigitizeService : Autodesk.Map.IM.Services.IService
    {
    }
}
