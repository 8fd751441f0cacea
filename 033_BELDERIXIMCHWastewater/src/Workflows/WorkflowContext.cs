using Autodesk.Map.IM.Workflows.Forms;

namespace BELDERIX.IM.CH.Wastewater.Workflows
{
    /// <summary>
    ///     WorkflowContext.
    /// </summary>
    public sealed class WorkflowContext<T>
    {
        /// <summary>
        ///     Der aktuelle Eingabe und Bearbeitungsworkflow.
        /// </summary>
        public IWorkflowContainer WorkflowContainer { get; set; }

        /// <summary>
        ///     Der spezifische Eingabeworkflow. Zum Beispeil seine Metadaten.
        /// </summary>
        public T Context { get; set; }
    }
}
