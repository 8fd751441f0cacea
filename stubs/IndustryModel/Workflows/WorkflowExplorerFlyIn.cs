// Stand-in for the Industry Model's workflow explorer fly-in: the side panel in which a workflow
// shows its control. The host keeps the shown control and says what it shows.
using System.Windows.Forms;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.Map.IM.Workflows
{
    public class WorkflowExplorerFlyIn
    {
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<IM.Forms.Document, WorkflowExplorerFlyIn> OfDocument =
            new System.Runtime.CompilerServices.ConditionalWeakTable<IM.Forms.Document, WorkflowExplorerFlyIn>();

        /// <summary>The document's workflow fly-in.</summary>
        internal static WorkflowExplorerFlyIn Of(IM.Forms.Document document) => OfDocument.GetValue(document, d => new WorkflowExplorerFlyIn());

        /// <summary>The control the fly-in shows, or null.</summary>
        public Control Control { get; private set; }

        public void ShowControl(Control control)
        {
            Control = control;
            Editor.Output.WriteLine($"Workflow fly-in shows {control.GetType().Name}");
        }

        /// <summary>Shows the workflow container.</summary>
        public void ShowWorkflowContainer(Forms.IWorkflowContainer workflowContainer) => ShowControl((Control)workflowContainer);

        /// <summary>The title the fly-in shows above its control.</summary>
        public string WorkflowTitle { get; private set; }

        public void SetWorkflowTitle(string title)
        {
            WorkflowTitle = title;
            Editor.Output.WriteLine($"Workflow fly-in title: {title}");
        }

        /// <summary>Shows a message above the workflow's controls.</summary>
        public void ShowMessage(string message) => Editor.Output.WriteLine($"Workflow fly-in message: {message}");

        /// <summary>The features the workflow made, to be shown when it ends.</summary>
        public System.Collections.Generic.List<IM.Data.Feature> FeaturesForLaterDisplay { get; } = new System.Collections.Generic.List<IM.Data.Feature>();

        public void RegisterFeatureForLaterDisplay(IM.Data.Feature feature)
        {
            FeaturesForLaterDisplay.Add(feature);
            Editor.Output.WriteLine($"Workflow fly-in registers {feature.FeatureClass.Name} {feature.FID} for display");
        }

        /// <summary>Forgets the features registered for display.</summary>
        public void ClearFeatureRegister() => FeaturesForLaterDisplay.Clear();

        /// <summary>Shows the registered features (zoomed to them when asked).</summary>
        public void ShowRegisteredFeature(bool zoom)
        {
            foreach (var feature in FeaturesForLaterDisplay)
            {
                Editor.Output.WriteLine($"Workflow fly-in shows {feature.FeatureClass.Name} {feature.FID}{(zoom ? " (zoomed)" : string.Empty)}");
            }
        }

        public void HideUserControls()
        {
            Control = null;
            Editor.Output.WriteLine("Workflow fly-in hidden");
        }
    }
}
