/*
 * Shows XML schema validation errors as rows of line number and message, under a settable title
 * and description. SetErrors replaces all rows. Selected messages can be copied to the clipboard
 * from the context menu or by a key press. The message column is resized whenever the list view
 * changes size.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Schema;

namespace BELDERIX.IM.CH.AVGBS.Serialization
{
    internal partial class ValidationErrorsForm : Form
    {
        public ValidationErrorsForm()
        {
            InitializeComponent();
        }

        public string Title
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public string Description
        {
            get { return LblDescription.Text; }
            set { LblDescription.Text = value; }
        }

        public void SetErrors(List<XmlSchemaException> errors)
        {
            LstVwErrors.Items.Clear();

            foreach(XmlSchemaException err in errors)
            {
                LstVwErrors.Items.Add(new ListViewItem(new string[] { err.LineNumber.ToString(), err.Message }));
            }

            this.Refresh();
        }

        #region Private methods
        private void CopySelectedMessagesToClipboard()
        {
            // Copies only the message column, one line per selected row. For example, rows "A" and
            // "B" give "A", a newline, "B" and a newline. With nothing selected the text stays
            // empty and the clipboard is left untouched.
            string text = "";
            foreach (ListViewItem item in LstVwErrors.SelectedItems)
            {
                text += item.SubItems[1].Text + Environment.NewLine;
            }
            if (text.Length > 0)
            {
                Clipboard.SetText(text);
            }
        }
        #endregion

        #region Event handling
        private void BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void LstVwErrors_SizeChanged(object sender, EventArgs e)
        {
            ClmnMessage.Width = LstVwErrors.Width - 4;
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopySelectedMessagesToClipboard();
        }

        private void LstVwErrors_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 3)
            {
                CopySelectedMessagesToClipboard();
            }
        }
        #endregion
    }
}
