/*
 * Holds the text, command and image for one combo box entry; the DataTemplate binds its Image and
 * Button to these three properties by name.
 */
namespace BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Model
{
    using System.Windows.Input;
    using System.Windows.Media.Imaging;

    public sealed class FdoLayerManagerComboBoxButtonItem
    {
        public FdoLayerManagerComboBoxButtonItem(string text, ICommand clicky, BitmapImage image)
        {
            Text = text;
            Clicky = clicky;
            Image = image;
        }

        public string Text { get; set; }

        public ICommand Clicky { get; set; }

        public BitmapImage Image { get; set; }
    }
}
