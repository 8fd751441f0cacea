/*
 * Result summary page whose two buttons each run a full open-and-package sequence on the
 * MainWindowModel held as data context. Each sequence stops if opening the source file fails.
 * Otherwise it navigates to the data, derives the zip path from the opened file's path and reads
 * the original info save status before anything is written.
 */
using BELDERIX.IM.CH.AVGBS.Converter.Model;
using System.Windows;
using System.Windows.Controls;

namespace BELDERIX.IM.CH.AVGBS.Converter.Views
{
    /// <summary>
    /// Interaction logic for ResultSummary.xaml
    /// </summary>
    public partial class ResultSummary : UserControl
    {
        #region Constructors

        public ResultSummary(MainWindowModel dataContext)
        {
            InitializeComponent();

            this.DataContext = dataContext;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The save flag is checked after navigation, and packaging is skipped entirely when it is
        /// not set. The AVGBS file is saved before the zip is built from AvgbsFileNameXml, because
        /// the zip step uses that saved file.
        /// </summary>
        private void UiBtnSaveAvgbsZip_Click(object sender, RoutedEventArgs e)
        {
            MainWindowModel mainWindowModel = (MainWindowModel)this.DataContext;
            bool isOpenSourcFile = mainWindowModel.OpenSourceFile();

            if (!isOpenSourcFile)
            {
                return;
            }

            mainWindowModel.NavigateToData();

            if (!mainWindowModel.IsSaveAsAVGBSFileButtonActive)
            {
                return;
            }

            //get path variables
            mainWindowModel.ZipOiriginalFilePath = mainWindowModel.GetZipSavePath(mainWindowModel.PathAndNameOpenFile);

            //get save status of orig infos
            SaveStatus saveStatusOrigInfos = mainWindowModel.GetOrigInfoSaveStatus();

            mainWindowModel.SaveAVGBSFile();
            mainWindowModel.SaveZipFileFromAvgbs(mainWindowModel.AvgbsFileNameXml, saveStatusOrigInfos);
        }
        #endregion Methods

        /// <summary>
        /// This path does not check the save flag and writes no AVGBS file. It packages straight
        /// from AvgbsFileDestinationPath, using the save status read just before.
        /// </summary>
        private void UiBtnOpenZipPdfExtract_Click(object sender, RoutedEventArgs e)
        {
            MainWindowModel mainWindowModel = (MainWindowModel)this.DataContext;

            bool isOpenSourcFile = mainWindowModel.OpenSourceFile();

            if (!isOpenSourcFile)
            {
                return;
            }

            mainWindowModel.NavigateToData();
            mainWindowModel.ZipOiriginalFilePath = mainWindowModel.GetZipSavePath(mainWindowModel.PathAndNameOpenFile);

            //get save status of orig infos
            SaveStatus saveStatusOrigInfos = mainWindowModel.GetOrigInfoSaveStatus();

            mainWindowModel.SaveZipOfflineFileFromAvgbs(mainWindowModel.AvgbsFileDestinationPath, saveStatusOrigInfos);

        }
    }
}
