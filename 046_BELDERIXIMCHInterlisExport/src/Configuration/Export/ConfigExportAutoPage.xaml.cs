using System;
using System.Windows;
using System.Threading;
using System.Collections.Generic;

using log4net;

using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Exception;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using Autodesk.Map.IM.Update;

using BELDERIX.IM.CH.InterlisExport.Properties;
using BELDERIX.IM.CH.InterlisExport.API;

using BELDERIX.IM.CH.InterlisExport.Configuration;

namespace BELDERIX.IM.CH.InterlisExport.Configuration.Export
{
	/// <summary>
	/// A wizard page that creates the IE-Configuration of an Interlis model and presents the results in a listbox.
	/// The page performs the creation as an automatic task. The page looks and behaves
	/// like a dialog with a listbox showing progress messages.
	/// </summary>
	public partial class ConfigExportAutoPage : AutomaticWizardPage
	{
		#region Declaration

		/// <summary>
		/// Erstellung Konfiguration ist fehlgeschlagen
		/// </summary>
		private string m_ErrorIEConfigurationCreationFailed = "";

		/// <summary>
		/// Titel Export Konfiguration
		/// </summary>
		private string m_IEConfigExportTitle = "";

		/// <summary>
		/// "Inteliss Modellkonfiguration erfolgreich!!!
		/// </summary>
		private string m_Interlis_Export_Configuration_Successfully = "";

		/// <summary>
		/// Record Text
		/// </summary>
		private string m_NavigationPanel_InterlisExportConfiguration = "";

		/// <summary>
		/// Record Text
		/// </summary>
		private string m_NavigationPanel_Action = "";

		/// <summary>
		/// Record Text
		/// </summary>
		private string m_NavigationPanel_Action_Export = "";

		/// <summary>
		/// Record Text
		/// </summary>
		private string m_NavigationPanel_IliModel = "";

		/// <summary>
		/// Record Text
		/// </summary>
		private string m_NavigationPanel_IliModelCaption = "";

		/// <summary>
		/// Record Text
		/// </summary>
		private string m_DataPage_IEConfigFiles_FileBrowsePrompt = "";

		/// <summary>
		/// Record Text
		/// </summary>
		private string m_IliModelWasDeletedInDatabase = "";

		/// <summary>
		/// Running background thread
		/// </summary>
		private Thread? runningWorkerThread;

		/// <summary>
		/// List of log lines which are only used in log file
		/// </summary>
		private readonly ICollection<string> m_LogDetails = new List<string>();

		/// <summary>
		/// List of error lines
		/// </summary>
		private readonly ICollection<string> m_LogErrors = new List<string>();

		/// <summary>
		/// List of warning lines
		/// </summary>
		private readonly ICollection<string> m_LogWarnings = new List<string>();

		#endregion

		/// <summary>
		/// Default Konstruktor
		/// </summary>
		public ConfigExportAutoPage()
		{

			m_ErrorIEConfigurationCreationFailed = Properties.Resources.ErrorIEConfigurationCreationFailed;

			m_IEConfigExportTitle = Properties.Resources.IEConfigExportTitle;
			m_Interlis_Export_Configuration_Successfully = Properties.Resources.Interlis_Export_Configuration_Successfully;

			m_NavigationPanel_InterlisExportConfiguration = Properties.Resources.NavigationPanel_InterlisExportConfiguration;
			m_NavigationPanel_Action         = Properties.Resources.NavigationPanel_Action;
			m_NavigationPanel_Action_Export   = Properties.Resources.NavigationPanel_Action_Export;
			m_NavigationPanel_IliModel        = Properties.Resources.NavigationPanel_IliModel;
			m_NavigationPanel_IliModelCaption = Properties.Resources.NavigationPanel_IliModelCaption;

			m_DataPage_IEConfigFiles_FileBrowsePrompt = Properties.Resources.DataPage_IEConfigFiles_FileBrowsePrompt;
			m_IliModelWasDeletedInDatabase             = Properties.Resources.IliModelWasDeletedInDatabase;



		}

		/// <summary>
		/// The dataObject of type ConfigExportDataObject.
		/// </summary>
		public ConfigExportDataObject DataObject
		{
			get
			{
				return (ConfigExportDataObject)DataContext;
			}
		}


		/// <summary>
		/// Hide all navigation buttons and start the background task.
		/// </summary>
		public override void InitUI()
		{
			// to prevent a lost export process, the page must not be cancelable.
			// However because only the navigation buttons are disabled, a process can be cancelled using the cancel button.
			IsCancelSupported = false;

			DataObject.TaskFinished = false;

			Controller.HideButton("HelpButton");
			Controller.HideButton("NextButton");
			Controller.RenameButton("CancelButton", BELDERIX.IM.CH.InterlisExport.Properties.Resources.ButtonClose);

			base.InitUI();
		}


		/// <summary>
		/// @brief		Method performing the main activity of the page: Writing the IE-Configuration
		/// </summary>
		/// <param name="dataContext"></param>
		/// <param name="status">object used to communicate with status row and abort button</param>
		/// <returns>The result!</returns>
		public override TaskResult PerformAutomaticTask(object dataContext, IStatusDisplay status)
		{
			// The compare-exchange claims the page for this thread; a second concurrent run finds
			// the field set and throws instead of interleaving log output.
			if (Interlocked.CompareExchange(ref runningWorkerThread,
				Thread.CurrentThread, null) != null)
			{
				throw new InvalidOperationException();
			}

			ConfigExportDataObject dataObject = (ConfigExportDataObject)dataContext;
			try
			{
				// The lists are cleared here so a rerun starts with an empty log.
				ClearLogMessages();

				status.Minimum = 0;
				status.Maximum = 100;
				var sds = new StatusDisplaySequence(status);
				status.Value = 0;
				status.Status = m_IEConfigExportTitle;
				status.PerformStep();

				// A false result already has its cause logged inside CreateIEConfiguration; this
				// adds the generic failure line on top.
				if (!CreateIEConfiguration(status, dataObject))
				{
					AddLogMessage(m_ErrorIEConfigurationCreationFailed, LogMessageType.Error);
					SetLogFilePlaceholders(dataObject, TaskResult.Failed);

					// Cancel is checked only after the work returns, so a cancelled run is
					// reported as UserCancelled rather than Failed.
					if (status.CancelRequested)
					{
						return TaskResult.UserCancelled;
					}
					else
					{
						return TaskResult.Failed;
					}

				}
				else
				{
					// Only a passed run allows the wizard to close without asking for
					// confirmation.
					dataObject.CanCloseSilently = true;
					dataObject.ConfirmClose     = false;

					base.AddLogMessage(m_Interlis_Export_Configuration_Successfully, LogMessageType.Normal);
					SetLogFilePlaceholders(dataObject, TaskResult.Passed);

					status.Value = status.Maximum;
					status.Status = m_Interlis_Export_Configuration_Successfully;
				}

				return TaskResult.Passed;
			}
			catch (System.Exception excp)
			{
				// Every message in the inner-exception chain is joined, one per line, so a wrapped
				// database error still shows its root cause.
				string? sMessage = string.Empty;
				System.Exception? iexcep = excp;
				while (iexcep is not null)
				{
					sMessage += ($"{iexcep.Message}\n");
					iexcep = iexcep.InnerException;
				}

				AddLogMessage(sMessage, LogMessageType.Error);
				SetLogFilePlaceholders(dataObject, TaskResult.Failed);

				if (status.CancelRequested)
				{
					return TaskResult.UserCancelled;
				}
				else
				{
					return TaskResult.Failed;
				}
			}
			finally
			{
				// Clearing the field before the barrier lets Document_Unload see that this thread
				// has left the task.
				runningWorkerThread = null;
				Thread.MemoryBarrier();

				// TaskFinished is set through the dispatcher so bound UI reads it on the UI
				// thread, after the render pass.
				Dispatcher.BeginInvoke(
						System.Windows.Threading.DispatcherPriority.Render,
						(GenericDelegate)delegate
						{
							DataObject.TaskFinished = true;
						});
			}
		}

		/// <summary>
		/// Update the log with dataObject informations abot the export.
		/// </summary>
		/// <param name="dataObject">The dataObject of type ConfigExportDataObject which contains infos about the data being exported.</param>
		private void AddLogTitle(ConfigExportDataObject dataObject)
		{
			base.AddLogMessage(m_NavigationPanel_InterlisExportConfiguration, LogMessageType.Normal);

			base.AddLogMessage(m_NavigationPanel_Action, LogMessageType.Normal);
			base.AddLogMessage(m_NavigationPanel_Action_Export, LogMessageType.Normal);

			base.AddLogMessage(m_NavigationPanel_IliModel, LogMessageType.Normal);
			base.AddLogMessage(dataObject.IliModelName, LogMessageType.Normal);

			base.AddLogMessage(m_NavigationPanel_IliModelCaption, LogMessageType.Normal);
			base.AddLogMessage(dataObject.IliModelCaption, LogMessageType.Normal);

			base.AddLogMessage(m_DataPage_IEConfigFiles_FileBrowsePrompt, LogMessageType.Normal);
			base.AddLogMessage(dataObject.IEConfigFilePath, LogMessageType.Normal);

			// Goes only to the details list, which ends up in the log file's DETAILS placeholder.
			base.AddLogMessage("...", LogMessageType.Details);


		}

		/// <summary>
		/// Creates the IE-Configuration from the selected model, optionally deletes the model in the database
		/// and writes the configuration file.
		/// </summary>
		/// <param name="status">Status monitor / progress bar</param>
		/// <param name="dataObject">The dataObject of type ConfigExportDataObject which contains infos about the data being exported.</param>
		/// <returns>Boolean value whether the configuration could be created without errors or not.</returns>
		private bool CreateIEConfiguration(IStatusDisplay status, ConfigExportDataObject dataObject)
		{
			var exportConfig = new ExportConfig(dataObject.Document);
			var sMessage = string.Empty;

			// Result
			var bCheck = true;

			// The create result is kept in bResult so that a later successful delete does not
			// allow serializing a failed configuration.
			var bResult = exportConfig.CreateFromModel(dataObject.IliModel, ref sMessage, status);

			bCheck = bResult;


			// The title is written after creation, so any creation message appears below the
			// header lines.
			AddLogTitle(dataObject);

			// to the log
			if (!string.IsNullOrEmpty(sMessage))
			{
				AddLogMessage(sMessage, LogMessageType.Error);
				sMessage = string.Empty;
			}

			// Delete model 
			if (dataObject.DeleteIliModelInDatabase)
			{
				sMessage = string.Empty;
				bCheck = exportConfig.DeleteModelInDatabase(ref sMessage, status);
				// A delete that succeeds but returns a message is still logged as a warning.
				if (!bCheck || !string.IsNullOrEmpty(sMessage))
				{
					AddLogMessage(sMessage, LogMessageType.Warning);
					sMessage = string.Empty;
				}
				else
				{
					AddLogMessage(m_IliModelWasDeletedInDatabase, LogMessageType.Details);
				}

				// A failed delete stops here, so the configuration file is never written in that
				// case.
				if (!bCheck)
				{
					return false;
				}
			}

			// Serialize
			if (bResult && dataObject.IEConfigFile != null && !string.IsNullOrEmpty(dataObject.IEConfigFile.Name))
			{
				bResult = exportConfig.Serialize(dataObject.IEConfigFile.FullName, ref sMessage);
			}

			// to the log
			if (!bResult || !string.IsNullOrEmpty(sMessage))
			{
				AddLogMessage(sMessage, LogMessageType.Error);
				bCheck = false;
			}

			return bCheck;
		}

		#region ILogMessageProvider Members

		/// <summary>
		/// Update the HTML log with an error or a detail message.
		/// </summary>
		/// <param name="text">The message text to be displayed in the file.</param>
		/// <param name="type">The type of message.</param>
		private void AddLogMessage(string text, UpdateMessageType type)
		{
			// Every update message that is not an error is treated as a detail, including
			// warnings.
			if (type == UpdateMessageType.Error)
			{
				AddLogMessage(text, LogMessageType.Error);
				return;
			}

			AddLogMessage(text, LogMessageType.Details);
		}

		/// <summary>
		/// Log a message into the current auto page. The log messages are displayed but not
		/// stored and will not be part of the log file.
		/// </summary>
		/// <param name="text">The message text to be displayed in the file.</param>
		/// <param name="type">The type of message.</param>
		protected void AddLogMessage(string text, LogMessageType type)
		{
			ILog? log = LogManager.GetLogger(this.GetType());

			// Normal lines go to log4net only; Details and Warnings go to the file lists only;
			// Errors go to both.
			switch (type)
			{
				case LogMessageType.Error:
					log?.Error(text);
					m_LogErrors.Add(text);
					break;

				case LogMessageType.Normal:
					log?.Info(text);
					break;

				case LogMessageType.Details:
					m_LogDetails.Add(text);
					break;

				case LogMessageType.Warning:
					m_LogWarnings.Add(text);
					break;
			}

			base.AddLogMessage(text, type);
		}

		/// <summary>
		/// Log a message into the current auto page. The log messages are displayed, stored and will
		/// be part of the log file. The formatting depends on the setting of the auto page.
		/// </summary>
		/// <param name="text">The message text to be displayed in the file.</param>
		protected void AddLogMessage(string text)
		{
			ILog? log = LogManager.GetLogger(this.GetType());
			log?.Info(text);
			base.AddLogMessage(text, LogMessageType.Normal);
		}

		/// <summary>
		/// Adds the exception information to the log file, as well as the auto page.
		/// The formatting is the same as for the AddLogMessage(string text) method.
		/// </summary>
		/// <param name="exception">The exception.</param>
		protected void AddLogMessage(System.Exception exception)
		{
			ILog? log = LogManager.GetLogger(this.GetType());
			log?.Error(exception.Message, exception);

			System.Exception? ex = exception;
			// BackgroundThreadException wrappers are unwrapped so the page shows the innermost
			// message.
			while (((ex as BackgroundThreadException) != null) && (ex.InnerException != null))
				ex = ex.InnerException;
			AddLogMessage(ex.Message, LogMessageType.Error);
		}

		/// <summary>
		/// Clears the stored detail lines and all messages which are stored in the Listview.
		/// </summary>
		protected void ClearLogMessages()
		{
			m_LogDetails.Clear();
			m_LogErrors.Clear();
			m_LogWarnings.Clear();
			base.ClearLogMessages();
		}

		#endregion

		#region IGetLogFileTemplate Members

		/// <summary>
		/// Gets the name of the log file - IE = Interlis Export.
		/// </summary>
		/// <value>The name of the log file.</value>
		public override string LogFileName
		{
			get
			{
				return BELDERIX.IM.CH.InterlisExport.Properties.Resources.IEConfigLogFileName;
			}
		}

		/// <summary>
		/// Gets the log file template.
		/// </summary>
		/// <value>The log file template.</value>
		public override string LogFileTemplate
		{
			get
			{
				return BELDERIX.IM.CH.InterlisExport.Properties.Resources.IEConfigLogTemplate;
			}
		}

		/// <summary>
		/// Sets the placeholders in the log file - IE = Interlis Export.
		/// </summary>
		/// <param name="dataObject">The dataObject of type ConfigExportDataObject which contains infos about the IliModel being exported.</param>
		/// <param name="taskResult">Identifies the type of task completion result.</param>
		private void SetLogFilePlaceholders(ConfigExportDataObject dataObject, TaskResult taskResult)
		{
			// IE = INTERLIS_EXPORT
			DateTime startDate = DateTime.Now;

			SetLogFilePlaceholderValue("ACTION", BELDERIX.IM.CH.InterlisExport.Properties.Resources.NavigationPanel_Action_Export);

			SetLogFilePlaceholderValue("DOCUMENT", dataObject.Document.Name);
			// The model name is read directly here because IliModelNameIecFile throws when no
			// model is set.
			SetLogFilePlaceholderValue("ILIMODEL", CheckForNullOrEmpty(dataObject.IliModel == null ? null : dataObject.IliModel.ModelName));
			SetLogFilePlaceholderValue("MODELCAPTION", dataObject.IliModelCaption);
			SetLogFilePlaceholderValue("IECONFIGFILE", dataObject.IEConfigFilePath);
			SetLogFilePlaceholderValue("ILIMODEL_IECONFIGFILE", dataObject.IliModelNameIecFile);

			SetLogFilePlaceholderValue("RESULT", System.Enum.GetName(typeof(TaskResult), taskResult));

			SetLogFilePlaceholderValue("START_DATE", startDate.ToLongDateString());

			SetLogFilePlaceholderValue("DETAILS", m_LogDetails);
			SetLogFilePlaceholderValue("WARNINGS", m_LogWarnings);
			SetLogFilePlaceholderValue("ERRORS", m_LogErrors);
		}

		/// <summary>
		/// Writes a string value as defined in 'placeholderName' into the path written into the log file
		/// </summary>
		/// <param name="placeholderName">Name of the Placeholder</param>
		/// <param name="colString">Collection of strings</param>
		private void SetLogFilePlaceholderValue(string placeholderName, ICollection<string> colString)
		{
			var sOut = string.Empty;

			var bFirst = true;
			// Lines are joined with newlines, with none after the last; an empty list becomes "-".
			foreach (var s in colString)
			{
				if (bFirst)
				{
					bFirst = false;
				}
				else
				{
					sOut += System.Environment.NewLine;
				}

				sOut += s;
			}

			SetLogFilePlaceholderValue(placeholderName, CheckForNullOrEmpty(sOut));
		}

		/// <summary>
		/// Test ob ein Bezeichner leer ist.
		/// </summary>
		/// <param name="value">text</param>
		/// <returns>Ist Bezeichner leer, liefere "-" sonst den eigentlichen Bezeichner.</returns>
		private static string? CheckForNullOrEmpty(string? value)
		{
			// Empty placeholders show "-" so the template never has blank fields.
			if (string.IsNullOrEmpty(value))
			{
				return "-";
			}
			return value;
		}

		#endregion

		#region EventHandler Document Unload

		/// <summary>
		/// Document_s the unload.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="global::System.EventArgs"/> instance containing the event data.</param>
		private void Document_Unload(object sender, System.EventArgs e)
		{
			Thread? localThread = runningWorkerThread;
			if (localThread is not null)
			{
				// Thread.Abort is supported on .NET Framework; the loop then waits up to about 10
				// s (100 × 100 ms) for the finally block to clear the field.
				localThread.Abort();

				// be sure that thread aborted and variable was set to null
				for (int i = 0; i < 100; i++)
				{
					Thread.MemoryBarrier();
					// The loop exits when the field no longer holds the aborted thread, even if a
					// new run has already set it again.
					if (!object.ReferenceEquals(localThread, runningWorkerThread))
					{
						break;
					}
					Thread.Sleep(100);
				}
			}
		}
		#endregion

	}
}
