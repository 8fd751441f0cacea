/*
 * Shows an admin page in the document's options that lists custom layer definitions read from the
 * document, grouped by symbol type and filtered by a combo box, and saves the repository folder
 * and the allow-user-symbols flag. The page keeps one Configuration in the config field.
 * LoadSettings replaces that Configuration from the document, checks the repository path and
 * refills the list. Add, double-click edit, remove, import and save each change data through the
 * document or the edit form and then call LoadSettings, so the list shows the stored state. Export
 * writes out the config held in memory. On first activation the groups, filter entries and
 * selected filter are set up after the first load, and choosing a filter redraws the list through
 * that filter's predicate.
 */
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Controls;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Properties;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Settings;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Settings.IO;
using BELDERIX.IM.DisplayTools.TemporaryLayer.Settings.Transfer;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LicenseManager = BELDERIX.IM.API.Licensing.LicenseManager;

namespace BELDERIX.IM.DisplayTools.TemporaryLayer.Admin
{
    public class OptionPageCustomLayers : Autodesk.Map.IM.Forms.Desktop.DocumentAdminPage
    {
        #region ListViewGroups
        /// <summary>
        /// These groups are created in InitListView and are null before that, so
        /// GetGroupFromSetting returns null for items added earlier and those items get no group.
        /// </summary>
        private ListViewGroup lvGroupPoint;
        private ListViewGroup lvGroupLine;
        private ListViewGroup lvGroupArea;
        private ListViewGroup lvGroupText;
        #endregion

        /// <summary>
        /// Every LoadSettings call replaces this instance, and it is null until the page is first
        /// activated; the filter handler, the edit form and export all read it.
        /// </summary>
        private Configuration config;

        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label repoPathLabel;
        private System.Windows.Forms.GroupBox grpxDefinitions;
        private System.Windows.Forms.ComboBox FilterComboBox;
        private System.Windows.Forms.ListView DefinitionsListView;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.CheckBox allowUserSymbolsCheckBox;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.ErrorProvider errorProvider;
        private System.Windows.Forms.Label lblRepoPath;
        private System.Windows.Forms.Label DialogTitleLabel;
        /// <summary>
        /// Owns the error provider, so Dispose releases both together with the page.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// After the designer setup, scaling switches to DPI mode against the host's standard DPI,
        /// replacing the font mode set in InitializeComponent; the repository label stays blank
        /// until LoadSettings fills it.
        /// </summary>
        public OptionPageCustomLayers()
        {
            InitializeComponent();      // WICHTIG: WinForms-Designer-Code in einem Aufruf InitializeComponent kapseln
            AutoScaleDimensions = new System.Drawing.SizeF(Autodesk.Map.IM.Forms.ControlHiPPIHelper.StandardDPIX, Autodesk.Map.IM.Forms.ControlHiPPIHelper.StandardDPIY);
            AutoScaleMode = AutoScaleMode.Dpi;
            PerformLayout();

            this.lblRepoPath.Text = string.Empty;
        }

        /// <summary>
        /// Reads this assembly's product attribute, finds the product of that name in
        /// ProductManager and passes its title as the license reference; if no product matches, the
        /// reference passed is null.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly _assembly = this.GetType().Assembly;
            String productName = (_assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false).FirstOrDefault() as AssemblyProductAttribute).Product;
            String licenseReferenceString = ProductManager.GetInstance().GetProductByName(productName)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(_assembly, licenseReferenceString, Resources.genModuleName, false, false);
        }

        public override String Text
        {
            get
            {
                // Der Text im Menü Optionen-Benutzerdefinierte Ebenen Optionen
                return Resources.OptionPageCustomLayers_Text_CustomLayerDefinitions;
            }
        }

        /// <summary>
        /// InitComboBox must run after InitFilter, since selecting index 0 needs an item; the
        /// selection raises SelectedIndexChanged, which redraws the list with the no-filter
        /// predicate once the groups from InitListView exist.
        /// </summary>
        public override void OnActivatedFirstTime(object sender, EventArgs e)
        {
            LoadSettings();
            InitListView();
            InitFilter();
            InitComboBox();
        }

        /// <summary>
        /// Re-reads the path label, checkbox and definitions from the document, dropping unsaved
        /// changes on the page.
        /// </summary>
        public override void OnReset(object sender, EventArgs e)
        {
            LoadSettings();
        }
        
        private void InitListView()
        {
            lvGroupPoint = new ListViewGroup(Resources.OptionPageCustomLayers_SymbolType_Point);
            lvGroupLine = new ListViewGroup(Resources.OptionPageCustomLayers_SymbolType_Line);
            lvGroupArea = new ListViewGroup(Resources.OptionPageCustomLayers_SymbolType_Area);
            lvGroupText = new ListViewGroup(Resources.OptionPageCustomLayers_SymbolType_Text);

            DefinitionsListView.Groups.Add(lvGroupPoint);
            DefinitionsListView.Groups.Add(lvGroupLine);
            DefinitionsListView.Groups.Add(lvGroupArea);
            DefinitionsListView.Groups.Add(lvGroupText);

            // A width of -2 makes the list view size each column to its header text.
            DefinitionsListView.Columns.Add(Resources.ListView_Column_Name, -2, HorizontalAlignment.Left);
            DefinitionsListView.Columns.Add(Resources.ListView_Column_FileName, -2, HorizontalAlignment.Left);
            DefinitionsListView.Columns.Add(Resources.ListView_Column_IsDefault, -2, HorizontalAlignment.Left);
            DefinitionsListView.Columns.Add(Resources.ListView_Column_Color, -2, HorizontalAlignment.Left);
        }

        private void InitComboBox()
        {
            // Setting the index raises FilterComboBox_SelectedIndexChanged.
            this.FilterComboBox.SelectedIndex = 0;
        }

        private void InitFilter()
        {
            // Each item pairs a display text with a predicate over Setting, and the selection
            // handler applies the chosen predicate with Where.
            this.FilterComboBox.Items.Add(new ComboBoxItem<Func<Setting, bool>> { Text = Resources.OptionPageCustomLayers_Filter_NoFilter, Value = (Setting setting) => true });
            this.FilterComboBox.Items.Add(new ComboBoxItem<Func<Setting, bool>> { Text = Resources.OptionPageCustomLayers_Filter_OnlyDefault, Value = (Setting setting) => setting.isDefault == true });
            this.FilterComboBox.Items.Add(new ComboBoxItem<Func<Setting, bool>> { Text = Resources.OptionPageCustomLayers_SymbolType_Point, Value = (Setting setting) => setting.Type == Setting.Types.Point  });
            this.FilterComboBox.Items.Add(new ComboBoxItem<Func<Setting, bool>> { Text = Resources.OptionPageCustomLayers_SymbolType_Line, Value = (Setting setting) => setting.Type == Setting.Types.Line });
            this.FilterComboBox.Items.Add(new ComboBoxItem<Func<Setting, bool>> { Text = Resources.OptionPageCustomLayers_SymbolType_Area, Value = (Setting setting) => setting.Type == Setting.Types.Area });
            this.FilterComboBox.Items.Add(new ComboBoxItem<Func<Setting, bool>> { Text = Resources.OptionPageCustomLayers_SymbolType_Text, Value = (Setting setting) => setting.Type == Setting.Types.Text });
        }

        /// <summary>
        /// Shows every setting, whichever filter is currently selected in the combo box.
        /// </summary>
        private void LoadSettings()
        {
            config = new Configuration();
            config.ReadConfig(this.Document);

            //repo path
            CheckRepoPath(config.RepoPath);
            lblRepoPath.Text = config.RepoPath;

            allowUserSymbolsCheckBox.Checked = config.AllowUserSymbols;

            //definitions
            DisplaySettings(config.GetSettings());

            ResizeColumns();
        }

        /// <summary>
        /// Content sizing runs first and header sizing second, so the header pass sets the width
        /// that remains.
        /// </summary>
        private void ResizeColumns()
        {
            DefinitionsListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            DefinitionsListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        /// <summary>
        /// Sorts by the numeric order of Setting.Types, then puts defaults first, because
        /// descending order on bool places true before false, then sorts by name; for example, Line
        /// settings "B" (default) and "A" appear as B, A.
        /// </summary>
        private void DisplaySettings(IEnumerable<Setting> settings)
        {
            DefinitionsListView.Items.Clear();

            settings.OrderBy(item => item.Type)
                    .ThenByDescending(item => item.isDefault)
                    .ThenBy(item => item.Name)
                    .ToList().ForEach(setting => AddSettingToListView(setting));

        }

        /// <summary>
        /// Clearing first removes an earlier error once the path is fixed. A null or empty path
        /// gives the choose-path error, and a folder that does not exist gives the invalid-path
        /// error.
        /// </summary>
        private void CheckRepoPath(String path)
        {
            errorProvider.Clear();
            if (String.IsNullOrEmpty(path))
            {
                errorProvider.SetError(lblRepoPath, Resources.OptionPageCustomLayers_LoadSettings_ErrChooseRepoPath);
            }
            else
            {
                if (!Directory.Exists(path))
                {
                    errorProvider.SetError(lblRepoPath, Resources.OptionPageCustomLayers_LoadSettings_ErrPathNotValid);
                }
            }
        }

        private void AddSettingToListView(Setting setting)
        {
            // ToArgb returns a signed int and "X4" prints it as hex with at least four digits; for
            // example, opaque red gives -65536, shown as FFFF0000.
            ListViewItem listViewItem = new ListViewItem(new String[] { setting.Name, setting.FileName, setting.isDefault.ToString(), setting.SymbolColor.ToArgb().ToString("X4") });
            listViewItem.Group = GetGroupFromSetting(setting.Type);
            // Tag keeps the Setting so the double-click handler can open it in the edit form.
            listViewItem.Tag = setting;

            // Settings that fail validation stay in the list, drawn in red with their errors as
            // the tooltip.
            if (setting.HasErrors())
            {
                listViewItem.ToolTipText = setting.ValidationErrors();
                listViewItem.ForeColor = Color.Red;
            }

            this.DefinitionsListView.Items.Add(listViewItem);
        }

        /// <summary>
        /// Returning null for any other type value leaves the item ungrouped.
        /// </summary>
        private ListViewGroup GetGroupFromSetting(Setting.Types type)
        {
            switch (type)
            {
                case Setting.Types.Area:
                    return this.lvGroupArea;
                case Setting.Types.Line:
                    return this.lvGroupLine;
                case Setting.Types.Point:
                    return this.lvGroupPoint;
                case Setting.Types.Text:
                    return this.lvGroupText;
                default:
                    return null;
            }
        }

        #region EventHandlers
        void btnAdd_Click(object sender, EventArgs e)
        {
            // The form shares this page's config, and the list is reloaded from the document after
            // the modal dialog closes.
            EditForm forme = new EditForm(this.Document, this.config);
            forme.InitForm();
            forme.ShowDialog();
            forme.Close();

            LoadSettings();
        }

        void btnBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
            {
                if (DialogResult.OK == folderBrowserDialog.ShowDialog())
                {
                    // Only the label changes here; the path is stored when Save runs and is
                    // checked by the LoadSettings call that follows.
                    lblRepoPath.Text = folderBrowserDialog.SelectedPath;
                }
            }
        }

        void btnSave_Click(object sender, EventArgs e)
        {
            SettingsWriter settingsWriter = new SettingsWriter(this.Document);

            // repospath
            if (!String.IsNullOrEmpty(lblRepoPath.Text))
            {
                settingsWriter.WriteRepoPath(lblRepoPath.Text);
            }

            settingsWriter.WriteAllowUserSymbols(allowUserSymbolsCheckBox.Checked);
            
            MessageBox.Show(Resources.OptionPageCustomLayers_btnSave_MsgSaved);

            // Re-reading checks the saved path and shows any error next to the label.
            LoadSettings();
        }

        void btnRemove_Click(object sender, EventArgs e)
        {
            if (this.DefinitionsListView.SelectedItems.Count < 1) return;

            // With MultiSelect off there is at most one selected item; its Text is the first
            // column, the setting's Name, which RemoveSetting uses as the key.
            String name = this.DefinitionsListView.SelectedItems[0].Text;
            if (!String.IsNullOrEmpty(name)) 
            {
                config.RemoveSetting(this.Document, name);
                LoadSettings();
            }
        }

        void lvDefinitions_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected, FirstOrDefault yields null, reading Tag throws, and the
                // catch only writes the message to the console; the list is reloaded in every
                // case.
                Setting setting = (Setting)((ListView)sender).SelectedItems.OfType<ListViewItem>().FirstOrDefault().Tag;

                EditForm forme = new EditForm(this.Document, this.config);
                forme.InitForm(setting);
                forme.ShowDialog();
                forme.Close();
            }
            catch (Exception ex)
            {
                System.Console.Write(ex.Message);
            }

            LoadSettings();
        }

        void Export_Click(object sender, EventArgs e)
        {
            // Exports the settings held in config from the last load, not from a fresh read.
            SettingExporter exporter = new SettingExporter();
            exporter.ExportSettings(this.config);
        }

        void Import_Click(object sender, EventArgs e)
        {
            // Imports into the document's database, then reloads so the list shows the imported
            // settings.
            SettingImporter importer = new SettingImporter(this.Document);
            importer.ImportSettingsToDB();
            LoadSettings();
        }

        void FilterComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxItem<Func<Setting, bool>> selectedItem = this.FilterComboBox.SelectedItem as ComboBoxItem<Func<Setting, bool>>;
            // Applies the chosen predicate to the settings of the current config.
            DisplaySettings(this.config.GetSettings().Where(selectedItem.Value));
        }

        /// <summary>
        /// Disposes the container that holds the error provider before the base page cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Designer generated code

        /// <summary>
        /// Designer-Unterstützung - Diese Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components   = new System.ComponentModel.Container();
            ComponentResourceManager resources  = new System.ComponentModel.ComponentResourceManager(typeof(OptionPageCustomLayers));
            this.btnBrowse                      = new System.Windows.Forms.Button();
            this.repoPathLabel                  = new System.Windows.Forms.Label();
            this.lblRepoPath                    = new System.Windows.Forms.Label();
            this.btnSave                        = new System.Windows.Forms.Button();
            this.btnImport                      = new System.Windows.Forms.Button();
            this.btnExport                      = new System.Windows.Forms.Button();
            this.grpxDefinitions                = new System.Windows.Forms.GroupBox();
            this.btnRemove                      = new System.Windows.Forms.Button();
            this.btnAdd                         = new System.Windows.Forms.Button();
            this.allowUserSymbolsCheckBox       = new System.Windows.Forms.CheckBox();
            this.DefinitionsListView            = new System.Windows.Forms.ListView();
            this.FilterComboBox                 = new System.Windows.Forms.ComboBox();
            this.errorProvider                  = new System.Windows.Forms.ErrorProvider(this.components);
            this.DialogTitleLabel               = new System.Windows.Forms.Label();
            this.grpxDefinitions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btnBrowse
            // 
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.ForeColor                = System.Drawing.SystemColors.ActiveCaptionText;
            this.btnBrowse.Name                     = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor  = true;
            this.btnBrowse.Click                    += new System.EventHandler(this.btnBrowse_Click);
            // 
            // repoPathLabel
            // 
            resources.ApplyResources(this.repoPathLabel, "repoPathLabel");
            this.repoPathLabel.ForeColor    = System.Drawing.SystemColors.ControlText;
            this.repoPathLabel.Name         = "repoPathLabel";
            // 
            // lblRepoPath
            // 
            resources.ApplyResources(this.lblRepoPath, "lblRepoPath");
            this.lblRepoPath.ForeColor  = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblRepoPath.Name       = "lblRepoPath";
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.ForeColor              = System.Drawing.SystemColors.ControlText;
            this.btnSave.Name                   = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click                  += new System.EventHandler(this.btnSave_Click);
            // 
            // btnImport
            // 
            resources.ApplyResources(this.btnImport, "btnImport");
            this.btnImport.ForeColor                = System.Drawing.SystemColors.ControlText;
            this.btnImport.Name                     = "btnImport";
            this.btnImport.UseVisualStyleBackColor  = true;
            this.btnImport.Click                    += new System.EventHandler(this.Import_Click);
            // 
            // btnExport
            // 
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.ForeColor                = System.Drawing.SystemColors.ControlText;
            this.btnExport.Name                     = "btnExport";
            this.btnExport.UseVisualStyleBackColor  = true;
            this.btnExport.Click                    += new System.EventHandler(this.Export_Click);
            // 
            // grpxDefinitions
            // 
            resources.ApplyResources(this.grpxDefinitions, "grpxDefinitions");
            this.grpxDefinitions.Controls.Add(this.btnRemove);
            this.grpxDefinitions.Controls.Add(this.btnAdd);
            this.grpxDefinitions.Controls.Add(this.allowUserSymbolsCheckBox);
            this.grpxDefinitions.Controls.Add(this.DefinitionsListView);
            this.grpxDefinitions.Controls.Add(this.FilterComboBox);
            this.grpxDefinitions.Name       = "grpxDefinitions";
            this.grpxDefinitions.TabStop    = false;
            // 
            // btnRemove
            // 
            resources.ApplyResources(this.btnRemove, "btnRemove");
            this.btnRemove.ForeColor                = System.Drawing.SystemColors.ControlText;
            this.btnRemove.Name                     = "btnRemove";
            this.btnRemove.UseVisualStyleBackColor  = true;
            this.btnRemove.Click                    += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.ForeColor               = System.Drawing.SystemColors.ControlText;
            this.btnAdd.Name                    = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click                   += new System.EventHandler(this.btnAdd_Click);
            // 
            // allowUserSymbolsCheckBox
            // 
            resources.ApplyResources(this.allowUserSymbolsCheckBox, "allowUserSymbolsCheckBox");
            this.allowUserSymbolsCheckBox.Checked       = true;
            this.allowUserSymbolsCheckBox.CheckState    = System.Windows.Forms.CheckState.Checked;
            this.allowUserSymbolsCheckBox.ForeColor     = System.Drawing.SystemColors.ControlText;
            this.allowUserSymbolsCheckBox.Name          = "allowUserSymbolsCheckBox";
            this.allowUserSymbolsCheckBox.UseVisualStyleBackColor = true;
            // 
            // DefinitionsListView
            // 
            resources.ApplyResources(this.DefinitionsListView, "DefinitionsListView");
            this.DefinitionsListView.FullRowSelect      = true;
            this.DefinitionsListView.HideSelection      = false;
            this.DefinitionsListView.MultiSelect        = false;
            this.DefinitionsListView.Name               = "DefinitionsListView";
            this.DefinitionsListView.ShowItemToolTips   = true;
            this.DefinitionsListView.UseCompatibleStateImageBehavior = false;
            this.DefinitionsListView.View               = System.Windows.Forms.View.Details;
            this.DefinitionsListView.DoubleClick        += new System.EventHandler(this.lvDefinitions_DoubleClick);
            // 
            // FilterComboBox
            // 
            resources.ApplyResources(this.FilterComboBox, "FilterComboBox");
            this.FilterComboBox.FormattingEnabled   = true;
            this.FilterComboBox.Name                = "FilterComboBox";
            this.FilterComboBox.SelectedIndexChanged += new System.EventHandler(this.FilterComboBox_SelectedIndexChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // DialogTitleLabel
            // 
            resources.ApplyResources(this.DialogTitleLabel, "DialogTitleLabel");
            this.DialogTitleLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.DialogTitleLabel.ForeColor = System.Drawing.Color.Black;
            this.DialogTitleLabel.Name      = "DialogTitleLabel";
            // 
            // $this
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lblRepoPath);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.DialogTitleLabel);
            this.Controls.Add(this.btnExport);
            this.Controls.Add(this.grpxDefinitions);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.repoPathLabel);
            this.MenuItemText   = "Custom Layer Definitions";
            this.Name           = "OptionPageCustomLayers";
            this.grpxDefinitions.ResumeLayout(false);
            this.grpxDefinitions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

    }
}
