// Stand-in for the Industry Model's UniversalAction: a button of a feature explorer control that
// runs its handler with the control's controller.
namespace Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller
{
    public class UniversalAction
    {
        private readonly Data.Util.GenericDelegate<UniversalController, UniversalAction> handler;

        public UniversalAction(string key, string caption, string toolTip, string imageName, bool enabled, bool visible, object tag, Data.Util.GenericDelegate<UniversalController, UniversalAction> handler)
        {
            Key = key;
            Caption = caption;
            this.handler = handler;
        }

        public string Key { get; }

        public string Caption { get; }

        /// <summary>What a click on the button does.</summary>
        public void Execute(UniversalController controller) => handler?.Invoke(controller, this);
    }
}
