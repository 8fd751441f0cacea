// Stand-in for LateBindingApi.Excel.Workbooks: the open workbooks of the application.
using System.Collections.Generic;

namespace LateBindingApi.Excel
{
    public class Workbooks : List<Workbook>
    {
        /// <summary>Adds a new workbook with one empty sheet (the template argument is ignored).</summary>
        public Workbook Add(object template)
        {
            var workbook = new Workbook();
            base.Add(workbook);
            return workbook;
        }
    }
}
