// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.LayerTableRecord: a layer.
using Autodesk.AutoCAD.Colors;

namespace Autodesk.AutoCAD.DatabaseServices
{
    /// <summary>
    /// Unlike AutoCAD's layers, this keeps no frozen state, linetype or lineweight.
    /// </summary>
    public class LayerTableRecord : SymbolTableRecord
    {
        public Color Color { get; set; } = Color.FromColorIndex(ColorMethod.ByAci, 7);

        public string Description { get; set; } = string.Empty;

        public bool IsOff { get; set; }

        public bool IsLocked { get; set; }
    }
}
