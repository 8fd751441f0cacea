// Stand-in for the Industry Model's UniversalAction: a button of a feature explorer control that
// runs its handler with the control's controller.
namespace Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller
{
    public class UniversalAction
    {
        private readonly UniversalActionDelegate handler;

        private readonly Data.Util.GenericDelegate<UniversalController, UniversalAction> adapter;

        public UniversalAction(string key, string caption, string toolTip, string imageName, bool enabled, bool visible, object tag, UniversalActionDelegate handler)
        {
            Key = key;
            Caption = caption;
            ContextMenuCaption = caption;
            TooltipText = toolTip;
            ToolbarImageName = imageName;
            Enabled = enabled;
            this.handler = handler;
        }

        /// <summary>An action whose handler is a generic delegate; the adapter sets its state (see Adapt).</summary>
        public UniversalAction(string key, string caption, string toolTip, string imageName, bool enabled, bool visible,
            Data.Util.GenericDelegate<UniversalController, UniversalAction> adapter, Data.Util.GenericDelegate<UniversalController, UniversalAction> handler)
            : this(key, caption, toolTip, imageName, enabled, visible, null, handler == null ? null : new UniversalActionDelegate(handler))
        {
            this.adapter = adapter;
        }

        public UniversalAction(string key, string caption, string toolTip, string imageName, bool enabled,
            Data.Util.GenericDelegate<UniversalController, UniversalAction> adapter, Data.Util.GenericDelegate<UniversalController, UniversalAction> handler)
            : this(key, caption, toolTip, imageName, enabled, true, adapter, handler)
        {
        }

        public bool Enabled { get; set; }

        public string ContextMenuCaption { get; set; }

        public string TooltipText { get; set; }

        public string ToolbarImageName { get; set; }

        /// <summary>What the control does when the selection changes: the adapter sets the action's state.</summary>
        public void Adapt(UniversalController controller) => adapter?.Invoke(controller, this);

        public string Key { get; }

        public string Caption { get; }

        /// <summary>What a click on the button does.</summary>
        public void Execute(UniversalController controller) => handler?.Invoke(controller, this);
    }
}
