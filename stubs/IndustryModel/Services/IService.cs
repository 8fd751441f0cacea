// Stand-in for the Industry Model's IService: a service the application holds.
namespace Autodesk.Map.IM.Services
{
    public interface IService
    {
    }
}
