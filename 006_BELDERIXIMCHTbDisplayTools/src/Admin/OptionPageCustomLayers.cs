/*
 * Shows the custom layer definitions of the current document in a grouped, filterable list and
 * lets an administrator set the repository folder and the user symbol flag. LoadSettings is the
 * central refresh: it reads a fresh Configuration from the document, checks the repository path,
 * fills the label and checkbox, and rebuilds the list. Every action that changes stored data (add,
 * edit, remove, import, save) ends by calling LoadSettings, so the list always reflects what was
 * just written. The config field is shared with EditForm, the exporter and removal, and is
 * replaced on each reload.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

using System.Windows.Forms;
using Autodesk.Map.IM.Forms.Desktop;

using BELDERIX.IM.CH.TbDisplayTools.Properties;
using BELDERIX.IM.CH.TbDisplayTools.Settings;
using BELDERIX.IM.CH.TbDisplayTools.Settings.IO;
using BELDERIX.IM.CH.TbDisplayTools.Settings.Transfer;
using BELDERIX.IM.CH.TbDisplayTools.Controls;




namespace BELDERIX.IM.CH.TbDisplayTools.Admin
{
	[SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance",
		Justification = "Not in our hands, auto-created Code.")]
	public class OptionPageCustomLayers : DocumentAdminPage
	{

		#region Controls

		#region Designer
		/// <summary>
		/// Created in InitListView, not by the designer, so they stay null until the page is first
		/// activated.
		/// </summary>
		private System.Windows.Forms.ListViewGroup lvGroupPoint;
		private System.Windows.Forms.ListViewGroup lvGroupLine;
		private System.Windows.Forms.ListViewGroup lvGroupArea;
		private System.Windows.Forms.ListViewGroup lvGroupText;
		#endregion Designer

		/// <summary>
		/// Replaced by a new instance on every LoadSettings, so never keep a reference to an older
		/// one.
		/// </summary>
		private Settings.Configuration config;

		#region Designer

		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.Label repoPathLabel;
		private System.Windows.Forms.GroupBox grpxTitle;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox grpxDefinitions;
		private System.Windows.Forms.ComboBox cbxFilter;
		private System.Windows.Forms.ListView DefinitionsListView;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnAdd;
		private CheckBox allowUserSymbolsCheckBox;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnImport;
		private System.Windows.Forms.Button btnExport;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.Label lblRepoPath;

		#region Constructors

		public OptionPageCustomLayers()
		{
			InitializeComponent();
			// Clears any designer text so the label stays blank until LoadSettings fills it from
			// the stored configuration.
			this.lblRepoPath.Text = string.Empty; 
		}
		#endregion Constructors
		#endregion Designer
		#endregion Controls


		#region Public Properties

		public override string Text
		{
			get { return Resources.OptionPageCustomLayers_Text_CustomLayerDefinitions; }
		}
		#endregion Public Properties


		#region Public Methods

		public override void OnActivatedFirstTime(object sender, EventArgs e)
		{
			// InitComboBox must run after InitFilter, because setting index 0 needs the items to
			// exist. Setting it raises SelectedIndexChanged, which redraws the list with the
			// show-all predicate after the groups from InitListView exist.
			this.LoadSettings();
			this.InitListView();
			this.InitFilter();
			this.InitComboBox();
		}

		public override void OnReset(object sender, EventArgs e)
		{
			// Rereads the stored values, discarding a browsed but unsaved path or checkbox change.
			this.LoadSettings();
		}
		#endregion Public Methods


		#region Private Methods

		private void InitListView()
		{
			this.lvGroupPoint = new System.Windows.Forms.ListViewGroup(Resources.OptionPageCustomLayers_SymbolType_Point);
			this.lvGroupLine = new System.Windows.Forms.ListViewGroup(Resources.OptionPageCustomLayers_SymbolType_Line);
			this.lvGroupArea = new System.Windows.Forms.ListViewGroup(Resources.OptionPageCustomLayers_SymbolType_Area);
			this.lvGroupText = new System.Windows.Forms.ListViewGroup(Resources.OptionPageCustomLayers_SymbolType_Text);

			this.DefinitionsListView.Groups.Add(this.lvGroupPoint);
			this.DefinitionsListView.Groups.Add(this.lvGroupLine);
			this.DefinitionsListView.Groups.Add(this.lvGroupArea);
			this.DefinitionsListView.Groups.Add(this.lvGroupText);

			// Column order must match the subitem array built in AddSettingToListView; a width of
			// -2 sizes each column to its header text.
			this.DefinitionsListView.Columns.Add(Resources.ListView_Column_Name, -2, HorizontalAlignment.Left);
			this.DefinitionsListView.Columns.Add(Resources.ListView_Column_FileName, -2, HorizontalAlignment.Left);
			this.DefinitionsListView.Columns.Add(Resources.ListView_Column_IsDefault, -2, HorizontalAlignment.Left);
			this.DefinitionsListView.Columns.Add(Resources.ListView_Column_Color, -2, HorizontalAlignment.Left);
		}

		private void InitComboBox()
		{
			this.cbxFilter.SelectedIndex = 0;
		}


		private void InitFilter()
		{
			// The order of these items sets the combo indexes, and index 0 (no filter) is the one
			// InitComboBox selects.
			cbxFilter.Items.Add(new ComboBoxItem<Func<Setting, bool>>()
			{
				Text = Resources.OptionPageCustomLayers_Filter_NoFilter,
				Value = (Setting setting) => true
			});

			cbxFilter.Items.Add(new ComboBoxItem<Func<Setting, bool>>()
			{
				Text = Resources.OptionPageCustomLayers_Filter_OnlyDefault,
				Value = (Setting setting) => setting.isDefault
			});

			cbxFilter.Items.Add(new ComboBoxItem<Func<Setting, bool>>()
			{
				Text = Resources.OptionPageCustomLayers_SymbolType_Point,
				Value = (Setting setting) => setting.Type == Setting.Types.Point
			});

			cbxFilter.Items.Add(new ComboBoxItem<Func<Setting, bool>>()
			{
				Text = Resources.OptionPageCustomLayers_SymbolType_Line,
				Value = (Setting setting) => setting.Type == Setting.Types.Line
			});

			cbxFilter.Items.Add(new ComboBoxItem<Func<Setting, bool>>()
			{
				Text = Resources.OptionPageCustomLayers_SymbolType_Area,
				Value = (Setting setting) => setting.Type == Setting.Types.Area
			});

			cbxFilter.Items.Add(new ComboBoxItem<Func<Setting, bool>>()
			{
				Text = Resources.OptionPageCustomLayers_SymbolType_Text,
				Value = (Setting setting) => setting.Type == Setting.Types.Text
			});
		}

		private void LoadSettings()
		{
			this.config = new Settings.Configuration();
			this.config.ReadConfig(this.Document);

			this.CheckRepoPath(this.config.RepoPath);

			this.lblRepoPath.Text = this.config.RepoPath;
			this.allowUserSymbolsCheckBox.Checked = this.config.AllowUserSymbols;

			this.DisplaySettings(this.config.GetSettings());
			this.ResizeColumns();
		}

		private void ResizeColumns()
		{
			// Runs after every reload so the widths follow the current content.
			this.DefinitionsListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
			this.DefinitionsListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
		}

		private void DisplaySettings(IEnumerable<Settings.Setting> settings)
		{
			this.DefinitionsListView.Items.Clear();

			// Sort by type, then by isDefault and then by name
			var ordered = from item in settings
						  orderby item.Type,
								   item.isDefault descending,
								   item.Name
						  select item;

			ordered.ToList().ForEach(setting => this.AddSettingToListView(setting));
		}

		private void CheckRepoPath(string path)
		{
			// Clears first so an error from an earlier check doesn't stay once the path is valid.
			this.errorProvider.Clear();

			if (string.IsNullOrEmpty(path))
			{
				this.errorProvider.SetError(this.lblRepoPath, Resources.OptionPageCustomLayers_LoadSettings_ErrChooseRepoPath);
			}
			else if (!System.IO.Directory.Exists(path))
			{
				this.errorProvider.SetError(this.lblRepoPath, Resources.OptionPageCustomLayers_LoadSettings_ErrPathNotValid);
			}
		}

		private void AddSettingToListView(Settings.Setting setting)
		{
			// Formatting an ARGB int with X4 gives at least four hex digits; Color.Red, whose
			// ToArgb is -65536, shows as FFFF0000.
			var item = new ListViewItem(new[]
			{
				setting.Name,
				setting.FileName,
				setting.isDefault.ToString(),
				setting.SymbolColor.ToArgb().ToString("X4")
			});
			item.Group = this.GetGroupFromSetting(setting.Type);
			// The double-click editor reads the Setting back from Tag.
			item.Tag = setting;

			if (setting.HasErrors())
			{
				// The list has item tooltips enabled, so hovering over a red row shows its
				// validation text.
				item.ToolTipText = setting.ValidationErrors();
				item.ForeColor = System.Drawing.Color.Red;
			}

			this.DefinitionsListView.Items.Add(item);
		}

		private ListViewGroup GetGroupFromSetting(Setting.Types type)
		{
			switch (type)
			{
				case Settings.Setting.Types.Area:
					return this.lvGroupArea;
				case Settings.Setting.Types.Line:
					return this.lvGroupLine;
				case Settings.Setting.Types.Point:
					return this.lvGroupPoint;
				case Settings.Setting.Types.Text:
					return this.lvGroupText;
			}
			// An unlisted type value gives no group, and the item is shown ungrouped.
			return null;
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			// The dialog is modal, so the reload below runs only after the user closes it.
			var form = new EditForm(this.Document, this.config);
			form.InitForm();
			form.ShowDialog();
			form.Close();

			this.LoadSettings();
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			using (var fbd = new FolderBrowserDialog())
			{
				if (DialogResult.OK == fbd.ShowDialog())
				{
					// Only the label changes; nothing is stored until Save, and the path isn't
					// checked until the next reload.
					this.lblRepoPath.Text = fbd.SelectedPath;
				}
			}
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			var writersettings = new Settings.IO.SettingsWriter(this.Document);
			// An empty label skips writing, so the path already stored is kept.
			if (!string.IsNullOrEmpty(this.lblRepoPath.Text))
			{
				writersettings.WriteRepoPath(this.lblRepoPath.Text);
			}

			writersettings.WriteAllowUserSymbols(this.allowUserSymbolsCheckBox.Checked);

			MessageBox.Show(Resources.OptionPageCustomLayers_btnSave_MsgSaved);
			// The reload rereads what was just written and checks the saved path again.
			this.LoadSettings();
		}
		#endregion Private Methods


		private void btnRemove_Click(object sender, EventArgs e)
		{
			if (DefinitionsListView.SelectedItems.Count < 1)
				return;

			// The item text is the Name column, so removal is keyed by name; MultiSelect is off,
			// so at most one item is selected.
			var symbolname = DefinitionsListView.SelectedItems[0].Text;
			if (!string.IsNullOrEmpty(symbolname))
			{
				this.config.RemoveSetting(this.Document, symbolname);

				this.LoadSettings();
			}
		}

		private void lvDefinitions_DoubleClick(object sender, EventArgs e)
		{
			Setting sd;
			try
			{
				// With no selection, FirstOrDefault returns null and reading Tag throws; the catch
				// writes the message to the console and the reload still runs.
				sd = (Setting)(((ListView)sender).SelectedItems.OfType<ListViewItem>().FirstOrDefault().Tag);

				var form = new EditForm(this.Document, this.config);
				form.InitForm(sd);
				form.ShowDialog();
				form.Close();
			}
			catch (Exception ex)
			{
				Console.Write(ex.Message);
			}
			this.LoadSettings();
		}

		private void btnExport_Click(object sender, EventArgs e)
		{
			var exporter = new SettingExporter();
			// Exports the configuration held since the last reload and changes no stored data, so
			// no reload follows.
			exporter.ExportSettings(this.config);
		}

		private void btnImport_Click(object sender, EventArgs e)
		{
			var importer = new SettingImporter(this.Document);
			// Import writes to the document, so the list is reloaded to show the new definitions.
			importer.ImportSettingsToDB();

			this.LoadSettings();
		}

		private void cbxFilter_SelectedIndexChanged(object sender, EventArgs e)
		{
			var combobox = cbxFilter.SelectedItem as ComboBoxItem<Func<Setting, bool>>;

			// Reads the settings from the current config again and applies the selected predicate,
			// without resizing columns.
			this.DisplaySettings(this.config.GetSettings().Where(combobox.Value));
		}

		#region Designer
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// The designer components container, which holds the error provider, is disposed only
			// on explicit disposal.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionPageCustomLayers));
			this.btnBrowse = new System.Windows.Forms.Button();
			this.repoPathLabel = new System.Windows.Forms.Label();
			this.grpxTitle = new System.Windows.Forms.GroupBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnImport = new System.Windows.Forms.Button();
			this.btnExport = new System.Windows.Forms.Button();
			this.grpxDefinitions = new System.Windows.Forms.GroupBox();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.allowUserSymbolsCheckBox = new System.Windows.Forms.CheckBox();
			this.DefinitionsListView = new System.Windows.Forms.ListView();
			this.cbxFilter = new System.Windows.Forms.ComboBox();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.lblRepoPath = new System.Windows.Forms.Label();
			this.grpxTitle.SuspendLayout();
			this.grpxDefinitions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// btnBrowse
			// 
			resources.ApplyResources(this.btnBrowse, "btnBrowse");
			this.btnBrowse.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.UseVisualStyleBackColor = true;
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// repoPathLabel
			// 
			resources.ApplyResources(this.repoPathLabel, "repoPathLabel");
			this.repoPathLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.repoPathLabel.Name = "repoPathLabel";
			// 
			// grpxTitle
			// 
			resources.ApplyResources(this.grpxTitle, "grpxTitle");
			this.grpxTitle.Controls.Add(this.lblRepoPath);
			this.grpxTitle.Controls.Add(this.btnSave);
			this.grpxTitle.Controls.Add(this.btnImport);
			this.grpxTitle.Controls.Add(this.btnExport);
			this.grpxTitle.Controls.Add(this.grpxDefinitions);
			this.grpxTitle.Controls.Add(this.btnBrowse);
			this.grpxTitle.Controls.Add(this.repoPathLabel);
			this.grpxTitle.ForeColor = System.Drawing.Color.Turquoise;
			this.grpxTitle.Name = "grpxTitle";
			this.grpxTitle.TabStop = false;
			// 
			// btnSave
			// 
			resources.ApplyResources(this.btnSave, "btnSave");
			this.btnSave.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnSave.Name = "btnSave";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnImport
			// 
			resources.ApplyResources(this.btnImport, "btnImport");
			this.btnImport.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnImport.Name = "btnImport";
			this.btnImport.UseVisualStyleBackColor = true;
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// btnExport
			// 
			resources.ApplyResources(this.btnExport, "btnExport");
			this.btnExport.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnExport.Name = "btnExport";
			this.btnExport.UseVisualStyleBackColor = true;
			this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
			// 
			// grpxDefinitions
			// 
			resources.ApplyResources(this.grpxDefinitions, "grpxDefinitions");
			this.grpxDefinitions.Controls.Add(this.btnRemove);
			this.grpxDefinitions.Controls.Add(this.btnAdd);
			this.grpxDefinitions.Controls.Add(this.allowUserSymbolsCheckBox);
			this.grpxDefinitions.Controls.Add(this.DefinitionsListView);
			this.grpxDefinitions.Controls.Add(this.cbxFilter);
			this.grpxDefinitions.Name = "grpxDefinitions";
			this.grpxDefinitions.TabStop = false;
			// 
			// btnRemove
			// 
			resources.ApplyResources(this.btnRemove, "btnRemove");
			this.btnRemove.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// allowUserSymbolsCheckBox
			// 
			resources.ApplyResources(this.allowUserSymbolsCheckBox, "allowUserSymbolsCheckBox");
			this.allowUserSymbolsCheckBox.Checked = true;
			this.allowUserSymbolsCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			this.allowUserSymbolsCheckBox.ForeColor = System.Drawing.SystemColors.ControlText;
			this.allowUserSymbolsCheckBox.Name = "allowUserSymbolsCheckBox";
			this.allowUserSymbolsCheckBox.UseVisualStyleBackColor = true;
			// 
			// DefinitionsListView
			// 
			resources.ApplyResources(this.DefinitionsListView, "DefinitionsListView");
			this.DefinitionsListView.FullRowSelect = true;
			this.DefinitionsListView.MultiSelect = false;
			this.DefinitionsListView.Name = "DefinitionsListView";
			this.DefinitionsListView.ShowItemToolTips = true;
			this.DefinitionsListView.UseCompatibleStateImageBehavior = false;
			this.DefinitionsListView.View = System.Windows.Forms.View.Details;
			this.DefinitionsListView.DoubleClick += new System.EventHandler(this.lvDefinitions_DoubleClick);
			// 
			// cbxFilter
			// 
			resources.ApplyResources(this.cbxFilter, "cbxFilter");
			this.cbxFilter.FormattingEnabled = true;
			this.cbxFilter.Name = "cbxFilter";
			this.cbxFilter.SelectedIndexChanged += new System.EventHandler(this.cbxFilter_SelectedIndexChanged);
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// lblRepoPath
			// 
			resources.ApplyResources(this.lblRepoPath, "lblRepoPath");
			this.lblRepoPath.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblRepoPath.Name = "lblRepoPath";
			// 
			// OptionPageCustomLayers
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpxTitle);
			this.MenuItemText = "Custom Layer Definitions";
			this.Name = "OptionPageCustomLayers";
			this.grpxTitle.ResumeLayout(false);
			this.grpxTitle.PerformLayout();
			this.grpxDefinitions.ResumeLayout(false);
			this.grpxDefinitions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
		#endregion Designer
	}
}
