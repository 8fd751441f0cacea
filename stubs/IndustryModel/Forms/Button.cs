// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Button: a button on a feature class form.
namespace Autodesk.Map.IM.Forms
{
    public class Button : DialogControls.Control
    {
        public Button(string name)
            : base(name)
        {
        }

        public string Text { get; set; } = string.Empty;

        public event System.EventHandler Click;

        /// <summary>Clicks the button (the user does).</summary>
        public void PerformClick() => Click?.Invoke(this, System.EventArgs.Empty);
    }
}
