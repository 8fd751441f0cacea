/*
 * Dialog that reads job checker configurations from a file the user picks and either checks them
 * or imports them through a ConfigExchangeController built on the document's connection. Both
 * actions take the Add or Replace choice from the radio buttons, read the file, run the
 * controller, and list each failed configuration check in the read-only results box. Check and OK
 * stay disabled until the path box holds non-blank text, and exceptions are shown in a message box
 * while the form stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.JobTools.JobCheckers.DataModel;
using BELDERIX.IM.JobTools.JobCheckers.Properties;
using Button = System.Windows.Forms.Button;

namespace BELDERIX.IM.JobTools.JobCheckers
{
    public class JobCheckerImportForm : Form
    {
        #region Fields

        private IContainer components;
        private RadioButton rdoAdd;
        private RadioButton rdoReplace;
        private Button btnSelectFile;
        private TextBox txtSelectedFile;
        private Button btnOK;
        private Button btnCancel;
        private TextBox txtResults;
        private Button btnCheck;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Besides feeding the controller's connection, it gives the file dialog its starting
        /// folder, the application's temporary directory.
        /// </summary>
        public Document Document { get; set; }
        public ConfigExchangeController Controller { get; set; }

        #endregion Properties

        #region Constructor

        public JobCheckerImportForm(Document document)
        {
            InitializeComponent();
            this.Document = document;
            Controller = new ConfigExchangeController(Document.Connection);
        }

        #endregion Constructor

        #region UI Events

        private void JobCheckerImportForm_Load(object sender, EventArgs e)
        {
            rdoAdd.Checked = true;
            btnOK.Enabled = false;
            btnCheck.Enabled = false;
            // The handler is attached only after both buttons are disabled, so each later change
            // to the path, typed or set by the file dialog, decides again whether Check and OK can
            // be used.
            txtSelectedFile.TextChanged += txtSelectedFile_TextChanged;
        }

        private void txtSelectedFile_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text counts as empty, so a path of spaces keeps both actions
            // disabled.
            if (!string.IsNullOrWhiteSpace(txtSelectedFile.Text))
            {
                btnOK.Enabled = true;
                btnCheck.Enabled = true;
            }
            else
            {
                btnOK.Enabled = false;
                btnCheck.Enabled = false;
            }
        }

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            var _fileDialog = new OpenFileDialog();
            _fileDialog.Filter = $"{Resources.JobCheckerConfigFiles}|*.xml|{Resources.AllFiles}|*.*";
            _fileDialog.FilterIndex = 1;
            _fileDialog.RestoreDirectory = true;
            _fileDialog.InitialDirectory = Document.ApplicationObject.TempDirectory;
            _fileDialog.Title = Resources.ImportTitle; ;
            if (_fileDialog.ShowDialog() == DialogResult.OK)
            {
                txtSelectedFile.Text = _fileDialog.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Add is the default; Replace is used only when its radio button is checked.
                ImportMode _mode = ImportMode.Add;
                if (rdoReplace.Checked)
                {
                    _mode = ImportMode.Replace;
                }
                var _configs = this.Controller.Read(txtSelectedFile.Text);
                var _results = Controller.Import(_mode, _configs);
                txtResults.Clear();
                foreach (var _result in _results.ConfigurationCheckResults)
                {
                    foreach (var _failedCheck in _result.FailedConfigurationChecks)
                    {
                        // One line per failed check, with the message built against the
                        // configuration that failed it.
                        txtResults.AppendText(_failedCheck.BuildErrorMessage(_result.JobCheckerConfig) + "\r\n");
                    }
                }
                // The first placeholder gets the count of valid configurations and the second the
                // total of check results, e.g. 3 and 5 when two of five configurations failed.
                txtResults.AppendText(string.Format(Resources.ImportResult, _results.GetValidConfigurations().JobCheckers.Count, _results.ConfigurationCheckResults.Count) + "\r\n");
            }
            catch (Exception ex)
            {
                // Errors from reading, importing or listing are reported here, so another file or
                // mode can be tried without reopening the form.
                MessageBox.Show(ex.Message, Resources.ImportTitle);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            try
            {
                ImportMode _mode = ImportMode.Add;
                if (rdoReplace.Checked)
                {
                    _mode = ImportMode.Replace;
                }
                var _configs = this.Controller.Read(txtSelectedFile.Text);
                // Check is called instead of Import with the same mode and configurations;
                // failures are listed the same way, but no summary count follows.
                var _results = Controller.Check(_mode, _configs);
                txtResults.Clear();
                foreach (var _result in _results.ConfigurationCheckResults)
                {
                    foreach (var _failedCheck in _result.FailedConfigurationChecks)
                    {
                        txtResults.AppendText(_failedCheck.BuildErrorMessage(_result.JobCheckerConfig) + "\r\n");
                    }
                }
                // An empty box after the loop means no check failed, so a single no-errors line is
                // written instead.
                if (string.IsNullOrWhiteSpace(txtResults.Text))
                {
                    txtResults.AppendText(Resources.NoErrorsFound + "\r\n");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.ImportTitle);
            }
        }
        #endregion UI Events

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager _resources = new ComponentResourceManager(typeof(JobCheckerImportForm));
            this.rdoAdd = new RadioButton();
            this.rdoReplace = new RadioButton();
            this.btnSelectFile = new Button();
            this.txtSelectedFile = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.txtResults = new TextBox();
            this.btnCheck = new Button();
            this.SuspendLayout();
            // 
            // rdoAdd
            // 
            _resources.ApplyResources(this.rdoAdd, "rdoAdd");
            this.rdoAdd.Name = "rdoAdd";
            this.rdoAdd.TabStop = true;
            this.rdoAdd.UseVisualStyleBackColor = true;
            // 
            // rdoReplace
            // 
            _resources.ApplyResources(this.rdoReplace, "rdoReplace");
            this.rdoReplace.Name = "rdoReplace";
            this.rdoReplace.TabStop = true;
            this.rdoReplace.UseVisualStyleBackColor = true;
            // 
            // btnSelectFile
            // 
            _resources.ApplyResources(this.btnSelectFile, "btnSelectFile");
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.UseVisualStyleBackColor = true;
            this.btnSelectFile.Click += new EventHandler(this.btnSelectFile_Click);
            // 
            // txtSelectedFile
            // 
            _resources.ApplyResources(this.txtSelectedFile, "txtSelectedFile");
            this.txtSelectedFile.Name = "txtSelectedFile";
            // 
            // btnOK
            // 
            _resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            _resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // txtResults
            // 
            _resources.ApplyResources(this.txtResults, "txtResults");
            this.txtResults.Name = "txtResults";
            this.txtResults.ReadOnly = true;
            // 
            // btnCheck
            // 
            _resources.ApplyResources(this.btnCheck, "btnCheck");
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.UseVisualStyleBackColor = true;
            this.btnCheck.Click += new EventHandler(this.btnCheck_Click);
            // 
            // JobCheckerImportForm
            // 
            _resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.btnCheck);
            this.Controls.Add(this.txtResults);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtSelectedFile);
            this.Controls.Add(this.btnSelectFile);
            this.Controls.Add(this.rdoReplace);
            this.Controls.Add(this.rdoAdd);
            this.Name = "JobCheckerImportForm";
            this.Load += new EventHandler(this.JobCheckerImportForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer
    }
}
