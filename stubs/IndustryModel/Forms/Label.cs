// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Label: a text on a feature class form.
namespace Autodesk.Map.IM.Forms
{
    public class Label : DialogControls.Control
    {
        public Label(string name)
            : base(name)
        {
        }

        public string Text { get; set; } = string.Empty;

        public string ToolTipText { get; set; } = string.Empty;

        public System.Drawing.Color ForeColor { get; set; } = System.Drawing.Color.Black;

        /// <summary>The label's control on the desktop form.</summary>
        public System.Windows.Forms.Label Desktop { get; } = new System.Windows.Forms.Label();
    }
}
