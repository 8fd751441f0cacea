/*
 * Builds the WPF parts of a combo box of buttons: a data template parsed from XAML, a command, and
 * the item that each row binds to. The template's Image, Text and Clicky bindings match the
 * property names of FdoLayerManagerComboBoxButtonItem. Renaming either side makes the binding fail
 * without an exception. Each button passes its Text as the command parameter.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using BELDERIX.IM.CH.AcadUtil;

namespace BELDERIX.IM.CH.AcMgLayerMan.Model
{
    public static class FdoLayerManagerDataTemplate
    {
        /// <summary>
        /// Gets the combobox template using XAML.
        /// </summary>
        /// <returns>XAML {DataTemplate}</returns>
        ///<remarks>
        ///using XAML is the smart choice 
        ///instead to write whole csharp code for a template.
        ///</remarks>

        public static DataTemplate GetTemplate()
        {
            // The default xmlns lets XamlReader.Parse resolve DataTemplate and the element names
            // inside it.
            string dataTemplate = @"<DataTemplate
               xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"" >
            <DockPanel>
                <Image Source=""{Binding Image}""></Image> 
                <Button
                        Content=""{Binding Text}""
                        CommandParameter=""{Binding Text}""
                        Command=""{Binding Clicky}""
            ></Button>
            </DockPanel>
        </DataTemplate>";
            return XamlReader.Parse(dataTemplate) as DataTemplate;
        }
    }
    
    public sealed class FdoLayerManagerComboBoxButtonItemCommand
    : ICommand
    {
        public event System.EventHandler CanExecuteChanged;

        /// <summary>
        /// Always true, so the buttons are never disabled.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }
        /// <summary>
        /// Ignores the parameter and sends the same command string whichever button was clicked.
        /// </summary>
        public void Execute(object parameter)
        {
            Ac.SendStringToExecute("AC_FLM_OPENSETTINGS");
        }

        private void OnCanExecuteChanged(System.EventArgs e)
        {
            var handler = this.CanExecuteChanged;

            if (handler != null)
            {
                handler(this, e);
            }
        }
    }

    public sealed class FdoLayerManagerComboBoxButtonItem
    {
        public FdoLayerManagerComboBoxButtonItem(string text, ICommand clicky, BitmapImage image)
        {
            this.Text = text;
            this.Clicky = clicky;
            this.Image = image;
        }

        public string Text { get; set; }
        public ICommand Clicky { get; set; }
        public BitmapImage Image { get; set; }

    }
}
