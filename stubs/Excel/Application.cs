// Stand-in for LateBindingApi.Excel.Application: the Excel application. Made visible, it shows its
// workbooks: the stand-in prints each sheet's filled cells, row by row, to the console.
using System;
using System.Linq;

namespace LateBindingApi.Excel
{
    public class Application
    {
        private bool visible;

        public Workbooks Workbooks { get; } = new Workbooks();

        public bool ScreenUpdating { get; set; }

        public bool Visible
        {
            get => visible;
            set
            {
                visible = value;
                if (value)
                {
                    foreach (var sheet in Workbooks.SelectMany(w => w.Worksheets))
                    {
                        Console.Out.Write(sheet.ToText());
                    }
                }
            }
        }
    }
}
