using Autodesk.Map.IM.Data;
using Autodesk.Windows;
using System.Windows;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.InterlisExport.Properties
{
    /// <summary>
    /// This class is used to load the task dialog results from the TaskDialogs.xaml file.
    /// </summary>
    public class TaskDialogs : ResourceDictionary
    {
        #region Private Member variables

        /// <summary>
        /// This is created lazily by Source and then reused for every dialog lookup.
        /// </summary>
        private static System.Uri source = null;

        #endregion

        #region Task dialog keys

        /// <summary>
        /// These keys have to match the dialog keys defined in TaskDialogs.xaml.
        /// </summary>
        internal static string Data_CancelTask = "Data.CancelTask";
        internal static string Data_CancelImport = "Data.CancelImport";
        internal static string Data_CancelExport = "Data.CancelExport";
        internal static string Data_DataHasChanged = "Data.DataHasChanged";

        #endregion

        #region Source

        private static System.Uri Source
        {
            get
            {
                if (source == null)
                    source = new System.Uri("/BELDERIX.IM.CH.InterlisExport;component/Properties/TaskDialogs.xaml", System.UriKind.Relative);

                return source;
            }
        }

        #endregion

		#region Public static methods.

        public static Autodesk.Windows.TaskDialog GetTaskDialog(string key)
        {
            // A null map loads the dialog with the texts defined in the XAML, unchanged.
            return GetTaskDialog(key, null);
        }
		
		/// <summary>
		/// This method loads a TaskDialog form
		/// </summary>
        /// <remarks>
        /// The file will be loaded from Properties/TaskDialogs.xaml of this assembly.
        /// 
        /// <p/>
        /// 
        /// Use the keyValueMap parameter to translate texts or to replace default values:
        /// 
        ///<example>
        ///     public static Autodesk.Windows.TaskDialog ExecuteDialog()
        ///     {
        ///         Dictionary&lt;string, string> keyValueMap = new Dictionary&lt;string,string>();
        ///         
        ///         keyValueMap.Add("ThemeProperties.InstructionText", "my instruction text");
        ///         keyValueMap.Add("ThemeProperties.Caption", "my caption text");
        ///         keyValueMap.Add("ThemeProperties.Text", "my window text");
        ///         keyValueMap.Add("ThemeProperties.ExpandedText", "bla bla blubb");
        ///         
        ///         return GetTaskDialog("ThemeProperties", keyValueMap);
        ///     }
        ///</example>
        /// </remarks>
        public static Autodesk.Windows.TaskDialog GetTaskDialog(string key, Dictionary<string, string> keyValueMap)
        {
            return Autodesk.Windows.TaskDialog.CreateFromFile(Source, key, keyValueMap);
        }

		#endregion
    }
}
