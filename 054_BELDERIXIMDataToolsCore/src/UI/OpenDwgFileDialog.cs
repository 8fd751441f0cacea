using System.Windows.Forms;

namespace BELDERIX.IM.Data.Tools.Core.UI
{
    public static class OpenDwgFileDialog
    {
        /// <summary>
        /// A new dialog for one drawing (.dwg) on every call; the caller shows and disposes it.
        /// </summary>
        public static OpenFileDialog GetDialog()
        {
            return new OpenFileDialog
            {
                Title = "Open drawing",
                Filter = "Drawing (*.dwg)|*.dwg",
                FilterIndex = 1,
                RestoreDirectory = true
            };
        }
    }
}
