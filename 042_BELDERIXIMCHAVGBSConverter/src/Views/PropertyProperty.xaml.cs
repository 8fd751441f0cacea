/*
 * User control that shows one PropertyDetailProperty by making it the DataContext, so the XAML
 * binds directly to its properties. A mouse-button handler wired in the XAML opens the property's
 * check results in a modal window.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using BELDERIX.IM.CH.AVGBS.Converter.Model;

namespace BELDERIX.IM.CH.AVGBS.Converter.Views
{
    /// <summary>
    /// Interaction logic for PropertyProperty.xaml
    /// </summary>
    public partial class PropertyProperty : UserControl
    {
        private PropertyDetailProperty propertyDetail;

        public PropertyProperty(PropertyDetailProperty property)
        {
            this.InitializeComponent();

            this.propertyDetail = property;

            this.DataContext = this.propertyDetail;
        }

        private void ValidateOverallCheck_Click(object sender, MouseButtonEventArgs e)
        {
            this.ShowValidationResult();
        }

        private void ShowValidationResult()
        {
            // With no check results there is nothing to show, so no window opens.
            if (propertyDetail.CheckResultEntrys.Count < 1)
                return;

            ValidationResultView resultView = new ValidationResultView(propertyDetail.CheckResultEntrys);
            // ShowDialog blocks until the result window is closed.
            resultView.ShowDialog();
        }
    }
}
