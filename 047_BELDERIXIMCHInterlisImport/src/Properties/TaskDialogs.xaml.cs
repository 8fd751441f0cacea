/*
 * Loads task dialogs by key from a XAML resource dictionary inside this assembly. The key
 * constants name the dialog entries. Both GetTaskDialog overloads pass the shared resource
 * address, a key and an optional map to the Autodesk task dialog factory.
 */
using Autodesk.Windows;
using System.Collections.Generic;
using System.Windows;

namespace BELDERIX.IM.CH.InterlisImport.Properties {
    public partial class TaskDialogs : ResourceDictionary {
        #region Properties

        private static System.Uri source;

        /// <summary>
        /// Built on first use and cached in the static field, so every later call reuses the same
        /// relative address.
        /// </summary>
        private static System.Uri Source {
            get {
                if (source == null) {
                    source = new System.Uri("/BELDERIX.IM.CH.InterlisImport;component/Properties/TaskDialogs.xaml", System.UriKind.Relative);
                }
                return source;
            }
        }

        #endregion

        #region Keys

        /// <summary>
        /// These strings are the values callers pass as the key to GetTaskDialog.
        /// </summary>
        internal static string Structure_ConfirmImport = "Structure.ConfirmImport";

        internal static string Structure_DocumentIsJobEnabled = "Structure.DocumentIsJobEnabled";

        internal static string Structure_DifferentDataModel = "Structure.DifferentDataModel";

        internal static string Structure_DataHasChanged = "Structure.DataHasChanged";

        internal static string Structure_CancelTask = "Structure.CancelTask";

        internal static string Structure_LabelHasChildTable = "Structure.LabelHasChildTable";

        internal static string Structure_AngularUnitNotGon = "Structure.AngularUnitNotGon";

        internal static string Data_CancelTask = "Data.CancelTask";

        internal static string Data_CancelImport = "Data.CancelImport";

        internal static string Data_DataHasChanged = "Data.DataHasChanged";

        internal static string Data_IntermediateDocumentIsJobEnabled = "Data.IntermediateDocumentIsJobEnabled";

        #endregion

        public static TaskDialog GetTaskDialog(string key) {
            return GetTaskDialog(key, null);
        }

        public static TaskDialog GetTaskDialog(string key, Dictionary<string, string> keyValueMap) {
            // The map is passed through unchanged, and this class does not itself check that the
            // key exists in the resource file.
            return TaskDialog.CreateFromFile(Source, key, keyValueMap);
        }
    }
}
