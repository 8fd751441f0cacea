/*
 * Runs a dialog that takes a job checker configuration file and either checks it or imports it, in
 * Add or Replace mode. The constructor builds a ConfigExchangeController from the document's
 * connection. The Check and OK handlers both read the selected file through that controller, pass
 * the chosen ImportMode, and write one line per failed check into the read-only results box. OK
 * and Check start disabled and are enabled only while the path box holds non-whitespace text. Any
 * exception from reading, checking or importing is shown in a message box and does not leave the
 * form.
 */
using BELDERIX.IM.CH.JobCheckers.DataModel;
using System;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.JobCheckers
{
    public partial class JobCheckerImportForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Supplies the connection for the controller and the application's temp directory for the
        /// file dialog.
        /// </summary>
        private Autodesk.Map.IM.Forms.Document document;

        public Autodesk.Map.IM.Forms.Document Document
        {
            get
            {
                return document;
            }
            set
            {
                document = value;
            }
        }

        private ConfigExchangeController controller;

        public ConfigExchangeController Controller
        {
            get
            {
                return controller;
            }
            set
            {
                controller = value;
            }
        }

        /// <param name="document"></param>
        public JobCheckerImportForm(Autodesk.Map.IM.Forms.Document document)
        {
            InitializeComponent();
            // Document must be assigned before the next line, because the controller is built from
            // Document.Connection.
            Document = document;
            Controller = new ConfigExchangeController(Document.Connection);
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void JobCheckerImportForm_Load(object sender, EventArgs e)
        {
            rdoAdd.Checked = true;
            btnOK.Enabled = false;
            btnCheck.Enabled = false;
            // This handler is attached only after both buttons are disabled. From then on, every
            // change to the path, whether typed or set by the file dialog, toggles the buttons.
            txtSelectedFile.TextChanged += txtSelectedFile_TextChanged;
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSelectedFile_TextChanged(object sender, System.EventArgs e)
        {
            // A whitespace-only path such as "  " counts as empty, so both buttons stay disabled.
            if (!string.IsNullOrWhiteSpace(txtSelectedFile.Text))
            {
                btnOK.Enabled = true;
                btnCheck.Enabled = true;
                return;
            }
            btnOK.Enabled = false;
            btnCheck.Enabled = false;
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectFile_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // The first filter entry is *.xml and the second is all files. FilterIndex is
            // one-based, so 1 preselects XML.
            dialog.Filter = string.Format("{0}|*.xml|{1}|*.*", Properties.Resources.JobCheckerConfigFiles,
                                                               Properties.Resources.AllFiles);
            dialog.FilterIndex = 1;
            dialog.RestoreDirectory = true;
            // The export dialog on the admin page starts in the same folder.
            dialog.InitialDirectory = Document.Application.TempDirectory;
            dialog.Title = Properties.Resources.ImportTitle;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Assigning Text raises TextChanged, which enables OK and Check.
                this.txtSelectedFile.Text = dialog.FileName;
            }
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Add is the default and changes only when the Replace radio button is checked.
                ImportMode importMode = ImportMode.Add;
                if (rdoReplace.Checked)
                {
                    importMode = ImportMode.Replace;
                }
                // The file is read again on every click, so edits made to it since the last Check
                // are picked up.
                JobCheckerConfigList jobCheckerConfigList = this.Controller.Read(txtSelectedFile.Text);

                ConfigurationCheckResultList checkConfigurationList = this.controller.Import(importMode, jobCheckerConfigList);

                // Clearing happens after Read and Import succeed. If either throws, the box still
                // shows the previous run's output.
                this.txtResults.Clear();
                foreach (var configCheckResult in checkConfigurationList.ConfigurationCheckResults)
                {
                    foreach (var check in configCheckResult.FailedConfigurationChecks)
                    {
                        this.txtResults.AppendText(check.BuildErrorMessage(configCheckResult.JobCheckerConfig) + "\r\n");
                    }
                }

                // The format receives the count of valid configurations and the total count, for
                // example 3 and 5.
                this.txtResults.AppendText(string.Format(Properties.Resources.ImportResult,
                                                        checkConfigurationList.GetValidConfigurations().JobCheckers.Count,
                                                        checkConfigurationList.ConfigurationCheckResults.Count) + "\r\n");
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, Properties.Resources.ImportTitle);
            }
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            try
            {
                ImportMode importMode = ImportMode.Add;
                if (rdoReplace.Checked)
                {
                    importMode = ImportMode.Replace;
                }
                JobCheckerConfigList jobCheckerConfigList = Controller.Read(txtSelectedFile.Text);

                // Receives the same mode and list that OK would pass to Import, and reports
                // failures in the same form.
                ConfigurationCheckResultList checkConfigurationList = this.controller.Check(importMode, jobCheckerConfigList);
                txtResults.Clear();
                foreach (var configCheckResult in checkConfigurationList.ConfigurationCheckResults)
                {
                    foreach (var check in configCheckResult.FailedConfigurationChecks)
                    {
                        txtResults.AppendText(check.BuildErrorMessage(configCheckResult.JobCheckerConfig) + "\r\n");
                    }
                }
                // Text that is empty or only line breaks here means no failure message was
                // written.
                if (string.IsNullOrWhiteSpace(txtResults.Text))
	            {
                    txtResults.AppendText(Properties.Resources.NoErrorsFound + "\r\n");
	            }
            }
            catch(Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, Properties.Resources.ImportTitle);
            }
        }
    }
}
