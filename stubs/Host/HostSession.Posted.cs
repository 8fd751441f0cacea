// The host's command line between commands: what a drawing's SendStringToExecute queued is typed
// once the running command has ended, with the host going idle before each queued string; then
// those of another drawing, which comes to the front.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.EditorInput;
using AcApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Belderix.Host
{
    public partial class HostSession
    {
        private bool runningPosted;

        /// <summary>
        /// Types the strings queued on the active drawing, as AutoCAD does after a command: blanks
        /// and line breaks end words (a quoted text is one word), the first word is a command (a
        /// leading "_" or "." is the prefix for the global or built-in name) and the words its
        /// prompts leave over are typed after it; AutoLISP's (command "..." ...) types its texts; an
        /// unknown word is reported and skipped, Escape is dropped.
        /// </summary>
        public void RunPostedStrings()
        {
            if (runningPosted)
            {
                return;
            }
            runningPosted = true;
            try
            {
                while (true)
                {
                    AcApplication.RaiseIdle();
                    var document = AcApplication.DocumentManager.MdiActiveDocument;
                    if (document == null || document.PostedStrings.Count == 0)
                    {
                        // A drawing's queued strings run once it comes to the front.
                        document = AcApplication.DocumentManager.Cast<Autodesk.AutoCAD.ApplicationServices.Document>().FirstOrDefault(d => d.PostedStrings.Count > 0);
                        if (document == null)
                        {
                            break;
                        }
                        AcApplication.DocumentManager.MdiActiveDocument = document;
                    }
                    var typed = Regex.Replace(document.PostedStrings.Dequeue(), "\\(command((?:\\s+\"[^\"]*\")*)\\s*\\)", "$1");
                    var words = Regex.Matches(typed, "\"[^\"]*\"|[^\\s\\x1B]+").Cast<Match>().Select(m => m.Value).ToList();
                    while (words.Count > 0)
                    {
                        words[0] = words[0].Trim('"').TrimStart('_', '.');
                        var isCommand = Commands.ContainsKey(words[0]);
                        var isHostAction = !isCommand && HostAction(words[0]) != null;
                        Execute(string.Join(" ", words));
                        words = isCommand ? Editor.Answers.ToList() : isHostAction ? new List<string>() : words.Skip(1).ToList();
                    }
                }
            }
            finally
            {
                runningPosted = false;
            }
        }
    }
}
