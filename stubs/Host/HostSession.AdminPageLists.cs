// The host's document administration, the list views of a page: the administrator selects the row
// of a list (061's symbol definitions) before clicking a button that works on the selected row, or
// double-clicks the row; the windows the double click opens take the answers that follow.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>
        /// ROW=text selects the row of the page's list view whose first column shows the text;
        /// OPENROW=text answers... selects it and double-clicks it. False for other words.
        /// </summary>
        private bool SelectListRow(Control page, IList<string> words, ref int i)
        {
            var choice = words[i].Split(new[] { '=' }, 2);
            if (choice.Length < 2 || (choice[0] != "ROW" && choice[0] != "OPENROW"))
            {
                return false;
            }
            var list = Descendants<ListView>(page).FirstOrDefault(l => l.Items.Cast<ListViewItem>().Any(r => r.Text == choice[1]))
                ?? throw new System.ArgumentException($"The page's lists have no row {choice[1]}.");
            list.Items.Cast<ListViewItem>().First(r => r.Text == choice[1]).Selected = true;
            output.WriteLine($"Selected row {choice[1]}");
            if (choice[0] == "OPENROW")
            {
                var answers = words.Skip(i + 1).TakeWhile(w => Descendants<Button>(page).All(b => b.Name != w) && !w.StartsWith("ROW=") && !w.StartsWith("OPENROW=")).ToList();
                i += answers.Count;
                var onDoubleClick = typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
                RunWithAnswers(answers, () => onDoubleClick.Invoke(list, new object[] { System.EventArgs.Empty }));
            }
            return true;
        }
    }
}
