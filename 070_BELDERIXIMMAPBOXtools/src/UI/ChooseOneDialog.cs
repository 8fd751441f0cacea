/*
 * Modal form that lets the user pick one string from a drop-down list. SelectedValue is refreshed
 * on each selection change and again on OK. The caller reads it after ShowDialog returns OK.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace BELDERIX.IM.MAP.BOXtools.UI
{
    public partial class ChooseOneDialog : Form
    {
        /// <summary>
        /// Maps directly onto the form's window title.
        /// </summary>
        public string Caption { get => Text; set => Text = value; }

        public string InfoText
        {
            get => this.infoTextLabel.Text;
            set => this.infoTextLabel.Text = value;
        }

        /// <summary>
        /// Stays empty when no values were supplied, because no item can then be selected.
        /// </summary>
        public string SelectedValue { get; private set; } = string.Empty;

        public ChooseOneDialog(List<string> availableValues)
        {
            InitializeComponent();

            FillComboBox(availableValues);
        }

        /// <summary>
        /// Items keep the order of the list. Setting the index to 0 raises SelectedIndexChanged,
        /// because the handler is wired in InitializeComponent, so SelectedValue already holds the
        /// first value before the user acts.
        /// </summary>
        private void FillComboBox(List<string> availableValues)
        {
            foreach (var availableValue in availableValues)
            {
                availableValuesComboBox.Items.Add(availableValue);
            }

            // Select first item in the availableValuesComboBox by default
            if (availableValuesComboBox.Items.Count > 0)
            {
                availableValuesComboBox.SelectedIndex = 0;
            }
        }

        private void OkButton_Click(object sender, System.EventArgs e)
        {
            SetSelectedValue();

            // Assigning DialogResult closes a form shown with ShowDialog.
            DialogResult = DialogResult.OK;
        }

        private void SetSelectedValue()
        {
            // A missing selection becomes the empty string, never null.
            SelectedValue = availableValuesComboBox.SelectedItem?.ToString() ?? string.Empty;
        }

        private void AvailableValues_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            SetSelectedValue();
        }
    }
}
