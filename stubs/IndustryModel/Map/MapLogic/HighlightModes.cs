// Stand-in for the Industry Model's Autodesk.Map.IM.Map.MapLogic.HighlightModes: how highlighted
// features join those already highlighted (the Replace kinds and Set clear them first).
namespace Autodesk.Map.IM.Map.MapLogic
{
    public enum HighlightModes
    {
        Graphics,
        Visible,
        HighlightIn,
        Replace,
        igeHighlightReplace,
        Set,
        Features,
        Both,
        Show,
        Active,
        FlashSelectionNonPersisting,
        HighlightAll,
        AddHighlight,
        Central,
        DisplayObject,
    }
}
