/*
 * Runs one transfer, merge or synchronization from the command line between the connection the
 * client is built with and a second connection opened from the SQLite path in ConnectionSQLite.
 * Run maps the Action string to a transfer type and dispatches to one of three methods with the
 * same shape. Each opens the second connection, creates a logger and a command-line progress bar,
 * and drives a TransferController. It then prints the outcome and the log file path. When the
 * second connection is SQLite, that file is saved through the shared connection controller after
 * the run. Any exception, including an unknown action, ends as its message on the console.
 */
using Autodesk.Map.IM.Batch;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Util;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.Data.Transfer.Core.Connection;
using BELDERIX.IM.Data.Transfer.Core.Enums;
using BELDERIX.IM.Data.Transfer.Core.Extensions;
using BELDERIX.IM.Data.Transfer.Core.Logging;
using BELDERIX.IM.Data.Transfer.Sync.Exceptions;
using BELDERIX.IM.Data.Transfer.Sync.Properties;
using BELDERIX.IM.Data.Transfer.Sync.Transfer;
using System;
using System.IO;
using System.Text;

namespace BELDERIX.IM.Data.Transfer.Sync.Batch
{
    /// <summary>
    /// Batch startup class
    /// </summary>
    public sealed class BatchStart : Client
    {
        /// <summary>
        /// The connection handed to the constructor; it is always the first argument to
        /// TransferController, with the SQLite connection second.
        /// </summary>
        private readonly TBConnection masterConnection;
        /// <summary>
        /// Set by Init at the start of each operation; null until then.
        /// </summary>
        private TBConnection slaveConnection;
        private TransferType action;
        /// <summary>
        /// Creates the SQLite connection and later saves that file, so the same instance must serve
        /// both steps; it is replaced after each save.
        /// </summary>
        private ConnectionController connectionController = new ConnectionController();
        /// <summary>
        /// Sync type
        /// </summary>
        public string Action { get; set; }
        /// <summary>
        /// Path to the sqlite file to connect to.
        /// </summary>
        public string ConnectionSQLite { get; set; }

        /// <summary>
        /// Constructor for BatchStart
        /// </summary>
        /// <param name="connection"></param>
        public BatchStart(TBConnection connection) : base(connection)
        {
            masterConnection = connection;
        }

        /// <summary>
        /// Exceptions from parsing the action or from the operation are not rethrown. They are
        /// written to the console after the operation's using blocks have disposed their logger and
        /// progress bar.
        /// </summary>
        public override void Run()
        {
            try
            {
                action = GetActionType();
                ExecuteAction(action);
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
            }
        }

        private void ExecuteAction(TransferType action)
        {
            switch (action)
            {
                case TransferType.Transfer:
                    this.Transfer();
                    break;
                case TransferType.Merge:
                    this.Merge();
                    break;
                case TransferType.Synchronize:
                    this.Sync();
                    break;
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "sync" or a null Action falls to the default
        /// and throws, which Run turns into the printed two-line message.
        /// </summary>
        private TransferType GetActionType()
        {
            switch (this.Action)
            {
                case "Transfer":
                    return TransferType.Transfer;
                case "Merge":
                    return TransferType.Merge;
                case "Sync":
                    return TransferType.Synchronize;
                default:
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("Invalid Action");
                    sb.AppendLine("Allowed Types are: \"Transfer\", \"Merge\", \"Sync\"");
                    throw new InvalidActionTypeException(sb.ToString());
            }
        }

        /// <summary>
        /// Returns false when either connection is null, and the caller then skips the operation
        /// without printing anything.
        /// </summary>
        private bool Init()
        {
            slaveConnection = GetSlaveConnection();

            if (!ActionIsValid()) return false;

            return true;
        }

        private bool ActionIsValid()
        {
            return masterConnection != null && slaveConnection != null;
        }

        private TBConnection GetSlaveConnection()
        {
            return connectionController.CreateFileConnection(ConnectionSQLite);
        }

        private void Transfer()
        {
            if (!Init()) return;

            // The log link is printed inside this block, so WriteLogLink reads the logger before
            // it is disposed.
            using (Logger logger = new Logger(TransferType.Transfer, Resources.genModulName))
            {
                bool transfered = false;
                using (var progressBar = new ProgressDataCommandLine(true))
                {
                    ITransferController controller = new TransferController(masterConnection, slaveConnection,
                        logger, progressBar);

                    Console.Write(Resources.Batch_PerformingTransfer);

                    // Status is written once at the start and again after the value is forced to
                    // 100, so the bar ends full whether or not the call succeeded.
                    progressBar.WriteStatus();

                    transfered = controller.Transfer();

                    progressBar.Value = 100;

                    progressBar.WriteStatus();
                }

                Console.WriteLine(Resources.Batch_Completed);

                // The message depends only on the controller's result; saving the SQLite file
                // below does not change it.
                string str = transfered ? Resources.MapSyncWindowModel_RunTransfer_TransferSuccess : Resources.MapSyncWindowModel_RunTransfer_TransferFailed;
                // Only a SQLite slave file is saved back. A new controller then replaces the old
                // one, so the next Init opens its connection from a fresh controller.
                if (slaveConnection.GetConnectionType() == ConnectionType.Sqlite)
                {
                    this.connectionController.SaveSQLiteFile(logger);
                    this.connectionController = new ConnectionController();
                }
                Console.WriteLine(str);

                WriteLogLink(logger);
            }
        }

        private void Merge()
        {
            if (!Init()) return;

            using (Logger logger = new Logger(TransferType.Merge, Resources.genModulName))
            {
                bool transfered = false;
                using (var progressBar = new ProgressDataCommandLine(true))
                {
                    ITransferController controller = new TransferController(masterConnection, slaveConnection,
                        logger, progressBar);

                    Console.Write(Resources.Batch_PerformingTransfer);

                    progressBar.WriteStatus();

                    // Merge is prepared first, unlike Transfer, which calls the controller's
                    // Transfer directly.
                    controller.PrepairMerge(false);
                    transfered = controller.Merge();

                    progressBar.Value = 100;

                    progressBar.WriteStatus();

                }

                Console.WriteLine(Resources.Batch_Completed);

                string str = transfered ? Resources.MapSyncWindowModel_RunMerge_MergeSuccess : Resources.MapSyncWindowModel_RunMerge_MergeFailed;
                if (slaveConnection.GetConnectionType() == ConnectionType.Sqlite)
                {
                    this.connectionController.SaveSQLiteFile(logger);
                    this.connectionController = new ConnectionController();
                }
                Console.WriteLine(str);

                WriteLogLink(logger);
            }
        }

        private void Sync()
        {
            if (!Init()) return;

            using (Logger logger = new Logger(TransferType.Synchronize, Resources.genModulName))
            {
                bool transfered = false;
                using (var progressBar = new ProgressDataCommandLine(true))
                {
                    ITransferController controller = new TransferController(masterConnection, slaveConnection,
                        logger, progressBar);

                    Console.Write(Resources.Batch_PerformingTransfer);

                    progressBar.WriteStatus();

                    // Synchronization goes through the same PrepairMerge(false) step as Merge
                    // before Sync runs.
                    controller.PrepairMerge(false);
                    transfered = controller.Sync();

                    progressBar.Value = 100;

                    progressBar.WriteStatus();

                }

                Console.WriteLine(Resources.Batch_Completed);

                string str = transfered ? Resources.MapSyncWindowModel_RunSynchronization_SyncSuccess : Resources.MapSyncWindowModel_RunSynchronization_SyncFailed;
                if (slaveConnection.GetConnectionType() == ConnectionType.Sqlite)
                {
                    this.connectionController.SaveSQLiteFile(logger);
                    this.connectionController = new ConnectionController();
                }
                Console.WriteLine(str);

                WriteLogLink(logger);
            }
        }

        private void WriteLogLink(Logger logger)
        {
            // The printed path is the logger's directory joined with its file name.
            Console.WriteLine(string.Format(Resources.Batch_LogfileCreatedInPath, Path.Combine(logger.Path, logger.Filename)));
        }

    }
}
