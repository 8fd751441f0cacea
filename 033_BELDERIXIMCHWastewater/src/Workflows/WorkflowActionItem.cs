using System;

namespace BELDERIX.IM.CH.Wastewater.Workflows
{
    /// <summary>
    ///     Datencontainer.
    /// </summary>
    /// <remarks>
    ///     Unter Datencontainer versteht man hier einen Datencontainer im Sinne einer Automatenabfolge eines Workflows. Er
    ///     transportiert
    ///     Daten von einer Workflowaktion zur nächsten.
    /// </remarks>
    internal sealed class WorkflowActionItem<T>
    {
        /// <summary>   Text der Action. </summary>
        public string Text { get; set; }
        
        /// <summary>   Name der DataId der Aktion. </summary>
        public string DataKey { get; set; }

        /// <summary>
        ///     Durchzuführende Aktion die vom Statemachine-Action-Controll durchgeführt wird.
        /// </summary>
        public Action<WorkflowContext<T>> ExecuteAction { get; set; }

        /// <summary>
        ///     Default Execute Action.
        /// </summary>
        public static Action<WorkflowContext<T>> DefaultExecuteAction
        {
            // Each read returns a fresh do-nothing delegate, so an item without its own action can
            // still be executed safely.
            get { return workflowContext => { }; }
        }
    }
}
