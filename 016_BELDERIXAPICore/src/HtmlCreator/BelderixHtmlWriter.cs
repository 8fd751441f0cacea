/*
 * Renders a sequence of InformationTable objects as one HTML fragment. Write walks the tables in
 * order and appends what the static BuildHtmlTable returns for each one. BuildHtmlTable wraps an
 * h2 title and a table in a div, and writes all header rows as th cells before the body rows as td
 * cells. Cell text and titles go into the markup exactly as given.
 */
using System.Text;

namespace BELDERIX.API.Core.HtmlCreator
{
    public class BelderixHtmlWriter
    {
        public virtual string Write(IEnumerable<InformationTable> informationTables)
        {
            string html = "";

            foreach (var table in informationTables)
            {
                // For example, two tables give two div blocks back to back, and an empty sequence
                // gives an empty string.
                html += BuildHtmlTable(table.Title, table.HeaderRows, table.Rows);
            }
            return html;
        }

        public static string BuildHtmlTable(string title, IEnumerable<IEnumerable<string>> HeaderRows, IEnumerable<IEnumerable<string>> rows)
        {
            var htmlBuilder = new StringBuilder();

            htmlBuilder.AppendLine("<div>");

            htmlBuilder.AppendLine($"<h2>{title}</h2>");

            htmlBuilder.AppendLine("<table>");

            // html table header
            foreach (var headerData in HeaderRows)
            {
                htmlBuilder.AppendLine("<tr>");

                foreach (var data in headerData)
                {
                    htmlBuilder.AppendLine($"<th>{data}</th>");
                }
                htmlBuilder.AppendLine("</tr>");
            }

            // html table body
            foreach (var row in rows)
            {
                htmlBuilder.AppendLine("<tr>");

                foreach (var data in row)
                {
                    htmlBuilder.AppendLine($"<td>{data}</td>");
                }

                htmlBuilder.AppendLine("</tr>");
            }

            htmlBuilder.AppendLine("</table>");

            htmlBuilder.AppendLine("</div>");

            return htmlBuilder.ToString();
        }
    }
}
