// Stand-in for Excel's Microsoft.Office.Interop.Excel.Application: the Excel program, with its open
// workbooks.
namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public bool Visible { get; set; }

        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
        }
    }
}
