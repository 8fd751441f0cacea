// Part of the host program: a window a part shows without waiting for it (Show, not ShowDialog)
// takes the next answers as a modal one does; before it closes, its read-only text boxes (results)
// are printed.
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Belderix.Host
{
    public sealed partial class DialogAnswerer
    {
        public static void FillShownWindow(Form form, TextWriter output)
        {
            form.FormClosing += (sender, e) =>
            {
                foreach (var box in Controls(form).OfType<TextBox>().Where(b => b.ReadOnly))
                {
                    output.WriteLine($"Window \"{form.Text}\": {box.Name}:");
                    output.WriteLine(box.Text.TrimEnd());
                }
            };
            using (var answerer = new DialogAnswerer(output))
            {
                answerer.FillWindow(form);
            }
        }
    }
}
