/*
 * General page that holds the shared main window model and sends each button click straight to one
 * model call. The calls are open source file, save AVGBS file, SaveAsZipFile, convert to mutation
 * table, RerangeAreas and SaveXpsFile. It also keeps the log message area scrolled to its newest
 * text.
 */
using BELDERIX.IM.CH.AVGBS.Converter.Model;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BELDERIX.IM.CH.AVGBS.Converter.Views {
    /// <summary>
    /// Interaction logic for MainGeneral.xaml
    /// </summary>
    public partial class MainGeneral : UserControl {
        private MainWindowModel mainWindowModel;

        public MainGeneral(MainWindowModel dataModel) {
            this.InitializeComponent();
            mainWindowModel = dataModel;
            this.DataContext = mainWindowModel;
        }

        /// <summary>
        /// Runs on every text change, so the log view always shows its last line.
        /// </summary>
        private void ContentScrollViewer_Changed(object sender, TextChangedEventArgs e) {
            LogMessagesScrollViewer.ScrollToEnd();
        }

        private void FileOpen_Click(object sender, RoutedEventArgs e) {
            mainWindowModel.OpenSourceFile();
        }

        private void SaveAVGBSFile_Click(object sender, RoutedEventArgs e) {
            mainWindowModel.SaveAVGBSFile();
        }

        private void CreateZipWithPlanFile_Click(object sender, RoutedEventArgs e) {
            mainWindowModel.SaveAsZipFile();
        }

        private void ConvertToMutationTable_Click(object sender, RoutedEventArgs e) {
            mainWindowModel.ConvertAVBGSToMutTable();
        }

        private void RerangeAreas_Click(object sender, RoutedEventArgs e) {
            mainWindowModel.RerangeAreas();
        }

        private void SaveAsHTML_Click(object sender, RoutedEventArgs e) {
            // The SaveAsHTML button writes through SaveXpsFile.
            mainWindowModel.SaveXpsFile();
        }
    }
}
