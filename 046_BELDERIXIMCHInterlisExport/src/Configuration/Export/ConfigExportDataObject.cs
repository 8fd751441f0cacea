using System;
using System.Collections.Generic;
using System.IO;

using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.WpfControls.Wizard;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Exception;

using BELDERIX.IM.CH.InterlisExport.API;

namespace BELDERIX.IM.CH.InterlisExport.Configuration.Export
{
	/// <summary>
	/// Data object which handles all wizard content which needs to be bound to wizard pages.
	/// </summary>

	public class ConfigExportDataObject : WizardDataObject
	{
		/// <summary>
		/// Identifies the type of Export.
		/// </summary>
		public enum Action
		{
			IEC_Export = 0,
			IEC_Import = 1,

		}

		#region Fields

		private FileInfo?		m_IEConfigFile;
		private IliModel?       m_IliModel;
		private bool            m_DeleteIliModelInDatabase;
		private bool            m_canCloseSilently;
		private bool            m_confirmClose;
		private Action			m_ieAction;
		private bool?    m_taskFinished;
	
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigExportDataObject"/> class.
		/// </summary>
		/// <param name="document">The document opened currently in the cadkit.</param>
		[BlameCallerForException(typeof(ArgumentException), MatchInheriting = true)]
		public ConfigExportDataObject(Document document)
			: base(document)
		{
			// A new wizard starts in export mode and asks for confirmation before closing.
			m_ieAction			= Action.IEC_Export;
			// null means the task has not started yet; InitUI sets false and the worker sets true.
			m_taskFinished		= null;
			m_confirmClose		= true;
		}


		/// <summary>
		/// Gets or sets the \c CanCloseSilently.
		/// </summary>
		/// <value>The \c CanCloseSilently.</value>
		public bool CanCloseSilently
		{
			get { return m_canCloseSilently; }
			set
			{
				m_canCloseSilently = value;
			}
		}

		/// <summary>
		/// Gets or sets the \c TaskFinished.
		/// </summary>
		/// <value>The \c TaskFinished.</value>
		public bool? TaskFinished
		{
			get { return m_taskFinished; }
			set
			{
				 m_taskFinished = value;
			}
		}


		/// <summary>
		/// Gets or sets the \c ConfirmClose.
		/// </summary>
		/// <value>The \c ConfirmClose.</value>
		public bool ConfirmClose
		{
			get { return m_confirmClose; }
			set
			{
				m_confirmClose = value;
			}
		}

		public Action IeAction
		{
			get
			{
				return m_ieAction;
			}
			set
			{
				m_ieAction = value;
			}
		}

		public string IeActionText
		{
			get
			{
				switch (m_ieAction)
				{

					case Action.IEC_Export:
						return "Export IE-Configuration";

					case Action.IEC_Import:
						return "Import IE-Configuration";


					default:
						return "";
				}
			}

		}
		/// <summary>
		/// Gets or sets the IE-Configuration file path.
		/// </summary>
		/// <value>The IE-Configuration file path.</value>
		public string? IEConfigFilePath
		{
			// Returns "" rather than null when no file is set, so bindings and log placeholders
			// get a string.
			get => m_IEConfigFile is not null ? m_IEConfigFile.FullName : "";
			set
			{
				// Null is ignored, so the path binding cannot clear a file that is already chosen.
				if (value is not null)
				{
					if (m_IEConfigFile is null)
						m_IEConfigFile = new FileInfo(value);
					else
						m_IEConfigFile = new FileInfo(value);

					// Only IEConfigFile is raised here, and the data page reacts to that name.
					OnPropertyChanged("IEConfigFile");
				}
			}
		}

		/// <summary> Gets or sets the IE-Configuration file.
		/// </summary>
		/// <value>The IE-Configuration file.</value>
		public FileInfo? IEConfigFile
		{
			get => m_IEConfigFile is not null ? m_IEConfigFile : null;
			set
			{
				// This is a reference comparison, so a new FileInfo for the same path still raises
				// change events.
				if (!ReferenceEquals(m_IEConfigFile, value))
				{
					m_IEConfigFile = value;
					OnPropertyChanged("IEConfigFile");
					OnPropertyChanged("IEConfigFilePath");
				}
			}
		}

		#region Gets and Sets

		/// <summary>
		/// Gets all Interlis models of the current connection.
		/// </summary>
		public IEnumerable<IliModel> IliModels
		{
			get { return IliModel.GetAll(Document.Connection); }
		}

		public IliModel? IliModel
		{
			get
			{
				return m_IliModel;
			}
			set
			{
				// Models are compared by Id, so reselecting an equal model from a refreshed list
				// raises no events.
				bool bChanged = false;

				if (m_IliModel == null)
				{
					if(value != null)
					{ 
						m_IliModel = value; 
						bChanged = true;
					}
				}
				else
				{
					if (value == null)
					{
						m_IliModel = value;
						bChanged = true;
					}
					else
					{
						if(IliModel.Id != value.Id)
						{
							m_IliModel = value;
							bChanged = true;
						}
					}
				}

				if (bChanged)
				{
					OnPropertyChanged("IliModel");
					OnPropertyChanged("IliModelName");
					OnPropertyChanged("IliModelCaption");
				}
			}
		}
		public string? IliModelName
		{
			get
			{
				if (m_IliModel is null)
				{ 
					return ""; 
				}
				return m_IliModel.ModelName;
			}
		}
		public string? IliModelCaption
		{
            get
            {
                if (m_IliModel is null)
                {
                    return "";
                }
                return m_IliModel.Caption;
            }
        }

		public string? IliModelNameIecFile
		{
			get
			{
				// This throws when no model is selected; callers must validate the model first.
				return m_IliModel.ModelName;
			}
		}

		/// <summary>
		/// Identifies if Model will be deleted from Database.
		/// </summary>
		public bool DeleteIliModelInDatabase
		{
			get
			{
				return m_DeleteIliModelInDatabase;
			}
			set
			{
				m_DeleteIliModelInDatabase = value; // boolschen Wert setzen
				OnPropertyChanged("DeleteIliModelInDatabase");
			}
		}
		#endregion
		}
}
