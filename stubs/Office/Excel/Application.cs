// Stand-in for Excel's Microsoft.Office.Interop.Excel.Application: the Excel program, with its open
// workbooks.
namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public bool Visible { get; set; }

        /// <summary>Whether Excel asks before overwriting a file (the stand-in never asks).</summary>
        public bool DisplayAlerts { get; set; } = true;

        /// <summary>The handle of Excel's main window; the stand-in has no window.</summary>
        public int Hwnd => 0;

        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
        }
    }
}
