// Stand-in for Autodesk.Windows.TaskDialog (kept beside the IM's WPF controls, whose DialogButton its
// Show answers with): a dialog defined under a key in a XAML resource dictionary. WPF does not run here,
// so the host asks the question by the dialog's key and the texts given for it.
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms.WpfControls;

namespace Autodesk.Windows
{
    public class TaskDialog
    {
        private readonly string key;
        private readonly Dictionary<string, string> keyValueMap;

        private TaskDialog(string key, Dictionary<string, string> keyValueMap)
        {
            this.key = key;
            this.keyValueMap = keyValueMap ?? new Dictionary<string, string>();
        }

        /// <summary>The dialog stored under the key in the resource dictionary at source, its texts replaced by the map.</summary>
        public static TaskDialog CreateFromFile(System.Uri source, string key, Dictionary<string, string> keyValueMap) =>
            new TaskDialog(key, keyValueMap);

        /// <summary>Shows the dialog; the button the user chose.</summary>
        public DialogButton Show()
        {
            var texts = string.Join(" ", keyValueMap.Values.Where(v => !string.IsNullOrEmpty(v)));
            var answer = Autodesk.AutoCAD.EditorInput.Editor.NextAnswer($"TaskDialog \"{key}\": {texts} [Yes/No]:")?.TrimStart('_').ToUpperInvariant();
            return answer == null ? DialogButton.None : answer.StartsWith("Y") ? DialogButton.Yes : DialogButton.No;
        }
    }
}
