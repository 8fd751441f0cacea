/*
 * Backs an options page for importing configuration files into several map projects in one pass.
 * Files are listed per category in the controller and shown under five root nodes of a tree whose
 * context menus add or remove them; map projects are listed with check boxes and can be
 * preselected by DM code through the combo box. The controller, logger and module manager are only
 * created when the page is first activated, so every handler except the Load handler and the
 * licence check relies on that having run. Check marks flow from the list into the controller's
 * MapProjects before loading DM codes or importing, and back from MapProjects whenever the list is
 * rebuilt.
 */
using System.IO;
using System.Reflection;
using Autodesk.Map.IM.Forms.Desktop;
using Autodesk.Map.IM.AreaTopology;
using Autodesk.Map.IM.Batch;
using Autodesk.Map.IM.Data;
using log4net;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API;
using Autodesk.Map.IM.ImageResources.Desktop;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using Autodesk.Map.IM.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TreeNode = System.Windows.Forms.TreeNode;
using System;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.ImageResources.Tiff;
using System.Drawing;
using BELDERIX.IM.API.Licensing;
using BELDERIX.API.Core.ImageResources;

namespace BELDERIX.IM.DORVIVIO.BOXtools.MultiConfigImport
{
    public partial class MultiConfigImportAdminPage : ApplicationOptionPage
    {
        #region Members
        /// <summary>
        /// Holds the project list, the per-category file lists and the import logic; created in the
        /// first-activation handler, so it is null before that.
        /// </summary>
        private MultiConfigImportController multiConfigImportController;
        private IMModuleManager moduleManager;
        private log4net.ILog logger;
        /// <summary>
        /// Maps each combo box entry text of the form "Title (DMCode)" to its module, so a selected
        /// entry can be turned back into a DM code; rebuilt by LoadDmCodes.
        /// </summary>
        private Dictionary<string, IMModule> modules = new Dictionary<string, IMModule>();
        #endregion

        #region Constructor
        public MultiConfigImportAdminPage()
        {
            InitializeComponent();

            // Declares the layout as designed at the standard DPI and scales by DPI, so controls
            // keep their proportions on high-DPI screens; the layout is then forced once so the
            // new scaling takes effect.
            AutoScaleDimensions = new SizeF(ControlHiPPIHelper.StandardDPIX, ControlHiPPIHelper.StandardDPIY);
            AutoScaleMode = AutoScaleMode.Dpi;
            this.PerformLayout();

            // Load only sets texts and images; the data-dependent setup is deferred to the first
            // activation.
            Load += MultiConfigImportAdminPage_Load;
            ActivatedFirstTime += MultiConfigImportAdminPage_ActivatedFirstTime;
        }
        #endregion

        /// <summary>
        /// Checks the license: main license and module license.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            // The product name comes from this assembly's AssemblyProductAttribute and is looked
            // up in the product manager; if no product matches, the title passed on is null.
            var currentAssembly = GetType().Assembly;
            var assemblyProduct = currentAssembly.GetCustomAttributes<AssemblyProductAttribute>()
                .FirstOrDefault().Product;
            var achtProductName = ProductManager.GetInstance().GetProductByName(assemblyProduct)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(currentAssembly, achtProductName, Resources.genModulName, false, false);
        }

        private void MultiConfigImportAdminPage_Load(object sender, EventArgs e)
        {
            Text = Resources.MultiConfigImport_MenuItemText;
            // Designer values are overridden here: images are loaded theme-aware and every button
            // is realigned to MiddleLeft, replacing MiddleCenter.
            ButtonSelectAll.Image = AcMapThemeUtilMgd.AcMapTifImage.LoadFromResourceThemeAware(
                ImageFactory.GetResourceManager(), ImageNames.SelectAll.ToString(), null, false);
            ButtonSelectNone.Image = AcMapThemeUtilMgd.AcMapTifImage.LoadFromResourceThemeAware(
                ImageFactory.GetResourceManager(), ImageNames.delete.ToString(), null, false);
            ButtonLoadDmCodes.Image = TiffFactory.GetImage(TiffNames.gbTransferDataCode32Green, true, true);

            using (var stream = Assembly.GetExecutingAssembly()
                .GetManifestResourceStream("BELDERIX.IM.DORVIVIO.BOXtools.Resources.gbGenFileImport24.png"))
            {
                // If the embedded image is missing, the stream is null and the import button
                // simply stays without an image.
                if (stream != null)
                {
                    var img = Image.FromStream(stream);
                    ButtonImport.Image = img;
                }
            }

            ButtonSelectAll.ImageAlign = ContentAlignment.MiddleLeft;
            ButtonSelectNone.ImageAlign = ContentAlignment.MiddleLeft;
            ButtonLoadDmCodes.ImageAlign = ContentAlignment.MiddleLeft;
            ButtonImport.ImageAlign = ContentAlignment.MiddleLeft;                 
        }                          

        /// <summary>
        /// The order matters: the logger must exist before the controller that receives it, the
        /// module manager before LoadDmCodes uses it, and the image list before FillTreeView
        /// assigns icon indexes.
        /// </summary>
        private void MultiConfigImportAdminPage_ActivatedFirstTime(object sender, EventArgs e)
        {
            logger = LogManager.GetLogger(GetType());
            multiConfigImportController = new MultiConfigImportController(Application, logger);
            moduleManager = new IMModuleManager();
            TreeViewConfigsToImport.ImageList = ImageListProvider.Imagelist;

            LoadLabels();
            LoadDmCodes();
            
            // A false result shows the warning, but the project list and tree are still filled
            // from whatever the controller holds.
            if (!multiConfigImportController.LoadProjects())
            {
                LabelNoWorkspaceWarning.Visible = true;
            }            
            LoadProjects();
            FillTreeView();
        }

        private void LoadLabels()
        {
            LabelDialogTitle.Text = Resources.MultiConfigImport_Title;
            GroupBoxMultiImport.Text = Resources.MultiConfigImport_GroupBoxMultiImportText;
            LabelConfigFiles.Text = Resources.MultiConfigImport_LabelConfigFilesText;
            LabelProjects.Text = Resources.MultiConfigImport_LabelProjectsText;
            LabelNoWorkspaceWarning.Text = Resources.MultiConfigImport_NoWorkspaceWarning;
            ButtonSelectAll.Text = Resources.MultiConfigImport_ButtonSelectAllText;
            ButtonSelectNone.Text = Resources.MultiConfigImport_ButtonSelectNoneText;
            ButtonLoadDmCodes.Text = Resources.MultiConfigImport_ButtonLoadDmCodesText;
            CheckBoxDeleteReports.Text = Resources.MultiConfigImport_CheckBoxDeleteReportsText;
            ButtonImport.Text = Resources.MultiConfigImport_ButtonImportText;
        }

        /// <summary>
        /// Rebuilds the combo box from scratch, dropping its current selection: the "all projects"
        /// entry first, then one entry per module with templates and a non-empty DM code. For
        /// example a module titled Water with DM code W1 gets the key "Water (W1)". ToDictionary
        /// throws if two modules produce the same key.
        /// </summary>
        private void LoadDmCodes()
        {
            ComboBoxDmCodes.Items.Clear();
            ComboBoxDmCodes.Items.Add(Resources.AllProjectWithNorlavanModules);
            modules = moduleManager.GetModuelsWithTemplates()
                .Where(elem => !String.IsNullOrEmpty(elem.DMCode)).ToDictionary(
                    elem => elem.Title + " (" + elem.DMCode + ")",
                    elem => elem
                );
            foreach (var module in modules.Keys)
            {
                ComboBoxDmCodes.Items.Add(module);
            }
        }

        #region EventHandler
        /// <summary>
        /// Each add handler lets the controller add to one file list, then rebuilds the whole tree
        /// so the new entries appear.
        /// </summary>
        private void AddReportFiles_Click(object sender, EventArgs e)
        {
            multiConfigImportController.AddReportFiles();
            FillTreeView();
        }

        /// <summary>
        /// The menu item's Tag is the file node (set in AddTVNodeContext) and that node's Tag is
        /// the full path, which is what the list stores. List.Remove drops only the first matching
        /// entry and does nothing if none matches.
        /// </summary>
        private void RemoveReportFile_Click(object sender, EventArgs e)
        {
            var node = (sender as ToolStripMenuItem)?.Tag as TreeNode;
            if (node == null) { return; }
            multiConfigImportController.ReportFiles.Remove(node.Tag.ToString());
            FillTreeView();
        }

        /// <summary>
        /// Clears the category's list in the controller; the tree is rebuilt to match.
        /// </summary>
        private void RemoveAllReportFiles_Click(object sender, EventArgs e)
        {
            multiConfigImportController.ReportFiles.Clear();
            FillTreeView();
        }

        private void AddFormsFile_Click(object sender, EventArgs e)
        {
            multiConfigImportController.AddFormsFile();
            FillTreeView();
        }

        private void RemoveFormFile_Click(object sender, EventArgs e)
        {
            var node = (sender as ToolStripMenuItem)?.Tag as TreeNode;
            if (node == null) { return; }
            multiConfigImportController.FormsFiles.Remove(node.Tag.ToString());
            FillTreeView();
        }

        private void RemoveAllFormsFiles_Click(object sender, EventArgs e)
        {
            multiConfigImportController.FormsFiles.Clear();
            FillTreeView();
        }

        private void AddIli2ConfigFiles_Click(object sender, EventArgs e)
        {
            multiConfigImportController.AddIli2ConfigFiles();
            FillTreeView();
        }

        private void RemoveIli2ConfigFile_Click(object sender, EventArgs e)
        {
            var node = (sender as ToolStripMenuItem)?.Tag as TreeNode;
            if (node == null) { return; }
            multiConfigImportController.Ili2ConfigFiles.Remove(node.Tag.ToString());
            FillTreeView();
        }

        private void RemoveAllIli2ConfigFiles_Click(object sender, EventArgs e)
        {
            multiConfigImportController.Ili2ConfigFiles.Clear();
            FillTreeView();
        }

        private void AddDataCheckerFiles_Click(object sender, EventArgs e)
        {
            multiConfigImportController.AddDataCheckerFiles();
            FillTreeView();
        }

        private void RemoveDataCheckerFile_Click(object sender, EventArgs e)
        {
            var node = (sender as ToolStripMenuItem)?.Tag as TreeNode;
            if (node == null) { return; }
            multiConfigImportController.DataCheckerFiles.Remove(node.Tag.ToString());
            FillTreeView();
        }

        private void RemoveAllDataCheckerFiles_Click(object sender, EventArgs e)
        {
            multiConfigImportController.DataCheckerFiles.Clear();
            FillTreeView();
        }

        private void AddReferenceRowsFile_Click(object sender, EventArgs e)
        {
            multiConfigImportController.AddReferenceRowsFile();
            FillTreeView();
        }

        private void RemoveReferenceRowsFile_Click(object sender, EventArgs e)
        {
            var node = (sender as ToolStripMenuItem)?.Tag as TreeNode;
            if (node == null) { return; }
            multiConfigImportController.ReferenceRowsFiles.Remove(node.Tag.ToString());
            FillTreeView();
        }

        private void RemoveAllReferenceRowsFiles_Click(object sender, EventArgs e)
        {
            multiConfigImportController.ReferenceRowsFiles.Clear();
            FillTreeView();
        }

        /// <summary>
        /// Only changes the check boxes in the list; the controller's MapProjects are updated later
        /// by SetCheckedMapProjects. Rebuilding the combo box clears its DM code selection.
        /// </summary>
        private void ButtonSelectAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < CheckedListBoxFachschalen.Items.Count; i++)
            {
                CheckedListBoxFachschalen.SetItemChecked(i, true);
            }
            LoadDmCodes();
        }

        private void ButtonSelectNone_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < CheckedListBoxFachschalen.Items.Count; i++)
            {
                CheckedListBoxFachschalen.SetItemChecked(i, false);
            }
            LoadDmCodes();
        }

        /// <summary>
        /// The list's check marks are copied to the controller before the await so the loading
        /// works on the current selection; afterwards the list is rebuilt from the controller,
        /// restoring check states from each project's Checked flag.
        /// </summary>
        private async void ButtonLoadDmCodes_Click(object sender, EventArgs e)
        {
            SetCheckedMapProjects();
            await multiConfigImportController.LoadDmCodes();
            LoadProjects();
        }

        private void ButtonImport_Click(object sender, EventArgs e)
        {
            // Any open workspace is closed before importing.
            if (Application.Workspace != null)
            {
                Application.CloseWorkspace();
            }
            
            SetCheckedMapProjects();
            // The flag from the check box is passed straight to the controller; a true result
            // means the import finished without errors.
            if (multiConfigImportController.Import(CheckBoxDeleteReports.Checked))
            {
                MessageBox.Show(Resources.MultiConfigImport_ImportCompletedText, 
                    Resources.MultiConfigImport_ImportCompletedCaption,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                string reportName = Environment.NewLine;
                // Error messages are listed only when there are at most ten. With three messages
                // the text is a newline, each message followed by a newline, then one more
                // newline; with eleven it is just a single newline.
                if (multiConfigImportController.ImportMessages.Count <= 10)
                {
                    foreach (var message in multiConfigImportController.ImportMessages)
                    {
                        reportName += message + Environment.NewLine;
                    }
                    reportName += Environment.NewLine;
                }                
                MessageBox.Show(string.Format(Resources.MultiConfigImport_ImportWithErrorsText, reportName),
                    Resources.MultiConfigImport_ImportWithErrorsCaption, 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// A null or empty SelectedItem skips the project selection entirely.
        /// </summary>
        private async void ComboBoxDmCodes_SelectionChanged(object sender, EventArgs e)
        {
            var selectedDmCode = ComboBoxDmCodes.SelectedItem as string;
            if (!String.IsNullOrEmpty(selectedDmCode))
            {
                if (selectedDmCode == Resources.AllProjectWithNorlavanModules)
                {
                    // For the "all projects" entry the DM codes are queried from the module
                    // manager again rather than taken from the modules dictionary, using the same
                    // filter on empty DM codes.
                    var dmCodes = moduleManager.GetModuelsWithTemplates()
                        .Where(elem => !String.IsNullOrEmpty(elem.DMCode))
                        .Select(elem => elem.DMCode).ToList();
                    await multiConfigImportController.SelectProjectByDmCodes(dmCodes);
                }
                else if (modules.ContainsKey(selectedDmCode))
                {
                    var module = modules[(string)ComboBoxDmCodes.SelectedItem];
                    var dmCode = module.DMCode;
                    await multiConfigImportController.SelectProjectByDmCode(dmCode);
                }
                // Runs even when the selected text matches neither case, so the list is always
                // rebuilt from the controller's current MapProjects.
                LoadProjects();
            }

            ComboBoxDmCodes.Items.Remove("");
        }
        #endregion

        #region helper
        /// <summary>
        /// Clearing first prevents duplicates on repeated calls; each MapProject is shown through
        /// its NameWithDmCode property and checked according to its Checked flag.
        /// </summary>
        private void LoadProjects()
        {
            CheckedListBoxFachschalen.Items.Clear();
            CheckedListBoxFachschalen.DisplayMember = "NameWithDmCode";
            CheckedListBoxFachschalen.UseTabStops = true;
            foreach (var mapProject in multiConfigImportController.MapProjects)
            {
                CheckedListBoxFachschalen.Items.Add(mapProject, mapProject.Checked);
            }
        }

        /// <summary>
        /// All flags are reset first so that projects unchecked in the list end up false. Each
        /// checked item must match exactly one entry of MapProjects by ==, otherwise Single throws;
        /// this holds as long as the list was last filled from the same MapProjects.
        /// </summary>
        private void SetCheckedMapProjects()
        {
            multiConfigImportController.MapProjects.ForEach(elem => elem.Checked = false);
            foreach (MapProject checkedMapProject in CheckedListBoxFachschalen.CheckedItems)
            {
                multiConfigImportController.MapProjects
                    .Single(p => p == checkedMapProject).Checked = true;
            }
        }

        #region TreeViewConfigsToImport
        /// <summary>
        /// The tree is always rebuilt completely, context menus included. The tags given to the
        /// five root nodes must equal the ones used in LoadAllFilesIntoTV, because roots are found
        /// by tag and a missing root yields null.
        /// </summary>
        private void FillTreeView()
        {
            TreeViewConfigsToImport.CheckBoxes = false;
            TreeViewConfigsToImport.Nodes.Clear();

            // Each root node gets two context menu entries, one to add files and one to remove all
            // files of that category.
            var reportRootNode = AddTVRootNode(Resources.MultiConfigImport_Reports, "reports", IconNames.Report);
            AddTVNodeContext(reportRootNode,
                string.Format(Resources.MultiConfigImport_AddElement, Resources.MultiConfigImport_Report),
                AddReportFiles_Click);
            AddTVNodeContext(reportRootNode,
                string.Format(Resources.MultiConfigImport_RemoveAllElements, Resources.MultiConfigImport_Reports),
                RemoveAllReportFiles_Click);

            var formsRootNode = AddTVRootNode(Resources.MultiConfigImport_Forms, "forms", IconNames.Form);
            AddTVNodeContext(formsRootNode,
                string.Format(Resources.MultiConfigImport_AddElement, Resources.MultiConfigImport_Forms),
                AddFormsFile_Click);
            AddTVNodeContext(formsRootNode,
                string.Format(Resources.MultiConfigImport_RemoveAllElements, Resources.MultiConfigImport_Forms),
                RemoveAllFormsFiles_Click);

            var ili2RootNode = AddTVRootNode(Resources.MultiConfigImport_Ili2Configs, "ili2Configs", IconNames.ExportExternalData);
            AddTVNodeContext(ili2RootNode,
                string.Format(Resources.MultiConfigImport_AddElement, Resources.MultiConfigImport_Ili2Config),
                AddIli2ConfigFiles_Click);
            AddTVNodeContext(ili2RootNode,
                string.Format(Resources.MultiConfigImport_RemoveAllElements, Resources.MultiConfigImport_Ili2Configs),
                RemoveAllIli2ConfigFiles_Click);

            var datacheckers = AddTVRootNode(Resources.MultiConfigImport_DataChecks, "dataCheckers", IconNames.Validate);
            AddTVNodeContext(datacheckers,
                string.Format(Resources.MultiConfigImport_AddElement,Resources.MultiConfigImport_DataChecks),
                AddDataCheckerFiles_Click);
            AddTVNodeContext(datacheckers,
                string.Format(Resources.MultiConfigImport_RemoveAllElements, Resources.MultiConfigImport_DataChecks),
                RemoveAllDataCheckerFiles_Click);

            var referenceRows = AddTVRootNode(Resources.MultiConfigImport_ReferenceRows, "referenceRows", IconNames.ActiveReference);
            AddTVNodeContext(referenceRows,
                string.Format(Resources.MultiConfigImport_AddElement, Resources.MultiConfigImport_ReferenceRows),
                AddReferenceRowsFile_Click);
            AddTVNodeContext(referenceRows,
                string.Format(Resources.MultiConfigImport_RemoveAllElements, Resources.MultiConfigImport_ReferenceRows),
                RemoveAllReferenceRowsFiles_Click);

            // File nodes can only be attached after all roots exist, since they are placed under
            // roots looked up by tag.
            LoadAllFilesIntoTV();
            TreeViewConfigsToImport.Refresh();
        }

        private void LoadAllFilesIntoTV()
        {
            LoadFilesIntoTV("forms", multiConfigImportController.FormsFiles,
                new EventHandler(RemoveFormFile_Click));
            LoadFilesIntoTV("reports", multiConfigImportController.ReportFiles,
                new EventHandler(RemoveReportFile_Click));
            LoadFilesIntoTV("dataCheckers", multiConfigImportController.DataCheckerFiles,
                new EventHandler(RemoveDataCheckerFile_Click));
            LoadFilesIntoTV("ili2Configs", multiConfigImportController.Ili2ConfigFiles,
                new EventHandler(RemoveIli2ConfigFile_Click));
            LoadFilesIntoTV("referenceRows", multiConfigImportController.ReferenceRowsFiles,
                new EventHandler(RemoveReferenceRowsFile_Click));
        }

        /// <summary>
        /// Each file node shows only the file name but keeps the full path as its Tag, which the
        /// remove handlers use as the list key. A null root from an unknown tag would throw here.
        /// </summary>
        private void LoadFilesIntoTV(string parentName, List<string> files, EventHandler eventHandler)
        {
            var rootNode = GetTVRootNode(parentName);
            rootNode.Nodes.Clear();
            foreach (var file in files)
            {
                var node = CreateTVNode(Path.GetFileName(file), file);
                AddTVNodeContext(node, Resources.MultiConfigImport_RemoveElement, eventHandler);
                rootNode.Nodes.Add(node);
            }
            rootNode.Expand();
        }

        /// <summary>
        /// The menu is created only on the first call, so later calls on the same node append to
        /// it; roots end up with two entries and file nodes with one. The node itself is stored in
        /// the item's Tag so handlers know which node was clicked.
        /// </summary>
        private void AddTVNodeContext(TreeNode node, string contextName, EventHandler eventHandler)
        {
            if (node.ContextMenuStrip == null)
            {
                node.ContextMenuStrip = new ContextMenuStrip();
            }
            // A menu item is made explicitly: Items.Add would turn the remove entry's text "-" into a
            // separator, which cannot be clicked.
            node.ContextMenuStrip.Items.Add(new ToolStripMenuItem(contextName, null, eventHandler) { Tag = node });
        }

        /// <summary>
        /// File is the default icon and means no image index is set, so the node keeps the tree's
        /// default image; the same index is used for the selected state so the icon does not change
        /// when the node is selected.
        /// </summary>
        private TreeNode AddTVRootNode(string nodeName, string nodeTag, IconNames iconName = IconNames.File)
        {
            var rootNode = CreateTVNode(nodeName, nodeTag);
            if (iconName != IconNames.File)
            {
                rootNode.ImageIndex = ImageListProvider.GetImageIndex(iconName);
                rootNode.SelectedImageIndex = ImageListProvider.GetImageIndex(iconName);
            }
            TreeViewConfigsToImport.Nodes.Add(rootNode);
            return rootNode;
        }

        private TreeNode CreateTVNode(string nodeName, string nodeTag)
        {
            return new TreeNode
            {
                Text = nodeName,
                Tag = nodeTag
            };
        }

        /// <summary>
        /// Searches only the top-level nodes in order and returns the first whose tag text matches,
        /// or null if none does; root tags are always strings set in AddTVRootNode.
        /// </summary>
        private TreeNode GetTVRootNode(string tag)
        {
            foreach (TreeNode rootNode in TreeViewConfigsToImport.Nodes)
            {
                if (rootNode.Tag.ToString() == tag)
                {
                    return rootNode;
                }
            }
            return null;
        }
        #endregion
        #endregion
    }
}
