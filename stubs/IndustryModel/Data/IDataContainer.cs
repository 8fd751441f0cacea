// Stand-in for the Industry Model's Autodesk.Map.IM.Data.IDataContainer: what holds data handed to a
// plug-in (the event arguments of a feature rule are one).
namespace Autodesk.Map.IM.Data
{
    public interface IDataContainer
    {
    }
}
