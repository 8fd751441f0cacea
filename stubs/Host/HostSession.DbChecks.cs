// The database maintenance of the host: running a check of a loaded part on the open document,
// and its repair where it offers one.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.DBMaintenance;
using Autodesk.Map.IM.DBMaintenance.Checks;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>
        /// DBCHECK CHECK [FIX] [answers...]: runs the check of that class (Analyze) and prints its
        /// results and messages; with FIX then runs its repair and prints what it did. Message
        /// boxes take the answers.
        /// </summary>
        [HostAction("DBCHECK")]
        public DatabaseCheck RunDatabaseCheck(IList<string> words)
        {
            var check = (DatabaseCheck)System.Activator.CreateInstance(LoadedType<DatabaseCheck>(words[0]));
            check.Document = Document;
            check.Connection = Document.Connection;
            var fix = words.Count > 1 && words[1] == "FIX";
            var statusDisplay = new ConsoleStatusDisplay(false);
            output.WriteLine($"Check {check.Title}");
            if (!check.IsSupported)
            {
                output.WriteLine("  The check is not supported for this document.");
                return check;
            }
            RunWithAnswers(words.Skip(fix ? 2 : 1), () =>
            {
                if (Try(check.GetType(), () => check.Analyze(statusDisplay)))
                {
                    output.WriteLine($"  {string.Join(" | ", check.ResultsTitle ?? new string[0])}");
                    check.Results.ForEach(r => output.WriteLine($"  {r}"));
                }
                if (fix && check is IFixable fixable && Try(check.GetType(), () => fixable.Fix(statusDisplay)))
                {
                    output.WriteLine($"Fixed: {fixable.FixedIssues?.ToString() ?? "-"}");
                }
                check.Messages.ForEach(m => output.WriteLine($"  {m}"));
            });
            return check;
        }
    }
}
