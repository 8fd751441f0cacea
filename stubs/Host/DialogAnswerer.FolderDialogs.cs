// Part of the host program: a folder dialog takes the next answer as the folder chosen, else it is
// cancelled.
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;

namespace Belderix.Host
{
    public sealed partial class DialogAnswerer
    {
        /// <summary>Answers the window when it is a folder dialog's (Mono's dialog form of a FolderBrowserDialog).</summary>
        private bool AnsweredFolderDialog(Form form)
        {
            if (!(form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) is FolderBrowserDialog dialog))
            {
                return false;
            }
            var folder = Editor.Answers.Count > 0 ? Editor.Answers.Dequeue() : null;
            output.WriteLine($"Folder dialog \"{dialog.Description}\": {folder ?? "cancelled"}");
            if (folder == null)
            {
                form.DialogResult = DialogResult.Cancel;
                return true;
            }
            typeof(FolderBrowserDialog).GetField("selectedPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dialog, folder);
            form.DialogResult = DialogResult.OK;
            return true;
        }
    }
}
