/*
 * Holds the state shared by the reference-rows wizard pages and the plug-in: the chosen file path,
 * the close-without-prompt flag and the delete-existing and new-only options. Setters raise
 * property change notifications so bound controls update.
 */
using System.Data.Common;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.WpfControls.Wizard;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRows.UI
{
	internal sealed class WizardDataObject : Autodesk.Map.IM.Forms.WpfControls.Wizard.WizardDataObject
	{
		private string path;

		private bool canCloseSilently;

		/// <summary>
		/// Starts true, so NewOnlyAvailable is false and NewOnly cannot be chosen until deleting is
		/// turned off.
		/// </summary>
		private bool deleteExisting = true;

		public TBConnection TbConnection => base.Document.Connection;

		public bool NewOnly { get; set; }

		public bool NewOnlyAvailable => !deleteExisting;

		public bool DeleteExisting
		{
			get
			{
				return deleteExisting;
			}
			set
			{
				// Turning deletion on forces NewOnly back to false. Both dependent properties are
				// then re-announced so bindings refresh their value and enabled state.
				deleteExisting = value;
				if (deleteExisting)
				{
					NewOnly = false;
				}
				OnPropertyChanged("NewOnly");
				OnPropertyChanged("NewOnlyAvailable");
			}
		}

		public string Path
		{
			get
			{
				return path;
			}
			set
			{
				// Raises a notification only when the value actually changes; setting the same
				// path again does nothing.
				if (!string.Equals(path, value))
				{
					path = value;
					OnPropertyChanged("Path");
				}
			}
		}

		public bool CanCloseSilently
		{
			get
			{
				return canCloseSilently;
			}
			set
			{
				if (canCloseSilently != value)
				{
					canCloseSilently = value;
					OnPropertyChanged("CanCloseSilently");
				}
			}
		}

		public WizardDataObject(Document document)
			: base(document)
		{
		}
	}
}
