/*
 * Shows a Windows Forms save dialog set up for HTML or Excel output. The constructor picks the
 * title, default extension and filter from the save type. SaveDialog opens the dialog in the temp
 * folder with the base name plus today's date, and returns whether a path was chosen along with
 * that path.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace BELDERIX.API.Core.DataExporter
{
	public enum FileSaveType
	{
		HTML = 0, 
		Excel = 1
	}

	// Kann nur unter Windows verwendet werden
	public class FileSaveHelperDesktop
	{
		string saveFileName;
		/// <summary>
		/// These defaults remain only when saveType matches no case, such as an undefined cast
		/// value.
		/// </summary>
		string saveTitle = "Speicherort für xxx Datei";
		string saveDefExt = "*";
		string saveFilter = "all files (*.*)|*.*";

		public FileSaveHelperDesktop(FileSaveType saveType, string saveFileName = "AdminReport")
		{
			this.saveFileName = saveFileName;

			switch (saveType)
			{
				case FileSaveType.HTML:
					this.saveTitle = "Speicherort für die HTML Datei";
					this.saveDefExt = "html";
					this.saveFilter = "html files (*.html)|*.html|htm files (*.htm)|*.htm"; break;
				case FileSaveType.Excel:
					this.saveTitle = "Speicherort für die Excel Datei";
					this.saveDefExt = "xlsx";
					this.saveFilter = "Excel files (*.xlsx)|*.xlsx"; break;
			}
		}

		public bool SaveDialog(out string filePath)
		{
			var f = new SaveFileDialog();

			f.InitialDirectory = Path.GetTempPath();
			// Example: the default base name becomes "AdminReport_" followed by the year, month
			// and day separated by underscores.
			f.FileName = saveFileName + DateTime.Now.ToString("_yyyy_MM_dd");
			f.Title = saveTitle;
			f.DefaultExt = saveDefExt;
			f.Filter = saveFilter;
			f.FilterIndex = 1;
			f.CheckFileExists = false;
			f.CheckPathExists = true;
			
			// ShowDialog blocks until the dialog closes. On anything but OK, filePath is empty and
			// the method returns false.
			if (f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				filePath = f.FileName;
				return true;
			}

			filePath = string.Empty;
			return false;
		}
	}
}
