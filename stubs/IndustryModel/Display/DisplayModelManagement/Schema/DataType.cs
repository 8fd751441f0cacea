// Stand-in for the symbol definition schema's DataType: the kinds of symbol parameters.
namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public enum DataType
    {
        Content,
        FontName,
        FontHeight,
        Bold,
        Italic,
        Underlined,
        Overlined,
        Justification,
        TextColor,
        FrameLineColor,
        FrameFillColor,
        HorizontalAlignment,
        VerticalAlignment,
        Angle,
    }
}
