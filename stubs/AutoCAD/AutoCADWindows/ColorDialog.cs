// Stand-in for AutoCAD's Autodesk.AutoCAD.Windows.ColorDialog: the colour chooser; the stand-in shows
// the WinForms colour dialog and answers its colour as a true colour.
using System.Windows.Forms;
using Autodesk.AutoCAD.Colors;

namespace Autodesk.AutoCAD.Windows
{
    public class ColorDialog
    {
        public Color Color { get; set; } = Color.FromRgb(255, 255, 255);

        public DialogResult ShowDialog()
        {
            using (var dialog = new System.Windows.Forms.ColorDialog { Color = Color.ColorValue })
            {
                var result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    Color = Color.FromRgb(dialog.Color.R, dialog.Color.G, dialog.Color.B);
                }
                return result;
            }
        }
    }
}
