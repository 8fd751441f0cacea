/*
 * Runs as an update step that imports a configuration file into a document whose connection
 * reports the Oracle database type. It finds the file in a folder given by the module's registry
 * entry and loads it through EmcController on the document's connection. It then imports the file
 * in transaction-block mode. Each outcome is reported to the user through the update helper's
 * messages, and failures are also logged with the document name.
 */
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API.DataModel;
using BELDERIX.IM.API.ExplorerManager;
using BELDERIX.IM.CH.Gas.Properties;
using log4net;
using System;
using System.IO;

namespace BELDERIX.IM.CH.Gas.DataModel
{
	/// <summary>
	/// Class that adds the emc file settings to database
	/// </summary>
	internal static class ImportExplorerManager
	{
		/// <summary>
		/// File name
		/// </summary>
		private const string FILENAME = @"GA_ExplorerManager.emc";

		/// <summary>
		/// Imports the explorer manager emc file if the database is Oracle type.
		/// </summary>
		/// <param name="updateHelper">DocumentStructure</param>
		internal static void Import(DocumentStructure updateHelper)
		{
			if (updateHelper == null)
			{
				throw new ArgumentNullException(@"updateHelper");
			}

			// The match is exact and case-sensitive, so every other database type returns before
			// any file or registry access.
			if (updateHelper.Connection.Identifier.DatabaseType != @"Oracle")
			{
				return;
			}

			ILog logger = LogManager.GetLogger(updateHelper.GetType());

			try
			{
				DataModelRegHelper regHelper = new DataModelRegHelper(Resources.genModulNameRegistry);
				if (!regHelper.IsInit)
				{
					// This error is raised only so that the general catch below reports it as a
					// problem during the import.
					throw new ArgumentNullException(@"DataModelRegHelper");
				}

				string emcPath = Path.Combine(regHelper.GetExplorerManagerPath(), FILENAME);
				if (!File.Exists(emcPath))
				{
					// This exception is raised on purpose so that the handler below reports a
					// missing configuration rather than a general problem.
					throw new FileNotFoundException();
				}

				EmcController emcController = new EmcController(updateHelper.TBConnection);
				emcController.ReadEmc(emcPath);

				// IsInit is checked after ReadEmc, so a file that cannot be read ends in the
				// general catch.
				if (!emcController.IsInit)
				{
					throw new ArgumentNullException(@"EmcController");
				}

				if (emcController.ImportEmc(EmcEnum.ImportType.TransactionBlock))
				{
					updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info,
						Resources.ImportsExplorerManagerInfoMessageSuccess);
				}
				else
				{
					// A rejected import gives a Warning, while the exceptions caught below give
					// Info messages and a log entry.
					updateHelper.SendUpdateInfoMessage(UpdateMessageType.Warning,
						Resources.ImportsExplorerManagerInfoMessageFailed);
				}

			}
			catch (FileNotFoundException)
			{
				updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info,
					Resources.ImportsExplorerManagerInfoConfigurationCannotBeFound);
				logger.ErrorFormat(Resources.norlavan09001msg, updateHelper.TBConnection.DocumentName);
			}
			catch
			{
				updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info,
					Resources.ImportsExplorerManagerInfoMessageProblemOccured);
				logger.ErrorFormat(Resources.norlavan09002msg, updateHelper.TBConnection.DocumentName,
					Resources.ImportsExplorerManagerErrorExtension);
			}
		}
	}
}
