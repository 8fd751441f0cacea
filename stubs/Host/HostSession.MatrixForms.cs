// The host's construction (COGO) forms: the user works in the open matrix form (Autodesk.Map.IM.Construct.MatrixForm):
// types into its cells, clicks the buttons of cells and of the form, and its menu items.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Construct;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>
        /// MATRIX CLICK [answers...]...: in the construction form open last, "Row|Column=text" types the
        /// text into the cell and presses Return; "Row|Column" clicks the cell's button; $NAME clicks a
        /// button of the form; "MENU/ITEM" an item of its menu. The words after a click answer the
        /// prompts it opens. Prints the matrix and the information line afterwards.
        /// </summary>
        [HostAction("MATRIX")]
        public void WorkInMatrixForm(IList<string> words)
        {
            var form = System.Windows.Forms.Application.OpenForms.OfType<MatrixForm>().LastOrDefault()
                ?? throw new InvalidOperationException("No construction form is open.");
            var isClick = new Func<string, bool>(w => w.StartsWith("$") || w.Contains('/') || w.Contains('|'));
            for (var i = 0; i < words.Count; i++)
            {
                if (!isClick(words[i]))
                {
                    continue;
                }
                var answers = words.Skip(i + 1).TakeWhile(w => !isClick(w));
                output.WriteLine($"Clicked {words[i]}");
                if (words[i].StartsWith("$"))
                {
                    var button = form.Controls.Find(words[i].Substring(1), true).OfType<System.Windows.Forms.Button>().FirstOrDefault()
                        ?? throw new ArgumentException($"The form has no button {words[i]}.");
                    RunWithAnswers(answers, button.PerformClick);
                }
                else if (words[i].Contains('|'))
                {
                    var cell = words[i].Split(new[] { '|', '=' }, 3);
                    int row = form.RowKey(cell[0]), column = form.ColumnKey(cell[1]);
                    RunWithAnswers(answers, cell.Length > 2 ? () => form.EnterText(row, column, cell[2]) : (Action)form.GetCell(row, column).PerformButtonClick);
                }
                else
                {
                    var path = words[i].Split('/');
                    var item = path.Aggregate((Autodesk.Map.IM.Forms.MenuItem)null, (parent, text) =>
                        (parent?.MenuItems ?? form.Menu.MenuItems).OfType<Autodesk.Map.IM.Forms.MenuItem>().FirstOrDefault(m => m.Text?.Replace("&", string.Empty) == text)
                        ?? throw new ArgumentException($"The form's menu has no item {words[i]}."));
                    RunWithAnswers(answers, item.PerformClick);
                }
            }
            output.WriteLine($"Form {form.Text}");
            foreach (var line in form.MatrixLines())
            {
                output.WriteLine("  " + line);
            }
        }
    }
}
