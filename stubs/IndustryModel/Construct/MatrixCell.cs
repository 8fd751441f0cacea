// Stand-in for the Industry Model's Autodesk.Map.IM.Construct.MatrixCell: one cell of a construction
// form's matrix, holding a text and perhaps a button.
using System;
using System.Drawing;

namespace Autodesk.Map.IM.Construct
{
    public class MatrixCell
    {
        public string Text { get; set; } = string.Empty;

        /// <summary>The number the form last wrote to the cell (its text shows it rounded).</summary>
        internal double Value { get; set; } = double.NaN;

        /// <summary>Whether the cell shows a button.</summary>
        public bool Button { get; set; }

        public bool Readonly { get; set; }

        public Color BackColor { get; set; }

        /// <summary>The icon the web client shows on the button.</summary>
        public string WebIconFilePath { get; set; }

        /// <summary>How the desktop shows the cell.</summary>
        public DesktopCell Desktop { get; } = new DesktopCell();

        public event EventHandler ButtonClick;

        /// <summary>Clicks the cell's button, as the user does.</summary>
        public void PerformButtonClick() => ButtonClick?.Invoke(this, EventArgs.Empty);

        public class DesktopCell
        {
            public DesktopButton Button { get; } = new DesktopButton();
        }

        public class DesktopButton
        {
            public Image Image { get; set; }

            public string Text { get; set; }
        }
    }
}
