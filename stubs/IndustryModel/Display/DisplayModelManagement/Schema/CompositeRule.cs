// Stand-in for the layer definition schema's CompositeRule: the features its filter selects (all when
// empty) are drawn with its symbolization.
namespace Autodesk.Map.IM.Display.DisplayModelManagement.Schema
{
    public class CompositeRule
    {
        public string Filter { get; set; }

        public CompositeSymbolization CompositeSymbolization { get; set; }
    }
}
