/*
 * Builds a new, not yet shown open-file dialog with a localized title and filter. It starts at the
 * My Computer folder and restores the working directory after it closes.
 */
using System;
using System.Windows.Forms;
using BELDERIX.IM.Data.Transfer.Core.Properties;

namespace BELDERIX.IM.Data.Transfer.Core.UI;

public static class OpenDwgFileDialog
{
    public static OpenFileDialog GetDialog()
    {
        return new()
        {
            Title = Resources.OpenDwgFileDialogTitle,
            InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer),
            Filter = Resources.OpenDwgFileDialogFileFilter,
            FilterIndex = 1,
            RestoreDirectory = true
        };
    }
}
