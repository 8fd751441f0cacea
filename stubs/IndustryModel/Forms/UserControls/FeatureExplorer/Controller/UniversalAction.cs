// Stand-in for the Industry Model's UniversalAction: a button of a feature explorer control that
// runs its handler with the control's controller.
namespace Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller
{
    public class UniversalAction
    {
        private readonly UniversalActionDelegate handler;

        public UniversalAction(string key, string caption, string toolTip, string imageName, bool enabled, bool visible, object tag, UniversalActionDelegate handler)
        {
            Key = key;
            Caption = caption;
            this.handler = handler;
        }

        /// <summary>An action whose handler is a generic delegate (the adapter that would set its state is not asked).</summary>
        public UniversalAction(string key, string caption, string toolTip, string imageName, bool enabled, bool visible,
            Data.Util.GenericDelegate<UniversalController, UniversalAction> adapter, Data.Util.GenericDelegate<UniversalController, UniversalAction> handler)
            : this(key, caption, toolTip, imageName, enabled, visible, null, handler == null ? null : new UniversalActionDelegate(handler))
        {
        }

        public string Key { get; }

        public string Caption { get; }

        /// <summary>What a click on the button does.</summary>
        public void Execute(UniversalController controller) => handler?.Invoke(controller, this);
    }
}
