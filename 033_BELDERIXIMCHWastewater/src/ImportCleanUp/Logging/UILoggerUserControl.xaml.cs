using BELDERIX.IM.CH.Wastewater.ImportCleanUp.Logging;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDERIX.IM.CH.Wastewater.ImportCleanUp.Logging
{
  /// <summary>
  /// Interaktionslogik für UILoggerUserControl.xaml
  /// </summary>
  public partial class UILoggerUserControl : UserControl
	{

    /// <summary>
    /// Constructor for the logger user controll.
    /// </summary>
    public UILoggerUserControl()
		{
			InitializeComponent();
		}

    /// <summary>
    /// Clear the output text.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
		private void ClearButton_Click(object sender, RoutedEventArgs e)
		{
			//Datacontext shared between UserControl(XAML) and CSharp
			if (DataContext == null)
				return;

			// The DataContext is expected to be a UILogger. A wrong type or a failing clear is
			// swallowed, so the button never throws.
			try
			{
				((UILogger)DataContext).ClearMessages();
			}
			catch
			{
				//don't do anything, just wait for the logging
			}
		}

    /// <summary>
    /// Copy the text of the item to the clipboard.
    /// This function will be reachable over the routed command in the XAML code.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
		private void CopyCommand(object sender, ExecutedRoutedEventArgs e)
		{
			// A null or non-UILogger DataContext, or a clipboard failure, ends in the empty catch,
			// so Copy then does nothing.
			try
			{
				((UILogger)DataContext).CopyToClipboard();

			}
			catch
			{
				//don't do anything, just wait for any logging activ
			}
		}
	}
}
