/*
 * Code-behind for a view of one property in a mutation table. The property becomes the data
 * context, and a mouse click opens a modal dialog that lists its check results, only when it has
 * at least one.
 */
using BELDERIX.IM.CH.AVGBS.Converter.Model;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BELDERIX.IM.CH.AVGBS.Converter.Views
{
    /// <summary>
    /// Interaction logic for MutationtableDetailsProperty.xaml
    /// </summary>
    public partial class MutationtableDetailsProperty
    {
        private MutationtableProperty propertyInMutation;

        public MutationtableDetailsProperty(MutationtableProperty propertys)
        {
            InitializeComponent();
            // Kept so the click handler can reach CheckResultEntrys.
            propertyInMutation = propertys;
            DataContext = propertyInMutation;
        }

        private void ValidateOverallCheck_Click(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ShowValidationResult();
        }
        private void ShowValidationResult()
        {
            if (propertyInMutation.CheckResultEntrys.Count < 1)
            {
                return;
            }

            ValidationResultView dd = new ValidationResultView(propertyInMutation.CheckResultEntrys);
            // ShowDialog returns only after the result window is closed.
            dd.ShowDialog();
        }
    }
}
