/*
 * Acts as the binding source for the converter's main window: it holds the bound texts and
 * button-enable flags and runs the user's actions. Opening a file replaces the data controller,
 * resets the UI, validates the chosen XML against its XSD and deserializes it. PrepairDetails then
 * copies header fields and detail view models out of the controller, and UpdateUI sets the
 * buttons. Conversion to a mutation table and area rearranging change the loaded data in memory;
 * after that the AVGBS file can be written, and once it is written the ZIP with its PDF can be
 * created. The settings controller is shared by all steps, supplying destination paths and storing
 * the mutation-table fields, and every action reports its outcome by appending lines to
 * ShowMessageText.
 */
using BELDERIX.IM.CH.AVGBS.Converter.Controllers;
using BELDERIX.IM.CH.AVGBS.Converter.Functions;
using BELDERIX.IM.CH.AVGBS.Converter.Properties;
using BELDERIX.IM.CH.AVGBS.Converter.Views;
using System;
using System.ComponentModel;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Threading;

namespace BELDERIX.IM.CH.AVGBS.Converter.Model
{
    public class MainWindowModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Shared by all steps: it provides the destination paths, holds the source path that
        /// ReadSourceFile reads, and stores the values behind the MutTab properties. It is the only
        /// member released in Dispose.
        /// </summary>
        internal SettingsController settingsController;

        /// <summary>
        /// Replaced by a fresh instance on each OpenSourceFile, so nothing from a previously opened
        /// file survives. All other methods read FileType, messages and details from whichever
        /// instance is current.
        /// </summary>
        IDataController dataController;
        /// <summary>
        /// Detail view models copied from the data controller by PrepairDetails and set to null by
        /// ClearInternalDataObjects. Assigning them raises no change notification.
        /// </summary>
        public MutationtableViewModel MutationtableDetailsData;
        public PropertyDetailViewModel PropertyDetailData;
        public BuildingDetailViewModel BuildingDetailData;

        /// <summary>
        /// Text fields start with the resource "no value" text, while the two message strings start
        /// empty.
        /// </summary>
        string filePathToConvert = Resources.GenNoValueAvailable;
        string fileContentState = Resources.GenNoValueAvailable;
        string fileContentType = Resources.GenNoValueAvailable;
        string comment = Resources.GenNoValueAvailable;
        string sender = Resources.GenNoValueAvailable;
        string checkContentMessage = string.Empty;
        string showMessageText = string.Empty;
        private bool isMutTableLabelActive;
        private bool isDetailLabelsActive;
        private bool isConvertToMutTabButtonActive;
        private bool isConvertToMutTabAviable = false;
        private bool isRerangeAreasButtonActive;
        private bool isSaveAsXpsFileButtonActive;
        private bool isSaveAsAVGBSFileButtonActive;
        private bool isSaveAsZipFileButtonActive;
        /// <summary>
        /// Non-null while a progress dialog thread is running. ShowProgress uses it to start at
        /// most one dialog, and HideProgress uses it to do nothing when none is shown.
        /// </summary>
        private Thread progressThread;

        #region Public-Props

        public bool IsMutTableLabelActive
        {
            get => isMutTableLabelActive;
            set { isMutTableLabelActive = value; OnPropertyChanged(nameof(IsMutTableLabelActive)); }
        }

        public bool IsDetailLabelsActive
        {
            get => isDetailLabelsActive;
            set { isDetailLabelsActive = value; OnPropertyChanged(nameof(IsDetailLabelsActive)); }
        }

        public string FilePathToConvert
        {
            get { return filePathToConvert; }
            set { filePathToConvert = value; OnPropertyChanged(nameof(FilePathToConvert)); }
        }

        public string FileContentState
        {
            get { return fileContentState; }
            set { fileContentState = value; OnPropertyChanged(nameof(FileContentState)); }
        }

        public string FileContentType
        {
            get { return fileContentType; }
            set { fileContentType = value; OnPropertyChanged(nameof(FileContentType)); }
        }

        public string Comment
        {
            get { return comment; }
            set { comment = value; OnPropertyChanged(nameof(Comment)); }
        }

        public string Sender
        {
            get { return sender; }
            set { sender = value; OnPropertyChanged(nameof(Sender)); }
        }

        public bool IsConvertToMutTabButtonActive
        {
            get { return isConvertToMutTabButtonActive; }
            set { isConvertToMutTabButtonActive = value; OnPropertyChanged(nameof(IsConvertToMutTabButtonActive)); }
        }

        public bool IsConvertToMutTabAviable
        {
            get { return isConvertToMutTabAviable; }
            set { isConvertToMutTabAviable = value; OnPropertyChanged(nameof(IsConvertToMutTabAviable)); }
        }

        public bool IsRerangeAreasButtonActive
        {
            get { return isRerangeAreasButtonActive; }
            set { isRerangeAreasButtonActive = value; OnPropertyChanged(nameof(IsRerangeAreasButtonActive)); }
        }

        public bool IsSaveAsXpsFileButtonActive
        {
            get { return isSaveAsXpsFileButtonActive; }
            set { isSaveAsXpsFileButtonActive = value; OnPropertyChanged(nameof(IsSaveAsXpsFileButtonActive)); }
        }

        public bool IsSaveAsAVGBSFileButtonActive
        {
            get { return isSaveAsAVGBSFileButtonActive; }
            set { isSaveAsAVGBSFileButtonActive = value; OnPropertyChanged(nameof(IsSaveAsAVGBSFileButtonActive)); }
        }

        public bool IsSaveAsZipFileButtonActive
        {
            get { return isSaveAsZipFileButtonActive; }
            set { isSaveAsZipFileButtonActive = value; OnPropertyChanged(nameof(IsSaveAsZipFileButtonActive)); }
        }

        public string CheckContentMessage
        {
            get { return checkContentMessage; }
            set { checkContentMessage = value; OnPropertyChanged(nameof(CheckContentMessage)); }
        }

        /// <summary>
        /// These MutTab properties keep no local value; getter and setter pass straight through to
        /// the settings controller, so their values last until its ResetData call in
        /// OpenSourceFile.
        /// </summary>
        public string MutTabMutationTID
        {
            get { return settingsController.AVMutationTID; }
            set { settingsController.AVMutationTID = value; OnPropertyChanged("MutationTID"); }
        }

        public DateTime MutTabEndeTechnBereit
        {
            get { return settingsController.DateEndeTechnischBereit; }
            set { settingsController.DateEndeTechnischBereit = value; OnPropertyChanged(nameof(MutTabEndeTechnBereit)); }
        }

        public string MutTabBeschrieb
        {
            get { return settingsController.AVMutationBeschrieb; }
            set { settingsController.AVMutationBeschrieb = value; OnPropertyChanged(nameof(MutTabBeschrieb)); }
        }

        public string MutTabMutationsnummer
        {
            get { return settingsController.AVMutationsNummer; }
            set { settingsController.AVMutationsNummer = value; OnPropertyChanged(nameof(MutTabMutationsnummer)); }
        }

        public string MutTabNBIdent
        {
            get { return settingsController.NBIdent; }
            set { settingsController.NBIdent = value; OnPropertyChanged(nameof(MutTabNBIdent)); }
        }

        public string ShowMessageText
        {
            get { return showMessageText; }
            set { showMessageText = value; OnPropertyChanged(nameof(ShowMessageText)); }
        }

        #endregion



        /// <summary>
        /// Both controllers exist from the start; the data controller is replaced again whenever a
        /// file is opened.
        /// </summary>
        public MainWindowModel()
        {
            settingsController = new SettingsController();
            dataController = new AVGBSDataController();
        }

        #region Public-Methods

        /// <summary>
        /// Writes the current data to the AVGBS destination path, then reads that file back so the
        /// data controller and FilePathToConvert refer to what was written.
        /// SetButtonsForSave(false) then disables the AVGBS save and enables the ZIP save. On
        /// failure only the controller's last message is shown and the state is left unchanged.
        /// </summary>
        public void SaveAVGBSFile()
        {
            string newFilepath = settingsController.GetAvgbsDestinationFilePath();
            if (dataController.WriteAvgbsFile(newFilepath))
            {
                ShowInfo(string.Format(Resources.SaveFileNewFilePathAndName, newFilepath));
                FileContentState = Resources.MainFileStateIsSaved;
                this.dataController.ReadSourceFile(newFilepath);    // reload new written avgbs-file
                FilePathToConvert = newFilepath;
                SetButtonsForSave(false);
            }
            else
            {
                ShowLastDataControllerMessage();
            }
        }

        /// <summary>
        /// Packs the saved AVGBS file and a PDF into a ZIP at the settings' ZIP path, naming each
        /// entry by its file name alone. Both inputs are expected at their destination paths. A
        /// missing AVGBS file aborts; a missing PDF lets the user pick one, which is moved to the
        /// expected PDF path before packing.
        /// </summary>
        public void SaveAsZipFile()
        {
            string zipFilePath = settingsController.GetZipDestinationFilePath();
            string avgbsFilePath = settingsController.GetAvgbsDestinationFilePath();
            string pdfFilePath = settingsController.GetPdfDestinationFilePath();

            // check if avgbs file exists..
            if (!System.IO.File.Exists(avgbsFilePath))
            {
                ShowInfoSpacerLine();
                ShowInfo(Resources.ZipSaveGeneralProblem);
                ShowInfo(string.Format(Resources.ZipSaveAvgbsFileNotExists, avgbsFilePath));
                return;
            }
            // check if pdf file exist - otherwise open file-dialog for user action
            if (!System.IO.File.Exists(pdfFilePath))
            {
                string openedPdfFilePath = string.Empty;
                // The dialog opens in the folder where the PDF is expected; cancelling ends the
                // method without creating a ZIP.
                if (!OpenPdfFileForZipDialog(System.IO.Path.GetDirectoryName(pdfFilePath), out openedPdfFilePath))
                {
                    ShowInfoSpacerLine();
                    ShowInfo(Resources.ZipSaveGeneralProblem);
                    ShowInfo(Resources.ZipOpenPdfFileNoFileSelected);
                    return;
                }
                try
                {
                    // File.Move renames the chosen file rather than copying it, so it no longer
                    // exists under its old name. An existing file at the target path or a locked
                    // source throws, and the exception is reported here.
                    System.IO.File.Move(openedPdfFilePath, pdfFilePath);
                    ShowInfo(string.Format(Resources.ZipOpenPdfFileRenameSuccess, openedPdfFilePath, pdfFilePath));
                }
                catch (Exception e)
                {
                    ShowInfoSpacerLine();
                    ShowInfo(Resources.ZipSaveGeneralProblem);
                    ShowInfo(string.Format(Resources.ZipOpenPdfFileRenameError, e.Message));
                    return;
                }
            }
            // save zip file here..
            try
            {
                // ZipArchiveMode.Create makes ZipFile.Open create a new file and throw if one
                // already exists at that path; that exception lands in the catch below and is
                // shown as a message. The using block closes the archive, so it is fully written
                // before the success text appears.
                using (ZipArchive zipFile = ZipFile.Open(zipFilePath, ZipArchiveMode.Create))
                {
                    ZipFileExtensions.CreateEntryFromFile(zipFile, avgbsFilePath, System.IO.Path.GetFileName(avgbsFilePath), CompressionLevel.Optimal);
                    ZipFileExtensions.CreateEntryFromFile(zipFile, pdfFilePath, System.IO.Path.GetFileName(pdfFilePath), CompressionLevel.Optimal);
                }
                ShowInfoSpacerLine();
                ShowInfo(Resources.ZipSaveGeneralSuccess);
                ShowInfo(string.Format(Resources.SaveFileNewFilePathAndName, zipFilePath));
            }
            catch (Exception e)
            {
                ShowInfoSpacerLine();
                ShowInfo(Resources.ZipSaveGeneralProblem);
                ShowInfo(e.Message);
            }

        }

        /// <summary>
        /// Returns true with the chosen path, or false with an empty path when the dialog is not
        /// confirmed with OK.
        /// </summary>
        private bool OpenPdfFileForZipDialog(string initialDirectoryPath, out string pdfFilePath)
        {
            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Title = Resources.ZipOpenPdfFileDialogTitle;
            openFileDialog.InitialDirectory = initialDirectoryPath;
            openFileDialog.Filter = Resources.ZipOpenPdfFileDialogFileFilter;
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = false;

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                pdfFilePath = openFileDialog.FileName;
                return true;
            }
            else
            {
                pdfFilePath = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// Only a file of type Grundstücksbeschrieb can be converted; for any other type the method
        /// returns silently. After a successful rewrite the details are rebuilt from the changed
        /// data, and UpdateUI(true) enables the AVGBS save. The path text is cleared because the
        /// converted content exists only in memory until it is saved.
        /// </summary>
        public void ConvertAVBGSToMutTable()
        {
            if (dataController.FileType != FileTypeIsOpen.AVGBSGrundstücksbeschrieb)
            {
                return;
            }

            if (dataController.RewriteToMutationTable(settingsController))
            {
                ShowInfo(Resources.AvgbsConvertToMutTableSuccess);
                ClearInternalDataObjects();
                PrepairDetails();
                UpdateUI(true);
                FileContentState = Resources.MainFileStateIsConverted;
                FilePathToConvert = Resources.GenNoValueAvailable;
                settingsController.SetConvertToMutationstable();
                // indicate Mutationstabelle conversation..
            }
            else
            {
                ShowInfo(Resources.AvgbsConvertToMutTableError);
            }
        }

        /// <summary>
        /// Uses the same refresh sequence as the conversion: on success the details and buttons are
        /// rebuilt from the changed data, and the content is marked as converted and unsaved.
        /// </summary>
        public void RerangeAreas()
        {
            if (dataController.RerangeAreaInPropertys())
            {
                ShowInfo(Resources.RerangeAreasSuccess);
                this.ClearInternalDataObjects();
                this.PrepairDetails();
                this.UpdateUI(true);
                FileContentState = Resources.MainFileStateIsConverted;
                FilePathToConvert = Resources.GenNoValueAvailable;
            }
            else
            {
                ShowInfo(Resources.RerangeAreasError);
            }
        }

        /// <summary>
        /// The user picks the target first, so cancelling returns before the progress dialog
        /// appears. The dialog stays shown while PrintController writes the XPS on this thread and
        /// is hidden after either outcome; PrintController's last message is reported in both
        /// cases.
        /// </summary>
        public void SaveXpsFile()
        {
            string fileNameAndPath = string.Empty;
            if (!this.OpenFileDialogForSaveXps(settingsController.GetXpsDestinationFileName(), out fileNameAndPath))
            {
                return;
            }
            ShowProgress();
            PrintController printController = new PrintController(this.dataController, this.settingsController);
            if (printController.SaveXpsFile(fileNameAndPath))
            {
                ShowInfo(printController.LastMessage);
                ShowInfo(string.Format(Resources.SaveXpsFileSuccessFilePath, fileNameAndPath));
            }
            else
            {
                ShowInfo(printController.LastMessage);
            }
            HideProgress();
        }

        #region Progress-Actions

        /// <summary>
        /// Run ProgressWaitDialog in his own thread to get easy interaction
        /// </summary>
        protected void ShowProgress()
        {
            if (this.progressThread != null)
            {
                return;
            }
            // The dialog gets its own STA thread, as WPF windows require. Dispatcher.Run keeps
            // that thread's message loop going, so the dialog stays drawn while the calling thread
            // is busy.
            Action show = () =>
            {
                ProgressWaitDialog dialog = new ProgressWaitDialog(
                    Resources.ProgressWaitPrint_TitleText,
                    Resources.ProgressWaitPrint_InfoText);
                dialog.Show();
                Dispatcher.Run();
            };
            this.progressThread = new Thread(new ThreadStart(show));
            this.progressThread.SetApartmentState(ApartmentState.STA);
            this.progressThread.Start();
        }

        /// <summary>
        /// Ends the dialog thread and clears the field so that a later ShowProgress can start a new
        /// one.
        /// </summary>
        protected void HideProgress()
        {
            if (this.progressThread == null)
            {
                return;
            }
            this.progressThread.Abort();
            this.progressThread = null;
        }

        #endregion

        #endregion

        #region Private-Methods

        /// <summary>
        /// Suggests the settings' XPS file name in the user's documents folder, and returns false
        /// with an empty path on cancel.
        /// </summary>
        private bool OpenFileDialogForSaveXps(string fileName, out string fileNameAndPath)
        {
            var saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            saveFileDialog.Title = Resources.SaveXpsFileSaveFileDialogTitle;
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            saveFileDialog.FileName = fileName;
            saveFileDialog.Filter = "XPS-Datei|*.xps";
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                fileNameAndPath = saveFileDialog.FileName;
                return true;
            }
            else
            {   //Canceled
                fileNameAndPath = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// Sets the convert and rerange buttons from the loaded data and the save buttons from
        /// isChanged. isChanged is true after an in-memory change, and false right after opening or
        /// saving.
        /// </summary>
        private void UpdateUI(bool isChanged)
        {
            this.SetConvertButtons();
            this.SetButtonsForSave(isChanged);
            this.OnPropertyChanged(nameof(FileContentType));
        }

        /// <summary>
        /// Clears everything left from a previous file. It runs before the open dialog, so
        /// cancelling the dialog leaves an empty window.
        /// </summary>
        private void ResetUI()
        {
            this.SetNavigationPanel(false);
            this.DisableAllButtons();
            this.ClearInternalDataObjects();
            ShowMessageText = string.Empty;
            FilePathToConvert = string.Empty;
        }

        /// <summary>
        /// Sets the texts back to the "no value" resource and drops the detail view models, without
        /// touching the buttons or the message log.
        /// </summary>
        private void ClearInternalDataObjects()
        {
            this.FileContentState = Resources.GenNoValueAvailable;
            this.FileContentType = Resources.GenNoValueAvailable;
            this.CheckContentMessage = string.Empty;
            this.Sender = Resources.GenNoValueAvailable;
            this.Comment = Resources.GenNoValueAvailable;
            this.MutationtableDetailsData = null;
            this.PropertyDetailData = null;
            this.BuildingDetailData = null;
        }

        private void ShowLastDataControllerMessage()
        {
            ShowInfo(this.dataController.LastMessage);
        }

        private void ShowErrorFileHandler(string exceptionMessage)
        {
            ShowInfo("Beim abschliessen ist ein Problem aufgetretten.");
            ShowInfo(exceptionMessage);
        }

        /// <summary>
        /// Frames the new file name between two spacer lines.
        /// </summary>
        private void ShowSuccesInfo(string newFileName)
        {
            ShowInfoSpacerLine();
            ShowInfo("Konvertierung beendet, die neue Datei heisst:");
            ShowInfo(newFileName);
            ShowInfoSpacerLine();
        }

        private void ShowInfoSpacerLine() {
            ShowInfo("------------------------------");
        }

        /// <summary>
        /// Appends one line to the message log. The text goes through the property setter, which
        /// raises the change notification, and the line break is then added to the backing field
        /// directly.
        /// </summary>
        private void ShowInfo(string info)
        {
            ShowMessageText += info;
            this.showMessageText += System.Environment.NewLine;
        }

        public void DisableAllButtons()
        {
            IsConvertToMutTabButtonActive = false;
            IsRerangeAreasButtonActive = false;
            IsSaveAsXpsFileButtonActive = false;
            IsSaveAsAVGBSFileButtonActive = false;
            IsSaveAsZipFileButtonActive = false;
        }

        /// <summary>
        /// Conversion is offered only for Grundstücksbeschrieb files. Rerange is enabled whenever
        /// the data controller reports properties that can be rearranged.
        /// </summary>
        private void SetConvertButtons()
        {
            if (this.dataController.FileType == FileTypeIsOpen.AVGBSGrundstücksbeschrieb)
            {
                this.IsConvertToMutTabAviable = true;
                this.IsConvertToMutTabButtonActive = true;
            }
            else
            {
                this.IsConvertToMutTabAviable = false;
                this.IsConvertToMutTabButtonActive = false;
            }
            IsRerangeAreasButtonActive = this.dataController.HasPropertysForRerange;
        }

        /// <summary>
        /// XPS export is always enabled once data is loaded, while AVGBS save and ZIP save exclude
        /// each other. Example: isChanged true gives XPS on, AVGBS on and ZIP off; false gives XPS
        /// on, AVGBS off and ZIP on, since the file on disk matches the data.
        /// </summary>
        private void SetButtonsForSave(bool isChanged)
        {
            IsSaveAsXpsFileButtonActive = true;
            IsSaveAsAVGBSFileButtonActive = isChanged;
            IsSaveAsZipFileButtonActive = !isChanged;
        }

        /// <summary>
        /// The mutation-table label is forced off unless the loaded file is a Mutationstabelle,
        /// whatever activeState says.
        /// </summary>
        private void SetNavigationPanel(bool activeState)
        {
            IsDetailLabelsActive = activeState;
            IsMutTableLabelActive = activeState;
            if (this.dataController.FileType != FileTypeIsOpen.AVGBSMutationstabelle)
            {
                IsMutTableLabelActive = false;
            }
        }

        #endregion

        #region Unterfunktions

        /// <summary>
        /// Starts over with a new data controller and reset settings before asking for a file. The
        /// chosen path is then stored both for display and in the settings controller, where
        /// ReadSourceFile reads it.
        /// </summary>
        public void OpenSourceFile()
        {
            // initialize new datacontroller..
            this.dataController = new AVGBSDataController();
            settingsController.ResetData();

            this.ResetUI();

            System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.Title = Resources.OpenSourceFileDialogTitle;
            openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
            openFileDialog.Filter = Resources.OpenSourceFileDialogFileFilter;
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                FilePathToConvert = openFileDialog.FileName;
                settingsController.SourceFilePath = openFileDialog.FileName;

                this.ReadSourceFile();
            }

        }

        /// <summary>
        /// XSD validation runs first and stops the load on failure, so only files that pass it are
        /// deserialized. On either failure the data controller's last message is shown.
        /// </summary>
        private void ReadSourceFile()
        {
            // validate xml-file with xsd (for xml-File-Type-Select see: http://stackoverflow.com/questions/2172113/c-sharp-check-if-xml-file-is-a-certain-type)
            if (!this.dataController.ValidateXmlFileWithXsd(settingsController.SourceFilePath))
            {
                this.ShowLastDataControllerMessage();
                return;
            }
            if (this.dataController.ReadSourceFile(settingsController.SourceFilePath))
            {
                ShowInfo(string.Format(Resources.AvgbsDeserializeSuccess, settingsController.SourceFilePath));
                this.PrepairDetails();
                this.UpdateUI(false);
                FileContentState = Resources.MainFileStateIsOpened;
            }
            else
            {
                this.ShowLastDataControllerMessage();
            }
        }

        /// <summary>
        /// Copies the file type, the header sender and comment, and the detail view models out of
        /// the data controller. Mutation-table details are kept only for a Mutationstabelle and
        /// cleared otherwise.
        /// </summary>
        private void PrepairDetails()
        {
            this.SetNavigationPanel(true);
            FileContentType = dataController.FileTypeString;
            Sender = this.dataController.GetHeaderSender();
            Comment = this.dataController.GetHeaderComment();
            this.BuildingDetailData = this.dataController.BuildingDetails;
            this.PropertyDetailData = this.dataController.PropertyDetails;
            if(this.dataController.FileType == FileTypeIsOpen.AVGBSMutationstabelle) {
                this.MutationtableDetailsData = this.dataController.MutationtableDetails;
            }
            else {
                this.MutationtableDetailsData = null;
            }
            
        }

        #endregion

        #region AboutData

        internal string GetAssemblyVersion()
        {
            return settingsController.GetAssemblyVersionString();
        }

        #endregion



        #region INotifyPropertyChanged-Implementation

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// trigger an NotifyPropertyChanged on custom property setters!
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region IDisposable Support

        bool disposedValue = false;
        /// <summary>
        /// Disposes the settings controller once; the flag makes repeated calls do nothing, and the
        /// disposing argument is not consulted.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                settingsController.Dispose();
                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion
    }
}
