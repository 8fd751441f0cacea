// Stand-in for the Industry Model's ApiControl: a place on a form where a plug-in puts its own button.
namespace Autodesk.Map.IM.Forms.DialogControls
{
    public class ApiControl : Control
    {
        /// <summary>The button the control holds.</summary>
        public Button Item { get; } = new Button(null);
    }
}
