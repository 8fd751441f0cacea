// The host's document administration, pages laid out without tool strips: the administrator
// chooses an item of a plain combo box and clicks a plain button; windows the click shows (not
// modally) take the answers that follow, as the user fills them in.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>
        /// Words of DOCADMIN: COMBO=text chooses the item of a combo box of the page, TEXTBOX=text
        /// types the text into a text box; BUTTON answers... clicks a button of the page and fills
        /// the windows it shows without waiting. False when the word is none of these.
        /// </summary>
        private bool UseAdminPageControl(Control page, IList<string> words, ref int i)
        {
            var choice = words[i].Split(new[] { '=' }, 2);
            if (choice.Length == 2 && Descendants<TextBox>(page).FirstOrDefault(c => c.Name == choice[0]) is TextBox box)
            {
                box.Text = choice[1];
                output.WriteLine($"{box.Name} = {choice[1]}");
                return true;
            }
            if (choice.Length == 2 && Descendants<ComboBox>(page).FirstOrDefault(c => c.Name == choice[0]) is ComboBox combo)
            {
                combo.SelectedItem = combo.Items.Cast<object>().FirstOrDefault(o => o.ToString() == choice[1]) ?? throw new ArgumentException($"{combo.Name} has no item {choice[1]}.");
                output.WriteLine($"{combo.Name} = {choice[1]}");
                return true;
            }
            var word = words[i];
            if (!(Descendants<Button>(page).FirstOrDefault(b => b.Name == word) is Button button))
            {
                return false;
            }
            output.WriteLine($"Clicked {button.Name}");
            var answers = words.Skip(i + 1).TakeWhile(w => Descendants<Button>(page).All(b => b.Name != w) && !string.Equals(w, "TICK", StringComparison.OrdinalIgnoreCase)).ToList();
            var openBefore = System.Windows.Forms.Application.OpenForms.Cast<Form>().ToList();
            RunWithAnswers(answers, () =>
            {
                button.PerformClick();
                foreach (var form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Except(openBefore).Where(f => f.Visible && !f.Modal).ToList())
                {
                    DialogAnswerer.FillShownWindow(form, output);
                }
            });
            return true;
        }
    }
}
