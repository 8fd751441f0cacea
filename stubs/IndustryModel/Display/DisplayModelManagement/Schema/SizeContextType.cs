// Stand-in for the symbol definition schema's SizeContextType: whether a symbol's sizes are map units
// or sizes on the screen.
namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public enum SizeContextType
    {
        MappingUnits,
        DeviceUnits,
    }
}
