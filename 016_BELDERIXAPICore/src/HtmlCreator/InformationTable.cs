/*
 * An immutable holder read by the HTML writer: a title plus header rows and body rows, each row a
 * sequence of cell strings. The constructor stores the given references without checking them.
 */
namespace BELDERIX.API.Core.HtmlCreator
{
    public sealed class InformationTable
    {
        public string Title { get; private set; }
        public IEnumerable<IEnumerable<string>> HeaderRows { get; private set; }
        public IEnumerable<IEnumerable<string>> Rows { get; private set; }

        public InformationTable(string title, IEnumerable<IEnumerable<string>> headerRows, IEnumerable<IEnumerable<string>> rows)
        {
            Title = title;
            HeaderRows = headerRows;
            Rows = rows;
        }
    }
}
