using System.Windows.Forms;

namespace BELDERIX.IM.DORVIVIO.BOXtools.MultiConfigImport
{
    partial class MultiConfigImportAdminPage
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(MultiConfigImportAdminPage));
            this.LabelDialogTitle = new System.Windows.Forms.Label();
            this.GroupBoxMultiImport = new System.Windows.Forms.GroupBox();
            this.CheckedListBoxFachschalen = new System.Windows.Forms.CheckedListBox();
            this.ComboBoxDmCodes = new System.Windows.Forms.ComboBox();
            this.ButtonSelectAll = new System.Windows.Forms.Button();
            this.ButtonSelectNone = new System.Windows.Forms.Button();
            this.ButtonImport = new System.Windows.Forms.Button();
            this.CheckBoxDeleteReports = new System.Windows.Forms.CheckBox();
            this.ButtonLoadDmCodes = new System.Windows.Forms.Button();
            this.LabelConfigFiles = new System.Windows.Forms.Label();
            this.LabelProjects = new System.Windows.Forms.Label();
            this.TreeViewConfigsToImport = new System.Windows.Forms.TreeView();
            this.LabelNoWorkspaceWarning = new System.Windows.Forms.Label();
            resources.ApplyResources(this.LabelDialogTitle, "LabelDialogTitle");
            resources.ApplyResources(this.GroupBoxMultiImport, "GroupBoxMultiImport");
            this.GroupBoxMultiImport.Controls.Add(this.CheckedListBoxFachschalen);
            this.GroupBoxMultiImport.Controls.Add(this.ComboBoxDmCodes);
            this.GroupBoxMultiImport.Controls.Add(this.ButtonSelectAll);
            this.GroupBoxMultiImport.Controls.Add(this.ButtonSelectNone);
            this.GroupBoxMultiImport.Controls.Add(this.ButtonImport);
            this.GroupBoxMultiImport.Controls.Add(this.CheckBoxDeleteReports);
            this.GroupBoxMultiImport.Controls.Add(this.ButtonLoadDmCodes);
            this.GroupBoxMultiImport.Controls.Add(this.LabelConfigFiles);
            this.GroupBoxMultiImport.Controls.Add(this.LabelProjects);
            this.GroupBoxMultiImport.Controls.Add(this.TreeViewConfigsToImport);
            resources.ApplyResources(this.CheckedListBoxFachschalen, "CheckedListBoxFachschalen");
            resources.ApplyResources(this.ComboBoxDmCodes, "ComboBoxDmCodes");
            this.ComboBoxDmCodes.SelectedIndexChanged +=
                new System.EventHandler(this.ComboBoxDmCodes_SelectionChanged);
            resources.ApplyResources(this.ButtonSelectAll, "ButtonSelectAll");
            this.ButtonSelectAll.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonSelectAll.Click += new System.EventHandler(this.ButtonSelectAll_Click);
            resources.ApplyResources(this.ButtonSelectNone, "ButtonSelectNone");
            this.ButtonSelectNone.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonSelectNone.Click += new System.EventHandler(this.ButtonSelectNone_Click);
            resources.ApplyResources(this.ButtonImport, "ButtonImport");
            this.ButtonImport.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonImport.Click += new System.EventHandler(this.ButtonImport_Click);
            resources.ApplyResources(this.CheckBoxDeleteReports, "CheckBoxDeleteReports");
            resources.ApplyResources(this.ButtonLoadDmCodes, "ButtonLoadDmCodes");
            this.ButtonLoadDmCodes.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ButtonLoadDmCodes.Click += new System.EventHandler(this.ButtonLoadDmCodes_Click);
            resources.ApplyResources(this.LabelConfigFiles, "LabelConfigFiles");
            resources.ApplyResources(this.LabelProjects, "LabelProjects");
            resources.ApplyResources(this.TreeViewConfigsToImport, "TreeViewConfigsToImport");
            resources.ApplyResources(this.LabelNoWorkspaceWarning, "LabelNoWorkspaceWarning");
            this.LabelNoWorkspaceWarning.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.LabelDialogTitle);
            this.Controls.Add(this.GroupBoxMultiImport);
            this.Controls.Add(this.LabelNoWorkspaceWarning);
        }

        #endregion

        private System.Windows.Forms.Label LabelDialogTitle;
        private System.Windows.Forms.GroupBox GroupBoxMultiImport;
        private System.Windows.Forms.CheckedListBox CheckedListBoxFachschalen;
        private System.Windows.Forms.ComboBox ComboBoxDmCodes;
        private System.Windows.Forms.Button ButtonSelectAll;
        private System.Windows.Forms.Button ButtonSelectNone;
        private System.Windows.Forms.Button ButtonImport;
        private System.Windows.Forms.Button ButtonLoadDmCodes;
        private System.Windows.Forms.CheckBox CheckBoxDeleteReports;
        private System.Windows.Forms.Label LabelConfigFiles;
        private System.Windows.Forms.Label LabelProjects;
        private System.Windows.Forms.Label LabelNoWorkspaceWarning;
        private System.Windows.Forms.TreeView TreeViewConfigsToImport;
    }
}
