// Stand-in for Excel's Microsoft.Office.Interop.Excel.Workbooks: opens a workbook file.
namespace Microsoft.Office.Interop.Excel
{
    public class Workbooks
    {
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password, object WriteResPassword,
            object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable, object Notify, object Converter,
            object AddToMru, object Local, object CorruptLoad) => new Workbook(Filename);

        /// <summary>A new workbook with one sheet.</summary>
        public Workbook Add(object Template = null) => new Workbook();
    }
}
