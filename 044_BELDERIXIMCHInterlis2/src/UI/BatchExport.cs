/*
 * Runs an Interlis export as a batch client and reports progress and results on the console. Run
 * looks up the model configuration named by IliModelName, lets SetIliTables build the table
 * selection by dropping excluded topics and tables, then turns OutFile and LogFile into FileInfo
 * objects and validates the assembled XtfExportData. Each check that fails before the export
 * writes a message to standard error and ends Run. All properties must be set before Run is
 * called, because Run reads them directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Autodesk.Map.IM.Batch;
using Autodesk.Map.IM.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.Controls;
using Autodesk.Map.IM.GraphicObject;
using Autodesk.Map.IM.Workflows;

using BELDERIX.IM.API;
using BELDERIX.IM.API.Extensions;
using BELDERIX.IM.CH.Interlis2.DbTables;
using BELDERIX.IM.CH.Interlis2.InterlisExport;
using BELDERIX.IM.CH.Interlis2.Properties;

namespace BELDERIX.IM.CH.Interlis2.UI
{
	public class BatchExport : Autodesk.Map.IM.Batch.Client
	{
		public string IliModelName { get; set; }

		public string OutFile { get; set; }

		public string LogFile { get; set; }

		public long JobId { get; set; }

		/// <summary>
		/// Object of type <see cref="StringCollection"/> containing Interlis topic names which should not be exported.
		/// </summary>
		public StringCollection ExcludeIliTopicNames { get; set; }

		/// <summary>
		/// Object of type <see cref="StringCollection"/> containing Interlis table names which should not be exported.
		/// </summary>
		public StringCollection ExcludeIliTableNames { get; set; }

		public BatchExport(TBConnection connection) :
			base(connection)
		{
			JobId = -1L;
		}

		/// <summary>
		/// Main entry point of the export.
		/// </summary>
		public override void Run()
		{
			Console.WriteLine(Resources.BatchExportStartingInterlisExport);
			Console.WriteLine();

			Console.WriteLine(Resources.BatchExportReadingCommandLineArguments);

			InterlisExport.XtfExportData exportData = new InterlisExport.XtfExportData(this.Connection);

			// A null model ends Run before any file path is resolved, so nothing is exported.
			IliModel model = IliModel.Get(IliModelName, this.Connection);
			if (model == null)
			{
				Console.Error.WriteLine(Resources.BatchExportNoConfigurationForModelFound, IliModelName);
				return;
			}
			else
			{
				exportData.Model = model;
				// This must follow the assignment above, because SetIliTables reads
				// exportData.Model.
				SetIliTables(exportData);
			}

			try
			{
				// The FileInfo constructor throws for a null, empty or malformed path, and the
				// catch turns that into an error line and an early return.
				exportData.OutputFile = new FileInfo(OutFile);
				Console.WriteLine(Resources.BatchExportWriteOutputFilePath, exportData.OutputFile.FullName);
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(Resources.BatchExportWriteOutputFileError, ex.Message);
				return;
			}

			try
			{
				exportData.LogFile = new FileInfo(LogFile);
				Console.WriteLine(Resources.BatchExportWriteLogFilePath, exportData.LogFile.FullName);
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine(Resources.BatchExportWriteLogFileError, ex.Message);
				return;
			}

			Console.WriteLine();

			string dataIncompleteMessage;
			// The out message says what is missing, and it is shown on standard error.
			if (!exportData.IsValidData(out dataIncompleteMessage))
			{
				Console.Error.WriteLine(Resources.BatchExportCommandLineOrConfigDataIncomplete, dataIncompleteMessage);
				return;
			}

			Console.WriteLine(Resources.BatchExportExporting);

			string errorMessage = string.Empty;

			// The using block disposes the progress reporter even if the export throws.
			using (ExportProgressDataCommandLine progressData = new ExportProgressDataCommandLine(timerEnabled: true))
			{
				progressData.WriteStatus();

				XTFExport xtfExport = new XTFExport(exportData);
				// A null or empty result means success, and any other text is the error printed
				// below.
				errorMessage = xtfExport.Run(progressData);

				// Progress is forced to 100 after the export so the final status line shows
				// completion however far the export reported.
				progressData.Value = 100;
				progressData.WriteStatus();
			}

			Console.WriteLine();

			if (string.IsNullOrEmpty(errorMessage))
			{
				Console.WriteLine("{0}\n{1}", Resources.ExportFinishedSuccessfully, Resources.ExportFinishedLogFileMessage);
			}
			else
			{
				Console.WriteLine("{0}\n{1}", errorMessage, Resources.ExportFinishedLogFileMessage);
			}
		}

		#region Private methods

		private void SetIliTables(InterlisExport.XtfExportData exportData)
		{
			// The comparer makes exclusions case-insensitive, so excluding "Topic_A" also drops
			// "topic_a".
			Autodesk.Map.IM.Collections.Generic.HashSet<string> excludedTopics = new Autodesk.Map.IM.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase);
			if (this.ExcludeIliTopicNames != null)
			{
				foreach (string excludedIliTopicName in this.ExcludeIliTopicNames)
				{
					excludedTopics.Put(excludedIliTopicName);
				}
			}

			Autodesk.Map.IM.Collections.Generic.HashSet<string> excludedTables = new Autodesk.Map.IM.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase);
			if (this.ExcludeIliTableNames != null)
			{
				foreach (string excludedTableName in this.ExcludeIliTableNames)
				{
					excludedTables.Put(excludedTableName);
				}
			}

			List<IliTable> selectedTables = new List<IliTable>();
			// An excluded topic skips all of its tables. A table name is checked in every topic,
			// so one excluded name removes matching tables everywhere.
			foreach (IliTopic iliTopic in exportData.Model.GetIliTopics())
			{
				if (!excludedTopics.Contains(iliTopic.IliTopicName))
				{
					foreach (IliTable iliTable in iliTopic.GetIliTables())
					{
						if (!excludedTables.Contains(iliTable.IliTableName))
						{
							selectedTables.Add(iliTable);
						}
					}
				}
			}

			// For example, with topics T1 {A, B} and T2 {C}, excluding topic T2 and table B leaves
			// only A selected.
			exportData.SetSelectedTables(selectedTables);
		}

		#endregion
	}
}
