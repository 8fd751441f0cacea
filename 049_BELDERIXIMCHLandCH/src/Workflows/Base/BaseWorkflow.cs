using System;
using JetBrains.Annotations;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.ImageResources;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using BELDERIX.IM.CH.LandCH.API;


namespace BELDERIX.IM.CH.LandCH.Workflows.Base
{
    /// <summary>
    /// Base class of workflows of the <see cref="BELDERIX.IM.CH.LandCH.Workflows.Base">Land Register Subsystem</see>.
    /// </summary>
    internal abstract class BaseWorkflow
    {
		#region Protected constants
		/// <summary>
		/// The settings thema.
		/// </summary>
		protected const string SettingsThema = "Autodesk.Map.IM.Modules.LandCH";
		#endregion

		#region Private Members
		private WorkflowSupport workflowSupport;
		private LandCHHelper landCHHelper;




		#endregion
    	#region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseWorkflow"/> class.
        /// </summary>
        /// <param name="workflowSupport">Workflow support.</param>
        protected BaseWorkflow(WorkflowSupport workflowSupport)
        {
            if (workflowSupport == null)
			{
				throw new ArgumentNullException("workflowSupport");
			}
			this.workflowSupport = workflowSupport;
			// This replaces only the framework's default exception handler. A custom handler
			// installed earlier is kept. The replacement affects the shared WorkflowSupport
			// object, not just this workflow.
			if (this.workflowSupport.ExceptionHandler == this.workflowSupport.DefaultWorkflowExceptionHandler)
			{
				// replace only the default exception handler, not a custom one
				this.workflowSupport.ExceptionHandler = this.HandleWorkflowException;
			}
        }
    	#endregion

		#region Protected Properties
		/// <summary>
		/// Gets the workflow support.
		/// </summary>
		/// <value>The workflow support.</value>
		protected WorkflowSupport WorkflowSupport
		{
			get
			{
				return this.workflowSupport;
			}
		}

		/// <summary>
		/// Gets the application.
		/// </summary>
		/// <value>The application.</value>
		protected Application Application
		{
			get
			{
				return this.WorkflowSupport.Application;
			}
		}

		/// <summary>
		/// Gets the document.
		/// </summary>
		/// <value>The document.</value>
		protected Document Document
		{
			get
			{
				return this.WorkflowSupport.Document;
			}
		}

		/// <summary>
		/// Provides access to the <see cref="LandCHHelper"/>.
		/// </summary>
		[NotNull]
		protected LandCHHelper HelperInstance
		{
			get
			{
				// The helper is created on first access and cached for the life of the workflow.
				// That first access needs an open Document connection.
				if (this.landCHHelper == null)
					this.landCHHelper = Document.Connection.GetLandCHHelper();
				return this.landCHHelper;
			}
		}
		#endregion

		#region Internal Methods
		/// <summary>
		/// Executes this instance of the workflow.
		/// </summary>
		internal virtual void Run()
		{
			// This plain version has no error handling. BaseAcquisitionWorkflow seals an override
			// that adds CleanUp on exceptions.
			this.Execute();
		} 
		#endregion

		#region Abstract Methods
		/// <summary>
		/// Executes this instance of the workflow.
		/// </summary>
		protected abstract void Execute();

		/// <summary>
		/// Starts the interaction.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="InteractionEventArgs"/> instance containing the event data.</param>
		protected abstract void StartInteraction(object sender, InteractionEventArgs e);
		#endregion

		#region Protected Methods
		/// <summary>
		/// Builds the workflow container.
		/// </summary>
		/// <returns>The created <see cref="IWorkflowContainer"/>.</returns>
		protected virtual IWorkflowContainer BuildWorkflowContainer()
        {
            return GetWorkflowContainer(null, null);
        }

		/// <summary>
		/// Gets the <see cref="IWorkflowContainer"/> componentwise building <see cref="GeneralWorkflowContainerData"/> and creating the appropriate <see cref="IWorkflowContainer"/> via <see cref="WorkflowContainerFactory"/>.
		/// </summary>
		/// <returns>the created container with the specified texts and the default buttons</returns>
		protected IWorkflowContainer GetWorkflowContainer(string okButtonText, string cancelButtonText)
		{
			GeneralWorkflowContainerData genericWorkFlowContainer =
				new GeneralWorkflowContainerData(WorkflowSupport, default(ContainerButtons));

			// Null or empty texts keep the container's default button captions.
			if (!string.IsNullOrEmpty(okButtonText))
				genericWorkFlowContainer.OkButtonText = okButtonText;
			if (!string.IsNullOrEmpty(cancelButtonText))
				genericWorkFlowContainer.CancelButtonText = cancelButtonText;

			IWorkflowContainer workflowContainer = WorkflowContainerFactory.Create(genericWorkFlowContainer);
			// Closed is wired here, so every container built through this method routes to the
			// overridable Container_Closed.
			workflowContainer.Closed += Container_Closed;
			return workflowContainer;
		}

		/// <summary>
		/// Ends the interaction.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="InteractionEventArgs"/> instance containing the event data.</param>
		protected virtual void EndInteraction(object sender, InteractionEventArgs e)
		{
			//// do nothing
		}

		/// <summary>
		/// Handles the Closed event of the container.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		protected virtual void Container_Closed(object sender, EventArgs e)
		{
			IWorkflowContainer container = (IWorkflowContainer)sender;
			if (container.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				// Only OK starts the interaction, with the dialog's data list. Any other result
				// just hides the fly-in user controls.
				Application.Interaction(this.StartInteraction, container.DataList);
			}
			else
			{
				this.WorkflowSupport.WorkflowExplorerFlyIn.HideUserControls();
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Handles exceptions of the workflow with the land register default handler.
		/// </summary>
		/// <param name="ex">The exception.</param>
		/// <param name="handled">Set to <c>true</c> if the exception was handled.</param>
		private void HandleWorkflowException(Exception ex, ref bool handled)
		{
			LandCHHelper.DefaultLandCHExceptionHandler(ex, ref handled, this.workflowSupport);
		}
		#endregion
	}
}
