/*
 * Mutation table page bound to a MutationtableViewModel. When the page loads, it asks the model to
 * build its property list with argument 0. Clicking the overall validation status opens a modal
 * dialog of the model's check results.
 */
using BELDERIX.IM.CH.AVGBS.Converter.Model;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BELDERIX.IM.CH.AVGBS.Converter.Views
{
    /// <summary>
    /// Interaction logic for MutationtableDetails.xaml
    /// </summary>
    public partial class MutationtableDetails
    {
        private MutationtableViewModel mutationstableDetailsModel;


        public MutationtableDetails(MutationtableViewModel muttabDetailsModel)
        {
            InitializeComponent();
            mutationstableDetailsModel = muttabDetailsModel;
            DataContext = mutationstableDetailsModel;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Runs on every Loaded event, so the list is rebuilt each time the page is shown
            // again.
            mutationstableDetailsModel.CreateMutationtableDetailsPropertyList(0);
        }




        /// <summary>
        /// Show validation result view
        /// </summary>
        private void ValidateOverallCheck_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ShowValidationResult();
        }
        private void ShowValidationResult()
        {
            // With no check result entries, no dialog opens. Otherwise ShowDialog blocks until the
            // user closes the result view.
            if (mutationstableDetailsModel.CheckResultEntrys.Count < 1)
            {
                return;
            }

            ValidationResultView dd = new ValidationResultView(mutationstableDetailsModel.CheckResultEntrys);
            dd.ShowDialog();
        }
    }
}
