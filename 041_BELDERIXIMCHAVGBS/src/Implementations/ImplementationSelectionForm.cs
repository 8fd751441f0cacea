/*
 * Dialog for choosing one discovered Implementation, setting the deleted-jobs option and entering
 * a sender name. The combo box is bound to the read-only list from
 * Implementations.GetSupportedImplementations. Changing the selection shows that implementation's
 * Description. OK stays disabled while the sender name is empty and only closes the form. The
 * properties expose the choices.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.AVGBS.Implementations
{
    internal partial class ImplementationSelectionForm : Form
    {
        public ImplementationSelectionForm()
        {
            InitializeComponent();
            CmbBxImplementations.DataSource = Implementations.GetSupportedImplementations();
            BtnOk.Enabled = !string.IsNullOrEmpty(TxtBxSenderName.Text);
        }

        public Implementation SelectedImplementation
        {
            get { return (Implementation) CmbBxImplementations.SelectedItem; }
            set
            {
                // Values that are not in the bound list are ignored, so the current selection
                // stays as it was.
                if (CmbBxImplementations.Items.Contains(value))
                {
                    CmbBxImplementations.SelectedItem = value;
                }
            }
        }

        public bool UseDeletedJobs
        {
            get { return ChkBxUseDelJobs.Checked; }
            set { ChkBxUseDelJobs.Checked = value; }
        }

        public string SenderName
        {
            get { return TxtBxSenderName.Text; }
            set { TxtBxSenderName.Text = value; }
        }

        private void CmbBxImplementations_SelectedIndexChanged(object sender, EventArgs e)
        {
            var implementation = (Implementation) CmbBxImplementations.SelectedItem;
            RtxtDescription.Text = implementation.Description;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void TxtBxSenderName_TextChanged(object sender, EventArgs e)
        {
            // Re-checked on every edit, so clearing the text disables OK again.
            BtnOk.Enabled = !string.IsNullOrEmpty(TxtBxSenderName.Text);
        }
    }
}
