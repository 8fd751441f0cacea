// Stand-in for the Industry Model's IDataContainer: something that holds a feature (the event arguments
// of a feature rule).
namespace Autodesk.Map.IM.Data
{
    public interface IDataContainer
    {
        Feature Feature { get; }
    }
}
