using System.Drawing;
using Autodesk.Map.IM.Forms;

namespace BELDERIX.IM.API.Forms
{
  /// <summary>
  /// A plug-in's button on a form: the API control of that name, shown with the image, text and
  /// tooltip given and wired to the click handler; disposing it detaches the handler.
  /// </summary>
  public sealed class DefaultApiControlButton : IDisposable
  {
    private readonly EventHandler clickHandler;

    private DefaultApiControlButton(Button button, Action<object, EventArgs> click)
    {
      ButtonControl = button;
      clickHandler = (sender, e) => click(sender, e);
      ButtonControl.Click += clickHandler;
    }

    /// <summary>The form's button.</summary>
    public Button ButtonControl { get; }

    /// <summary>
    /// The button of the form's API control of that name, or null when the form has no such
    /// button.
    /// </summary>
    public static DefaultApiControlButton Create(string controlName, Image image, string text, string toolTip, bool enabled, Dialog dialog, Action<object, EventArgs> click)
    {
      if (dialog == null || !dialog.Controls.Contains(controlName) || !(dialog.Controls.ApiItem(controlName) is Button button))
      {
        return null;
      }
      if (image != null)
      {
        button.Desktop.Image = image;
      }
      button.Text = text;
      button.ToolTipText = toolTip;
      button.Enabled = enabled;
      return new DefaultApiControlButton(button, click);
    }

    public void Dispose() => ButtonControl.Click -= clickHandler;
  }
}
