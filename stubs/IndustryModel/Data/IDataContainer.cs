// Stand-in for the Industry Model's Autodesk.Map.IM.Data.IDataContainer: something that carries the
// connection its data comes from (the event arguments of the feature rules).
namespace Autodesk.Map.IM.Data
{
    public interface IDataContainer
    {
        TBConnection Connection { get; }
    }
}
