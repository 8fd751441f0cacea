/*
 * Shows one open or save file dialog and wraps the outcome as a success flag plus the chosen path.
 * The XTF helper is the open-mode case, with its filter and extension taken from resources.
 */
using System.Windows;
using BELDERIX.IM.CH.Wastewater.Properties;
using Microsoft.Win32;

namespace BELDERIX.IM.CH.Wastewater.Import.VSA_KEK_2020.UI
{
    internal sealed class ChooseFileResult
    {
        internal bool IsSuccessful { get; set; }

        internal string FullFileName { get; set; }

        internal ChooseFileResult(bool isSuccessful, string fullFileName)
        {
            IsSuccessful = isSuccessful;
            FullFileName = fullFileName;
        }

        internal static ChooseFileResult Create(bool isSuccessful, string fullFileName)
        {
            return new ChooseFileResult(isSuccessful, fullFileName);
        }

        /// <summary>
        /// Always uses open mode with a single selectable file; checkFileExists decides whether the
        /// dialog accepts only an existing file.
        /// </summary>
        internal static ChooseFileResult ChooseXTFFile(bool checkFileExists)
        {
            return ChooseFile(Resources.VSAKEKImport_ChooseFile_XtfFilter, Resources.VSAKEKImport_ChooseFile_XtfExtension, checkFileExists, false);
        }

        internal static ChooseFileResult ChooseFile(string filter, string defaultExt, bool checkFileExists,
            bool saveMode)
        {
            if (saveMode)
            {
                var saveFileDialog = new SaveFileDialog
                {
                    CheckFileExists = checkFileExists,
                    Filter = filter,
                    DefaultExt = defaultExt
                };

                // ShowDialog returns a nullable bool, so only an explicit true counts as success.
                // FileName is passed on even after a cancel, so callers must check IsSuccessful
                // before using it.
                return Create(saveFileDialog.ShowDialog() == true, saveFileDialog.FileName);
            }

            var openFileDialog = new OpenFileDialog
            {
                Multiselect = false,
                ShowReadOnly = true,
                CheckFileExists = checkFileExists,
                Filter = filter,
                DefaultExt = defaultExt
            };

            return Create(openFileDialog.ShowDialog() == true, openFileDialog.FileName);

        }
    }
}
