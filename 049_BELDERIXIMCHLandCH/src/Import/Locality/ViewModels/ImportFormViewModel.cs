/*
 * View model for the locality import dialog. It opens a SQLite file as the import source, asks the
 * controller for the list of matches, exposes that list as a sortable view and imports the
 * selected entries. Messages flow through a LogWrapper that collects warnings and errors; after
 * each load or import, the collected messages are shown in a box and then cleared. While Busy is
 * true, both button properties read false. The usual order is LoadSQLiteFile, optionally Sort,
 * then RunImport.
 */
using BELDERIX.API.Core.Logging;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Exception.DbException;
using BELDERIX.IM.CH.LandCH.Import.Locality.Helpers;
using BELDERIX.IM.CH.LandCH.Import.Locality.Logger;
using BELDERIX.IM.CH.LandCH.Import.Locality.Model;
using BELDERIX.IM.CH.LandCH.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.LandCH.Import.Locality.ViewModels
{
    public class ImportFormViewModel : INotifyPropertyChanged
    {
        private readonly TBConnection connection;
        private TBConnection importSourceConnection = null;

        private string sortColumnName = string.Empty;
        private ListSortDirection sortDirection = ListSortDirection.Ascending;

        private LocalityImportController localityImportController;
        private LogWrapper logWrapper;
        private ILogger logger;

        private List<FeatureImport> featureImports;
        private ICollectionView featureImportsView;
        private bool importButtonActive = false;
        private bool browseButtonActive = true;
        private bool busy = false;

        /// <summary>
        /// The setter also raises a change for FeatureImportsView so bindings to either property
        /// refresh.
        /// </summary>
        public List<FeatureImport> FeatureImports
        {
            get { return featureImports; }
            private set 
            { 
                featureImports = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(FeatureImportsView));
            }
        }

        public ICollectionView FeatureImportsView
        {
            get { return featureImportsView; }
            private set
            {
                featureImportsView = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Combined with Busy, so the button is disabled during any running operation.
        /// </summary>
        public bool ImportButtonActive
        {
            get { return importButtonActive && !Busy; }
            private set
            {
                importButtonActive = value;
                OnPropertyChanged();
            }
        }

        public bool BrowseButtonActive
        {
            get { return browseButtonActive && !Busy; }
            private set
            {
                browseButtonActive = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The button getters depend on Busy, so its setter raises change notifications for them
        /// too.
        /// </summary>
        public bool Busy
        {
            get { return busy; }
            private set
            {
                busy = value;
                OnPropertyChanged(nameof(ImportButtonActive));
                OnPropertyChanged(nameof(BrowseButtonActive));
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;


        public ImportFormViewModel(TBConnection connection)
        {
            this.connection = connection;
            // The controller logs through this logger, which wraps logWrapper, so controller
            // messages land in WarningsAndErrors.
            logWrapper = new LogWrapper(log4net.LogManager.GetLogger(GetType()));
            logger = new CustomerFriendlyLogger(logWrapper, false);
            localityImportController = new LocalityImportController(connection, logger);
        }

        public void LoadSQLiteFile(string sQLiteFileName)
        {
            Busy = true;

            try
            {
                // Closes the previous source first, so at most one import source connection is
                // open.
                if (importSourceConnection != null)
                {
                    importSourceConnection.Close();
                }

                importSourceConnection = SQLiteConnectionHelper.OpenSQLiteConnection(sQLiteFileName);
                // On failure the finally block still shows the logged error and clears Busy, and
                // the earlier list remains.
                if (importSourceConnection == null)
                {
                    logger.WriteError(string.Format(Resources.LocalityImport_SQLiteConnectionError, sQLiteFileName));
                    return;
                }

                FeatureImports = localityImportController.LoadFeatures(importSourceConnection);
                FeatureImportsView = CollectionViewSource.GetDefaultView(FeatureImports);
                ImportButtonActive = true;

            }
            finally
            {
                // Collected messages are shown after a load even when the load produced a list.
                if (logWrapper.WarningsAndErrors.Count > 0)
                {
                    ShowWarningsErrors(logWrapper.WarningsAndErrors);
                    logWrapper.WarningsAndErrors.Clear();
                }

                Busy = false;
            }
        }

        public void RunImport()
        {
            Busy = true;

            try
            {
                localityImportController.ImportFeatures(FeatureImports);
                // After an import the list is cleared and the source is closed, so a file must be
                // loaded again before the next import.
                FeatureImports = null;
                FeatureImportsView = null;
                CloseSQLiteConnection();
                ImportButtonActive = false;
            }
            catch (Exception e) when (e is RootJobIsReadOnlyException ||
                                      e is FeatureOutsideJobPerimeterException ||
                                      e is FeatureClassNotInJobException ||
                                      e is FeatureClassNotModifiableInJobException ||
                                      e is JobIsReadOnlyException )
            {
                logWrapper.WriteError(e.Message.ToString());
            }
            catch
            {
                logWrapper.WriteError(Properties.Resources.norlavan00003msg);
            }
            finally
            {
                // The success box appears only when nothing was collected during the import.
                if (logWrapper.WarningsAndErrors.Count > 0)
                {
                    ShowWarningsErrors(logWrapper.WarningsAndErrors);
                    logWrapper.WarningsAndErrors.Clear();
                }
                else
                {
                    MessageBox.Show(Properties.Resources.LocalityImport_SuccessText, Properties.Resources.LocalityImport_SuccessCaption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                Busy = false;
            }
        }

        /// <summary>
        /// The field keeps its reference after closing.
        /// </summary>
        public void CloseSQLiteConnection()
        {
            if (importSourceConnection != null)
            {
                importSourceConnection.Close();
            }
        }

        /// <summary>
        /// Clicking the same column toggles the direction, and a new column starts ascending. For
        /// example, A sorts ascending, A again sorts descending, and B sorts ascending. The view
        /// must exist, so a file must have been loaded.
        /// </summary>
        public void Sort(string columnName)
        {
            if (sortColumnName == columnName)
            {
                if (sortDirection == ListSortDirection.Ascending)
                {
                    sortDirection = ListSortDirection.Descending;
                }
                else
                {
                    sortDirection = ListSortDirection.Ascending;
                }
            }
            else
            {
                sortColumnName = columnName;
                sortDirection = ListSortDirection.Ascending;
            }

            // Only one sort description is active at a time.
            FeatureImportsView.SortDescriptions.Clear();

            SortDescription s = new SortDescription(sortColumnName, sortDirection);
            FeatureImportsView.SortDescriptions.Add(s);
            FeatureImportsView.Refresh();
            OnPropertyChanged(nameof(FeatureImportsView));
        }

        /// <summary>
        /// Up to ten messages are listed one per line between blank lines. With more than ten, only
        /// a newline is inserted, so the box shows its text without the list.
        /// </summary>
        private void ShowWarningsErrors(List<string> messagesList)
        {
            string messages = Environment.NewLine;

            if (messagesList.Count <= 10)
            {
                foreach (string message in messagesList)
                {
                    messages = messages + message + Environment.NewLine;
                }

                messages = messages + Environment.NewLine;
            }

            MessageBox.Show(string.Format(Resources.LocalityImport_WarningsErrorsText, messages), Resources.LocalityImport_WarningsErrorsCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// CallerMemberName supplies the calling property's name when none is passed.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
