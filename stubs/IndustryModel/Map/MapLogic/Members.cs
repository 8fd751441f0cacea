// Stand-in for the Industry Model's Members: the map functions whose availability can be asked.
namespace Autodesk.Map.IM.Map.MapLogic
{
    public enum Members
    {
        WriteMessage,
        MapInterface,
        MapSelection,
        Labels,
    }
}
