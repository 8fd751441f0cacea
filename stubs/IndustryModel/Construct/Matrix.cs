// Stand-in for the Industry Model's matrix (grid) of a construction form: its size, look and context menu.
using System.Windows.Forms;

namespace Autodesk.Map.IM.Construct
{
    public class Matrix
    {
        public int RowCount { get; set; }

        public int ColCount { get; set; }

        public Forms.Menu ContextMenu { get; set; }

        public BorderStyle BorderStyle { get; set; }

        public int Height { get; set; }
    }
}
