// The host's document administration, the Reset of a page: the administrator has the page's values
// read again (069's import page fills its document and NB-Ident lists there); the messages a page
// writes into its text boxes are printed.
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Forms.Desktop;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>Word of DOCADMIN: RESET raises the page's Reset. False for other words.</summary>
        private bool ResetAdminPage(DocumentAdminPage page, IList<string> words, int i)
        {
            if (!string.Equals(words[i], "RESET", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            page.RaiseReset();
            output.WriteLine("Reset the page");
            return true;
        }

        /// <summary>Prints the lines of the page's rich text boxes (the messages of its jobs).</summary>
        private void PrintPageMessages(DocumentAdminPage page)
        {
            foreach (var box in Descendants<System.Windows.Forms.RichTextBox>(page))
            {
                foreach (var line in box.Lines)
                {
                    output.WriteLine($"  {line}");
                }
            }
        }
    }
}
