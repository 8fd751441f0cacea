/*
 * Manages two Industry Model connections for a data sync: a master, which the host assigns when it
 * is a DwgDb model, and a slave, which the host assigns when it is an EdDb model. The host
 * connection fills the role that matches its model type. The other role is opened as the guest,
 * either through a database login or from a SQLite file, using guestConnectionController. Once
 * both connections are set, IsReadyForDataSync turns true. RunTransfer, RunMerge and
 * RunSynchronization then hand both connections to a TransferController, run it on a
 * BackgroundWorker behind a modal progress dialog, and write the result and a log-file link into
 * RichTextParagraph. Each run then saves and closes the guest. GetTreeViewItems lists the slave's
 * modified features for a WPF tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Documents;
using System.Windows.Navigation;
using System.Diagnostics;
using System.Windows.Forms;
using log4net;
using BELDERIX.API.Core.Linq;
using BELDERIX.IM.API.ProgressBar;
using BELDERIX.IM.Data.Transfer.Core.Connection;
using BELDERIX.IM.Data.Transfer.Core.Enums;
using BELDERIX.IM.Data.Transfer.Core.Extensions;
using BELDERIX.IM.Data.Transfer.Core.Logging;
using BELDERIX.IM.Data.Transfer.Core.Settings;
using BELDERIX.IM.Data.Transfer.Core.Transfer;
using BELDERIX.IM.Data.Transfer.Core.UI;
using BELDERIX.IM.Data.Transfer.Sync.Database;
using BELDERIX.IM.Data.Transfer.Sync.Properties;
using BELDERIX.IM.Data.Transfer.Sync.Transfer;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Sys;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Update;
using MenuItem = System.Windows.Controls.MenuItem;
using ContextMenu = System.Windows.Controls.ContextMenu;
using RoutedEventArgs = System.Windows.RoutedEventArgs;
using TreeViewItem = System.Windows.Controls.TreeViewItem;

namespace BELDERIX.IM.Data.Transfer.Sync.ViewModels
{
    /// <summary>
    /// Every public setter below calls OnPropertyChanged, so bound WPF controls refresh as soon as
    /// a connection is set or closed.
    /// </summary>
    public class MapSyncViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Creates the guest's database or file connection and saves SQLite files.
        /// CloseGuestConnection disposes it and replaces it, so the next guest opened starts with a
        /// fresh controller.
        /// </summary>
        private ConnectionController guestConnectionController = new ConnectionController();
        /// <summary>
        /// Acts as the running message log that the window shows. ShowInfo and ShowMethodResult
        /// append inlines to it rather than replacing it.
        /// </summary>
        private Paragraph richTextParagraph = new Paragraph();
        /// <summary>
        /// Stays None until SetHostConnection runs. While it is None, CloseGuestConnection only
        /// resets the controller and closes neither side.
        /// </summary>
        private IndustryModelType currentIndustryModelType = IndustryModelType.None;
        private string masterConnectionProvider = string.Empty;
        private string masterConnectionName = string.Empty;
        /// <summary>
        /// Starts enabled; SetMasterConnection disables it and CloseMasterConnection enables it
        /// again.
        /// </summary>
        private bool isEnableMasterConnectionButton = true;
        /// <summary>
        /// Defaults to false. CheckIsReadyForDataSync and the two Close methods keep it in line
        /// with which connections are set.
        /// </summary>
        private bool isReadyForDataSync;
        private string slaveConnectionProvider = string.Empty;
        private string slaveConnectionName = string.Empty;
        private bool isEnabledSlaveConnectionButton = true;
        private string syncVersion;

        /// <summary>
        /// Paragrah zur Anzeige der Methodenergebnisse
        /// </summary>
        public Paragraph RichTextParagraph
        {
            get
            {
                return richTextParagraph;
            }
            set
            {
                richTextParagraph = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// IndustryModel, in dem das PlugIn geöffnet wurde
        /// </summary>
        public IndustryModelType HostIndustryModelType
        {
            get
            {
                return currentIndustryModelType;
            }
            // Only SetHostConnection assigns this, which fixes which side counts as the guest.
            private set
            {
                currentIndustryModelType = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gibt an, ob die Verwendung von Synchronisation freigegeben wird
        /// </summary>
        public bool IsReadyForDataSync
        {
            get
            {
                return isReadyForDataSync;
            }
            set
            {
                isReadyForDataSync = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// IndustryModel einer zweiten Connection für einen IndustryModelType(DwgDb / EdDb)
        /// </summary>
        public TBConnection MasterConnection { get; private set; }

        /// <summary>
        /// Name des Providers der MasterConnection
        /// </summary>
        public string MasterConnectionProvider
        {
            get
            {
                return masterConnectionProvider;
            }
            set
            {
                masterConnectionProvider = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Name der MasterConnection
        /// </summary>
        public string MasterConnectionName
        {
            get
            {
                return masterConnectionName;
            }
            set
            {
                masterConnectionName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gibt an, ob der Button zur Auswahl der MasterConnection anwählbar ist
        /// </summary>
        public bool IsEnabledMasterConnectionButton
        {
            get
            {
                return isEnableMasterConnectionButton;
            }
            set
            {
                isEnableMasterConnectionButton = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Industry Model der Guest Connection
        /// </summary>
        public TBConnection SlaveConnection { get; private set; }

        /// <summary>
        /// Name des Provider der Guest Connection
        /// </summary>
        public string SlaveConnectionProvider
        {
            get
            {
                return slaveConnectionProvider;
            }
            set
            {
                slaveConnectionProvider = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Name der Guest Connection
        /// </summary>
        public string SlaveConnectionName
        {
            get
            {
                return slaveConnectionName;
            }
            set
            {
                slaveConnectionName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gibt an, ob der Button zur Auswahl der GuestConnection anwählbar ist
        /// </summary>
        public bool IsEnabledSlaveConnectionButton
        {
            get
            {
                return isEnabledSlaveConnectionButton;
            }
            set
            {
                isEnabledSlaveConnectionButton = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Version des IM-DataTransfer.Sync-Plugins
        /// </summary>
        public string SyncVersion
        {
            get
            {
                return syncVersion;
            }
            set
            {
                syncVersion = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Assigns the host by its model type: a DwgDb host becomes the master and an EdDb host
        /// becomes the slave. Any other type, such as None, assigns neither side, so both selection
        /// buttons stay enabled.
        /// </summary>
        public void SetHostConnection(TBConnection connection)
        {
            HostIndustryModelType = GetIndustryModelType(connection);
            switch (HostIndustryModelType)
            {
                case IndustryModelType.DwgDb:
                    SetMasterConnection(connection);
                    break;
                case IndustryModelType.EdDb:
                    SetSlaveConnection(connection);
                    break;
            }
        }

        public void SetMasterConnection(TBConnection connection)
        {
            // A null connection leaves every field unchanged. The button stays enabled and the
            // ready flag keeps its previous value.
            if (connection == null)
            {
                return;
            }

            MasterConnection = connection;
            MasterConnectionProvider = connection.Identifier.DatabaseType;
            MasterConnectionName = connection.Identifier.ShortConnectionString;

            // Locks the master button while a master is set, so a second master cannot be picked
            // over it.
            IsEnabledMasterConnectionButton = false;
            // Runs after the connection fields are set, so the check sees the new master.
            CheckIsReadyForDataSync();
        }

        public void CloseMasterConnection()
        {
            // The null-conditional call lets this run when no master was ever set.
            MasterConnection?.Dispose();
            MasterConnectionProvider = string.Empty;
            MasterConnectionName= string.Empty;
            IsEnabledMasterConnectionButton = true;
            // Sets the flag to false directly, because with one side closed a sync cannot run.
            IsReadyForDataSync = false;
        }

        /// <summary>
        /// Mirrors SetMasterConnection for the slave side, including the early return on null and
        /// the final readiness check.
        /// </summary>
        public void SetSlaveConnection(TBConnection connection)
        {
            if (connection == null)
            {
                return;
            }
            SlaveConnection = connection;
            SlaveConnectionProvider = connection.Identifier.DatabaseType;
            SlaveConnectionName = connection.Identifier.ShortConnectionString;
            IsEnabledSlaveConnectionButton = false;
            CheckIsReadyForDataSync();
        }

        public void CloseSlaveConnection()
        {
            // The null-conditional call lets this run when no slave was ever set.
            SlaveConnection?.Dispose();
            SlaveConnectionProvider = string.Empty;
            SlaveConnectionName = string.Empty;
            IsEnabledSlaveConnectionButton = true;
            IsReadyForDataSync = false;
        }

        /// <summary>
        /// The guest is the side opposite the host. With an EdDb host the master is closed; with a
        /// DwgDb host the slave is closed.
        /// </summary>
        public void CloseGuestConnection()
        {
            // Disposes the old controller before creating a new one, so guest resources are
            // released before the next open.
            guestConnectionController?.Dispose();
            guestConnectionController = new ConnectionController();
            // The early return keeps an EdDb host from also reaching the DwgDb branch.
            if (HostIndustryModelType == IndustryModelType.EdDb)
            {
                CloseMasterConnection();
                return;
            }
            if (HostIndustryModelType == IndustryModelType.DwgDb)
            {
                CloseSlaveConnection();
            }
        }

        public void SaveAndCloseGuestConnection(Logger logger)
        {
            // Compares against the DatabaseType string that SetSlaveConnection stored. Only when
            // the slave's provider is exactly "SQLite" is the file saved before closing.
            if (SlaveConnectionProvider == "SQLite")
            {
                guestConnectionController.SaveSQLiteFile(logger);
            }
            CloseGuestConnection();
        }

        /// <summary>
        /// Returns true only after three steps succeed: the login dialog is confirmed, a sys
        /// connection is created, and an Industry Model is chosen. Every other path shows a message
        /// through ShowInfo and returns false.
        /// </summary>
        public bool OpenDbConnection(IndustryModelType imType)
        {
            ShowInfo(string.Format(Resources.MapSyncWindowModel_OpenOracleConnection, imType.ToString()));
            IndustryModelLoginDialog dbLoginDialog = new IndustryModelLoginDialog(true);
            if(dbLoginDialog.ShowDialog() == DialogResult.OK)
            {
                // Oracle-/SQl-Server-Datenbank wird über Login-Daten geöffnet
                SysConnection sysConnection = guestConnectionController.CreateDbSysConnection(dbLoginDialog.ConnectionIdentifier, dbLoginDialog.Username, dbLoginDialog.Password);
                // A null result means the login data could not open the database, so nothing is
                // assigned.
                if (sysConnection == null)
                {
                    // Connection konnte nicht geöffnet werden
                    ShowInfo(Resources.MapSyncWindowModel_OpenOracleConnection_SysConnectionLoginError);
                    return false;
                }

                // die IndustryModels, die in der DB hinterlegt sind werden geladen
                Documents sysDocuments = sysConnection.Documents;
                // Collects the document names of the database, which the selection dialog offers
                // to the user.
                List<string> sysDocumentNameCollection = new List<string>();
                foreach (Document sysDocument in sysConnection.Documents)
                {
                    sysDocumentNameCollection.Add(sysDocument.Name);
                }
                // das IndustryModel der Nutzer anzeigen
                SelectIndustyModel selectIndustyModel = new SelectIndustyModel(sysDocumentNameCollection);
                if (selectIndustyModel.ShowDialog() == DialogResult.OK)
                {
                    // über den Namen wird die DocumentId des gewählte Modells geholt
                    Document document = sysDocuments[selectIndustyModel.SelectedIndustryModelName];
                    // zu dieser DocumentId wird die Connection geholt
                    if (imType == IndustryModelType.DwgDb)
                    {
                        // Only a DwgDb imType goes to the master. Any other value, including None,
                        // takes the else branch and becomes the slave.
                        SetMasterConnection(document.TBConnection);
                    }
                    else
                    {
                        SetSlaveConnection(document.TBConnection);
                    }
                }
                else
                {
                    // wenn der user sich gegen die Auswahl des IndustryModels entscheidet, soll das Plugin wieder beendet werden
                    ShowInfo(Resources.MapSyncWindowModel_OpenConnectionCancel);
                    return false;
                }
            }
            else
            {
                // Nutzer hat auf Cancel geklickt und das Plugin wird beendet
                ShowInfo(Resources.MapSyncWindowModel_OpenConnectionCancel);
                return false;
            }
            // Reached only when a document was chosen and assigned to one of the two sides.
            return true;
        }

        /// <summary>
        /// The user picks an Industry Model file, and guestConnectionController opens it as a
        /// connection. A DwgDb imType sets it as master and an EdDb imType sets it as slave.
        /// </summary>
        public bool OpenSQLiteConnection(IndustryModelType imType)
        {
            ShowInfo(String.Format(Resources.MapSyncWindowModel_OpenSQLiteConnection, imType.ToString()));
            try
            {
                // es erscheint der Fileexplorer vom DataTransfer.Core
                // der Nutzer wählt dort eine *.im aus
                // die Connection wird erstellt
                OpenFileDialog openFileDialog = OpenDwgFileDialog.GetDialog();
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string fileName = openFileDialog.FileName;
                    TBConnection connection = guestConnectionController.CreateFileConnection(fileName);
                    switch (imType)
                    {
                        case IndustryModelType.DwgDb:
                            SetMasterConnection(connection);
                            break;
                        case IndustryModelType.EdDb:
                            SetSlaveConnection(connection);
                            break;
                    }
                }
                else
                {
                    // A cancelled file dialog is reported in a message box here rather than in the
                    // paragraph, and the method returns false.
                    System.Windows.Forms.MessageBox.Show(Resources.MapSyncWindowModel_OpenConnectionCancel);
                    return false;
                }
            }

            catch (UnauthorizedAccessException)
            {
                System.Windows.Forms.MessageBox.Show(Resources.MapSyncWindowModel_OpenSQLiteConnection_CannotOpen);
                return false;
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show(Resources.MapSyncWindowModel_OpenConnectionError);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the transfer from master to slave. The progress dialog is modal, so this method
        /// does not return until the worker has finished and the dialog has closed.
        /// </summary>
        internal void RunTransfer(System.Windows.Threading.Dispatcher dispatcher)
        {
            try
            {
                ShowInfoSpacerLine();
                ShowInfo(Resources.MapSyncWindowModel_RunTransfer_ExecuteTransfer);
                using (Logger logger =
                       new Logger(TransferType.Transfer, Resources.genModulName)
                       )
                {
                    // Captured by the DoWork lambda. If Transfer throws on the worker thread,
                    // BackgroundWorker hands the exception to RunWorkerCompleted instead of this
                    // method, so success stays false and the failure message is shown.
                    bool success = false;
                    // Dialog initalisieren
                    ProgressBarDialog progressBarDialog = new ProgressBarDialog();
                    progressBarDialog.StatusDisplay =
                        new ProgressDataWpf(dispatcher, 2);

                    // Takes whatever master and slave connections are set at the time of the call.
                    TransferController transferController = new TransferController(MasterConnection, SlaveConnection, logger, progressBarDialog.StatusDisplay);

                    using (System.ComponentModel.BackgroundWorker backgroundWorker =
                           new System.ComponentModel.BackgroundWorker())
                    {
                        /* Hier startet der BackgroundWorker. Dadurch läuft der Transfer im Hintergund
                         * und der Timer kann die Anzeige aktualisieren.
                         */
                        backgroundWorker.DoWork += (e, a) => 
                            {
                                // Runs on the worker thread while the dialog's timer keeps the
                                // display moving.
                                success = transferController.Transfer();
                            };
                        // Raised on the UI thread when the worker has been started from it.
                        // Closing the dialog here ends the ShowDialog call below.
                        backgroundWorker.RunWorkerCompleted += (sender, e) => // anonymous EventHandler method
                        {
                            /* Die Methode wird ausgeführt, sobald der reguläre Prozess fertig ist. Erst dann
                             * wird auch der Timer gestoppt und das Dialogfenster geschlossen
                             */
                            progressBarDialog.StatusDisplay.StopTimer();
                            progressBarDialog.Close();
                        };
                        /* Der Timer sorgt für die Aktualisierung im ProgressBarDialog, sobald
                         * das Dialogfenster gestartet wird. Der Eventhandler startet den Prozess,
                         * nachdem das Fenster geladen wurde.
                         */
                        progressBarDialog.StatusDisplay.StartTimer();
                        // Starting the worker only once the dialog has loaded means Close in the
                        // completion handler can never run before the dialog is open.
                        progressBarDialog.Loaded += (e, a) => // anonymous EventHandler method
                        {
                            backgroundWorker.RunWorkerAsync();
                        };
                        // Blocks until RunWorkerCompleted closes the dialog, so success is final
                        // when it is read below.
                        progressBarDialog.ShowDialog();
                    }

                    // Picks the resource text from the captured flag; it goes to the paragraph,
                    // the log link and a message box.
                    var msg = success
                        ? Resources.MapSyncWindowModel_RunTransfer_TransferSuccess
                        : Resources.MapSyncWindowModel_RunTransfer_TransferFailed;
                    ShowMethodResult(msg, logger);
                    // Runs after the result is written, and the logger is still open. A SQLite
                    // slave is saved with it before the guest is closed.
                    SaveAndCloseGuestConnection(logger);
                    System.Windows.Forms.MessageBox.Show(msg);
                }
            }
            catch (Exception e)
            {
                 // Catches failures in setting up the run or in reporting the result. Exceptions
                 // thrown inside DoWork do not reach this handler.
                 var l = LogManager.GetLogger(GetType());
                 l.Error(e.Message);
                System.Windows.Forms.MessageBox.Show(e.Message);
            }

            // Runs after both the normal path and the catch, so each run ends with a spacer line.
            ShowInfoSpacerLine();
        }

        /// <summary>
        /// Follows the same worker and dialog pattern as RunTransfer, but calls Merge after
        /// PrepairMerge(true). On cancellation or error it also closes the guest connection.
        /// </summary>
        internal void RunMerge(System.Windows.Threading.Dispatcher dispatcher)
        {
            try
            {
                ShowInfoSpacerLine();
                ShowInfo(Resources.MapSyncWindowModel_RunMerge_ExecuteMerge);
                using (Logger logger =
                       new Logger(TransferType.Merge, Resources.genModulName)
                       )
                {
                    bool success = false;
                    ProgressBarDialog progressBarDialog = new ProgressBarDialog();
                    progressBarDialog.StatusDisplay =
                        new ProgressDataWpf(dispatcher, 2);
                    TransferController transferController = new TransferController(MasterConnection, SlaveConnection, logger, progressBarDialog.StatusDisplay);
                    // Runs synchronously on the calling thread before the dialog opens. An
                    // exception here skips the dialog and lands in the catch blocks below.
                    transferController.PrepairMerge(true);
                    using (BackgroundWorker backgroundWorker =
                           new BackgroundWorker())
                    {
                        backgroundWorker.DoWork += (e,a) => {
                            // An exception thrown here goes to the worker's completion event, not
                            // to the catch blocks of this method, so success simply stays false.
                            success = transferController.Merge();
                        };
                        backgroundWorker.RunWorkerCompleted += (e,a) =>
                        {
                            progressBarDialog.StatusDisplay.StopTimer();
                            progressBarDialog.Close();
                        };

                        progressBarDialog.StatusDisplay.StartTimer();
                        progressBarDialog.Loaded += (e,a) => {
                            backgroundWorker.RunWorkerAsync();
                        };
                        progressBarDialog.ShowDialog();
                    }

                    var msg = success
                        ? Resources.MapSyncWindowModel_RunMerge_MergeSuccess
                        : Resources.MapSyncWindowModel_RunMerge_MergeFailed;
                    ShowMethodResult(msg, logger);
                    // Saves a SQLite slave and closes the guest only on the normal path; the catch
                    // blocks close it without saving.
                    SaveAndCloseGuestConnection(logger);
                    System.Windows.Forms.MessageBox.Show(msg);
                }
            }

            catch (OperationCanceledException)
            {
                System.Windows.Forms.MessageBox.Show(Resources.MapSyncWindowModel_CancelByUser);
                CloseGuestConnection();
            }

            catch (Exception e)
            {
                var l = LogManager.GetLogger(GetType());
                l.Error(e.Message);
                System.Windows.Forms.MessageBox.Show(e.Message);
                // Closes the guest after an error so the plugin returns to its unconnected state,
                // with the guest button enabled.
                CloseGuestConnection();
            }

            ShowInfoSpacerLine();
        }

        /// <summary>
        /// Identical to RunMerge, including the PrepairMerge(true) call, except that the worker
        /// calls Sync and different result texts are used.
        /// </summary>
        internal void RunSynchronization(System.Windows.Threading.Dispatcher dispatcher)
        {
            try
            {
                ShowInfoSpacerLine();
                ShowInfo(Resources.MapSyncWindowModel_RunSynchronization_ExecuteSynchronization);
                using (Logger logger = new Logger(TransferType.Sync, Resources.genModulName))
                {
                    bool success = false;
                    ProgressBarDialog progressBarDialog = new ProgressBarDialog();
                    progressBarDialog.StatusDisplay =
                        new ProgressDataWpf(dispatcher, 2);
                    TransferController transferController = new TransferController(MasterConnection, SlaveConnection, logger, progressBarDialog.StatusDisplay);
                    transferController.PrepairMerge(true);
                    using (BackgroundWorker backgroundWorker =
                           new BackgroundWorker())
                    {
                        backgroundWorker.DoWork += (e,a) => 
                        {
                            // Like Merge, an exception here ends in success == false rather than
                            // in the catch blocks.
                            success = transferController.Sync();
                        };

                        backgroundWorker.RunWorkerCompleted += (e,a) =>
                        {
                            progressBarDialog.StatusDisplay.StopTimer();
                            progressBarDialog.Close();
                        };
                        progressBarDialog.StatusDisplay.StartTimer();
                        progressBarDialog.Loaded += (e,a) => {
                            backgroundWorker.RunWorkerAsync();
                        };
                        progressBarDialog.ShowDialog();
                    }

                    var msg = success
                        ? Resources.MapSyncWindowModel_RunSynchronization_SyncSuccess
                        : Resources.MapSyncWindowModel_RunSynchronization_SyncFailed;
                    ShowMethodResult(msg, logger);
                    // As in the other runs, the guest is saved (for SQLite) and closed only when
                    // the dialog finishes normally.
                    SaveAndCloseGuestConnection(logger);
                    System.Windows.Forms.MessageBox.Show(msg);
                }
            }

            catch (OperationCanceledException)
            {
                System.Windows.Forms.MessageBox.Show(Resources.MapSyncWindowModel_CancelByUser);
                // Closes the guest when a cancellation raised outside the worker reaches this
                // method.
                CloseGuestConnection();
            }

            catch (Exception e)
            {
                var l = LogManager.GetLogger(GetType());
                l.Error(e.Message);
                System.Windows.Forms.MessageBox.Show(e.Message);
                // The error is logged and shown before the guest connection is released.
                CloseGuestConnection();
            }

            ShowInfoSpacerLine();
        }

        /// <summary>
        /// Fills the wpf TreeView with all modified features which are not synchronized yet.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<TreeViewItem> GetTreeViewItems()
        {
            // Nothing runs until the result is enumerated, and it yields no items unless both
            // connections are set. With only a master set, the outer condition fails and the
            // sequence is empty.
            if (SlaveConnection != null)
            {
                if (MasterConnection == null)
                {
                    yield break;
                }

                // Reads the modified features from the slave connection only; the master is used
                // only as a guard.
                SyncTableController syncTableController = new SyncTableController();
                // get all modified features of the connection
                var res = syncTableController.GetModifiedFeatures(SlaveConnection).ToList();

                /* Filter the object types of the features and iterate over them. For all
                 * features of the type a TreeViewItem is created.
                 */
                foreach (var item in res.GroupBy(item => item.TransferType))
                {
                    // Each distinct TransferType becomes one parent node holding its features.
                    var tvi = new TreeViewItem();
                    // For example, three features of one type give the header "Key (3)". The count
                    // is taken from the group, so it still includes a feature whose child node
                    // throws below.
                    tvi.Header = string.Format("{0} ({1})", item.Key, item.Count());

                    // Starts a new list for each group, so the parent's copy command only sees
                    // OIDs from its own group.
                    List<string> oids = new List<string>();

                    // Each feature becomes a child node with its own copy menu; an exception for
                    // one feature is written to the paragraph and that feature is skipped.
                    foreach (var transferFeature in item)
                    {
                        try
                        {
                            // creation of the TreeViewChild
                            var tvic = new TreeViewItem();
                            // Set the header
                            tvic.Header = string.Format("OID: {0} ({1} FID: {2})",
                                transferFeature.GetOidForDisplay(), transferFeature.FeatureClassCaption,
                                transferFeature.FIDinSlave);

                            // initalise the context menu
                            var cm = new ContextMenu();
                            // Create an item in the context menu
                            var mi = new MenuItem();
                            // Set the header of the item
                            mi.Header = Resources.GetTreeViewItems_CopyOID;
                            // Sets the event which occures when the item is clicked
                            mi.Click += (sender, routedEventArgs) =>
                                MenuItem_Click(transferFeature?.OID,
                                    sender, routedEventArgs);


                            // adds the item to the context menu
                            cm.Items.Add(mi);
                            // adds the context menu as context menu of the treeview child 
                            tvic.ContextMenu = cm;
                            // finaly add the tree child item to the tree parent item
                            tvi.Items.Add(tvic);
                            // The OID is added only after the child node is attached, so a feature
                            // that failed above is left out of the group's copy list.
                            oids.Add(transferFeature?.OID);
                        }
                        catch (Exception e)
                        {
                            ShowInfo(e.Message);
                        }
                    }



                    // The parent's context menu copies every OID collected for this group.
                    var tvCM = new ContextMenu();
                    var miCM = new MenuItem();
                    miCM.Header = "Copy OIDs";
                    // The lambda captures this group's oids list. Because the list is filled
                    // before the node is yielded, it is complete when the menu is clicked.
                    miCM.Click += (sender, routedEventArgs) =>
                        MenuItemParent_Click(oids,
                            sender, routedEventArgs);

                    tvCM.Items.Add(miCM);
                    tvi.ContextMenu = tvCM;
                    // Add the TreeViewItem to the TreeView
                    yield return tvi;
                }
            }
        }

        /// <summary>
        /// Joins the OIDs one per line; for example, OIDs 12 and 15 become "12" and "15" on
        /// separate lines.
        /// </summary>
        private void MenuItemParent_Click(IEnumerable<string> oids, object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.Clipboard.SetText(String.Join(Environment.NewLine, oids));
        }

        private void MenuItem_Click(string oid, object sender, RoutedEventArgs e)
        {
            // Copies the single OID captured when the child node was built.
            System.Windows.Forms.Clipboard.SetText(oid);
        }

        private IndustryModelType GetIndustryModelType(TBConnection connection)
        {
            // Delegates to the settings controller. SetHostConnection relies on its result to
            // decide which side the host fills.
            return ConnectionTypeSettingsController.GetConnectionType(connection);
        }

        private void CheckIsReadyForDataSync()
        {
            // Ready only when both sides are non-null; one side alone sets the flag to false.
            if (SlaveConnection != null && MasterConnection != null)
            {
                IsReadyForDataSync = true;
                return;
            }

            IsReadyForDataSync = false;
        }

        protected void ShowInfoSpacerLine()
        {
            ShowInfo("------------------------------");
        }

        /// <summary>
        /// Adds a line break before every entry except the first, so entries appear one per line
        /// without a leading blank line.
        /// </summary>
        protected void ShowInfo(string info)
        {
            if (RichTextParagraph.Inlines.Any())
                RichTextParagraph.Inlines.Add(Environment.NewLine);

            RichTextParagraph.Inlines.Add(info);
            // Adding inlines does not go through the property setter, so the change is raised
            // explicitly to refresh the view.
            OnPropertyChanged(nameof(RichTextParagraph));
        }

        /// <summary>
        /// Appends a spacer, the result message, a label, and then a hyperlink to the log file.
        /// </summary>
        protected void ShowMethodResult(string message, Logger logger)
        {
            ShowInfoSpacerLine();
            ShowInfo(message);

            ShowInfo(Resources.MapSyncWindowModel_Log_LogfileGeneratedInPath);

            string path = logger.GetLogFilePath();
            Hyperlink link = new Hyperlink();
            link.IsEnabled = true;
            // The path must form an absolute Uri, or the constructor throws. That exception is
            // then caught by the calling Run method's general catch.
            link.NavigateUri = new Uri(path);
            link.RequestNavigate += LinkOnRequestNavigate;

            Run run = new Run();
            // The leading newline puts the path on its own line below the label.
            run.Text = Environment.NewLine + path;
            link.Inlines.Add(run);
            RichTextParagraph.Inlines.Add(link);

            OnPropertyChanged(nameof(RichTextParagraph));
        }

        private static void LinkOnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Passes the log file's URI to Process.Start. Setting Handled stops further processing
            // of the navigation request.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The property setters call this without an argument, so CallerMemberName fills in the
        /// property's own name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
