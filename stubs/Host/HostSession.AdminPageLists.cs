// The host's document administration, the list views of a page: the administrator selects the row
// of a list (061's symbol definitions) before clicking a button that works on the selected row.
using System.Linq;
using System.Windows.Forms;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>ROW=text selects the row of the page's list view whose first column shows the text; false for other words.</summary>
        private bool SelectListRow(Control page, string word)
        {
            if (!word.StartsWith("ROW="))
            {
                return false;
            }
            var text = word.Substring(4);
            var item = Descendants<ListView>(page).SelectMany(l => l.Items.Cast<ListViewItem>()).FirstOrDefault(i => i.Text == text)
                ?? throw new System.ArgumentException($"The page's lists have no row {text}.");
            item.Selected = true;
            output.WriteLine($"Selected row {text}");
            return true;
        }
    }
}
