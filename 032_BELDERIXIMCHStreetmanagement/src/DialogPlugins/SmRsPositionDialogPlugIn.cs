/*
 * Builds and maintains a tree of sign features linked to the current position record, and relabels
 * two link labels with feature class captions. Each record check rebuilds the tree from the
 * classes in signClassNames. Context menus on a class node add a new record or digitize a new
 * feature with FID_RS_POSITION set to the position FID. Feature nodes offer delete, and every add,
 * digitize or delete rebuilds the tree. For the Topobase system user, admin menu entries run
 * help-line or sign-geometry creation over SM_RS_POSITION records through MultiExecutionHelper.
 */
using Autodesk.Map.IM.Data;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

using BELDERIX.API.Core;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Streetmanagement.Functions;
using BELDERIX.IM.CH.Streetmanagement.Helper;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;

using log4net;

using TreeViewDataNode = BELDERIX.IM.API.Functions.TreeViewDataNode;


namespace BELDERIX.IM.CH.Streetmanagement.DialogPlugins
{
    public class SmRsPositionDialogPlugIn : DialogPlugIn
    {
        #region Private Variables

        /// <summary>
        /// Created in the Load handler and passed to the multi-execution settings, so it is null
        /// until Load has run.
        /// </summary>
        private ILog logger;
        /// <summary>
        /// Stays null when the form has no control named tvPositionsName or that control is not a
        /// TreeView; FillTreeView then does nothing.
        /// </summary>
        private Autodesk.Map.IM.Forms.TreeView tvPosition;

        private const string tvPositionsName = "$APITVPOSITIONS";

        /// <summary>
        /// Names of label controls whose captions RenameLinks replaces with the caption of a
        /// feature class.
        /// </summary>
        private const string lblCrosswindName = "$REF_SM_RS_CROSSWIND_SIGN";
        private const string lblPositionLabelName = "$REF_SM_RS_POSITION_TBL";

        /// <summary>
        /// Keys are resource-translated captions and values are feature class names. FillTreeView
        /// walks the values to build one class node each, and Digitize checks a class node's text
        /// against the keys.
        /// </summary>
        private Dictionary<string, string> signClassNames;
        private MapSelectInfoControl control;

        #region  Admin

        /// <summary>
        /// Created once per plug-in instance and re-added on every menu initialisation.
        /// </summary>
        public MenuItem mnuAdminRoot = new();
        public MenuItem mnuAdminCreateHelpLines = new();
        public MenuItem mnuAdminCreateGeometry = new();

        #endregion Admin

        #endregion Private Variables

        #region Constructor

        public SmRsPositionDialogPlugIn()
        {
            control = new MapSelectInfoControl(this, SmStStreetHelper.SelectFromMap, "SM_ST_STREET", "FID_STREET");

            // Load runs before record checks, so the logger and tree view field are set before
            // FillTreeView reads them.
            Load += SmRsPositionPlugIn_Load;
            InitMenu += SmRsPositionPlugIn_InitMenu;
            RecordChecking += SmRsPositionDialogPlugIn_RecordChecking;

            // Two resource strings with equal text would make the dictionary initializer throw,
            // because keys must be unique.
            InitSignClassNames();
        }
        #endregion  Constructor

        #region license

        /// <summary>
        /// Reads the product name from the assembly's AssemblyProductAttribute and looks up that
        /// product's title. The title is null when the product is unknown. The name, title and
        /// module name are then passed to license activation, whose result is returned.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var titleOfProductFunction = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, titleOfProductFunction, Properties.Resources.genModulName, false, false);
        }

        #endregion license

        #region Private Methods

        #region DigitizeFeature

        private void InitSignClassNames()
        {
            signClassNames = new Dictionary<string, string>
            {
                { Properties.Resources.SM_RS_FW_HINT_SIGN, "SM_RS_FW_HINT_SIGN" },
                { Properties.Resources.SM_RS_FW_SIGN_POST, "SM_RS_FW_SIGN_POST" },
                { Properties.Resources.SM_RS_INFO_NOTES, "SM_RS_INFO_NOTES" },
                { Properties.Resources.SM_RS_MIRROR, "SM_RS_MIRROR" },
                { Properties.Resources.SM_RS_NUMBER_PANEL, "SM_RS_NUMBER_PANEL" },
                { Properties.Resources.SM_RS_SIGN, "SM_RS_SIGN" },
                { Properties.Resources.SM_RS_SIGN_POST, "SM_RS_SIGN_POST" },
                { Properties.Resources.SM_RS_STREET_SIGN, "SM_RS_STREET_SIGN" },
                { Properties.Resources.SM_RS_SUPPLEMENTS, "SM_RS_SUPPLEMENTS" },
                { Properties.Resources.SM_RS_TOWN_SIGN, "SM_RS_TOWN_SIGN" },
            };
        }

        #endregion DigitizeFeature

        private void SmRsPositionPlugIn_Load(object sender, System.EventArgs e)
        {
            logger = LogManager.GetLogger(GetType());

            // Checking first means a form without the tree leaves tvPosition null; the `as` cast
            // also gives null for a control that is not a TreeView.
            if (DialogExtensions.CheckIsControlOnForm(this, tvPositionsName))
            {
                tvPosition = Dialog.Controls.ApiItem(tvPositionsName) as Autodesk.Map.IM.Forms.TreeView;
            }
        }

        private void SmRsPositionPlugIn_InitMenu(object sender, MenuEventArgs e)
        {
            // Admin entries are added only for the Topobase system user. Click handlers are
            // removed before they are attached, so repeated menu initialisation keeps one each.
            if (Application.Connection.IsTopobaseSystemUser)
            {
                e.Menu.MenuItems.Add(mnuAdminRoot, Properties.Resources.DlgMenuAdminTitle);
                mnuAdminRoot.MenuItems.Add(mnuAdminCreateHelpLines, Properties.Resources.DlgRsPositionMenuAdminCreateHelpLines);
                mnuAdminCreateHelpLines.Click -= mnuAdminCreateHelpLines_Click;
                mnuAdminCreateHelpLines.Click += mnuAdminCreateHelpLines_Click;
                mnuAdminRoot.MenuItems.Add(mnuAdminCreateGeometry, Properties.Resources.DlgRsPositionCreateGeometryDialogTitle);
                mnuAdminCreateGeometry.Click -= mnuAdminCreateGeometry_Click;
                mnuAdminCreateGeometry.Click += mnuAdminCreateGeometry_Click;
            }
        }

        /// <summary>
        /// Runs HelpLineHelper.CreateHelpLinesByPosition on each SM_RS_POSITION feature that
        /// MultiExecutionHelper hands to the callback. The callback returns the same feature as
        /// both result arguments.
        /// </summary>
        private void mnuAdminCreateHelpLines_Click(object sender, MenuItemClickEventArgs e)
        {
            _ = Document.Connection.FeatureClasses["SM_RS_POSITION"];
            var modalResultIsNeeded = false;

            Func<Feature, MultiExecutionHandler, MultiExecutionSettings, MultiExecutionResult> execEnumFunc =
              (Feature feature, MultiExecutionHandler multiExecutionHandler, MultiExecutionSettings multiExecutionSettings) =>
              {
                  HelpLineHelper.CreateHelpLinesByPosition(Document, feature);

                  return new MultiExecutionResult(feature, feature);
              };

            MultiExecutionSettings settings = new MultiExecutionSettings(Dialog, logger, Properties.Resources.DlgRsPositionCreateHelpLinesDialogTitle, Properties.Resources.DlgRsPositionCreateHelpLinesDialogText, "SM_RS_POSITION", Properties.Resources.genModulName, execEnumFunc) { ExecuteCurrentRecordOnly = modalResultIsNeeded };
            MultiExecutionHelper.Execute(settings);
        }
        
        private void mnuAdminCreateGeometry_Click(object sender, MenuItemClickEventArgs e)
        {
            _ = Document.Connection.FeatureClasses["SM_RS_POSITION"];
            var modalResultIsNeeded = false;

            // Geometry creation stops with a message unless the connection's default coordinate
            // system id equals 2056. The check comes before any feature is processed.
            if (Document.Connection.DefaultCoordinateSystem.Id != 2056L)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.DlgSmWrongCoordinateSystemText);
                return;
            }

            Func<Feature, MultiExecutionHandler, MultiExecutionSettings, MultiExecutionResult> execEnumFunc =
              (Feature feature, MultiExecutionHandler multiExecutionHandler, MultiExecutionSettings multiExecutionSettings) =>
              {
                  SmRsPositionHelper.CreateSignGeoms(Document, feature);

                  return new MultiExecutionResult(feature, feature);
              };

            MultiExecutionSettings settings = new MultiExecutionSettings(Dialog, logger, Properties.Resources.DlgRsPositionCreateGeometryDialogTitle, Properties.Resources.DlgRsPositionCreateGeometryDialogText, "SM_RS_POSITION", Properties.Resources.genModulName, execEnumFunc) { ExecuteCurrentRecordOnly = modalResultIsNeeded };
            MultiExecutionHelper.Execute(settings);
        }

        /// <summary>
        /// On each record check, every part runs only when its control exists on the form: the tree
        /// is rebuilt for the new record, then the two link labels are retitled.
        /// </summary>
        private void SmRsPositionDialogPlugIn_RecordChecking(object sender, Autodesk.Map.IM.Forms.Events.RecordCheckingEventArgs e)
        {
            if (DialogExtensions.CheckIsControlOnForm(this, tvPositionsName))
            {
                FillTreeView();
            }

            if (DialogExtensions.CheckIsControlOnForm(this, lblCrosswindName))
            {
                RenameLinks("SM_RS_CROSSWIND_SIGN", lblCrosswindName);
            }

            if (DialogExtensions.CheckIsControlOnForm(this, lblPositionLabelName))
            {
                RenameLinks("SM_RS_POSITION_TBL", lblPositionLabelName);
            }
        }

        /// <summary>
        /// Sets the label caption to the feature class caption plus a colon, for example caption
        /// "Crosswind sign" gives "Crosswind sign:". Any exception is only written to the trace,
        /// and the label keeps its old text.
        /// </summary>
        private void RenameLinks(string fc, string item)
        {
            try
            {
                string fcAlias = Document.Connection.FeatureClasses.Get(fc).Caption;
                Dialog.Controls.Item(item).Caption = $"{fcAlias}:";
            }
            catch (Exception ex) { System.Diagnostics.Trace.TraceError(ex.Message); }
        }

        /// <summary>
        /// Rebuilds the whole tree: a root node for the current record, one node per sign class,
        /// and below each class node the features linked to the current FID. Exceptions are only
        /// traced.
        /// </summary>
        private void FillTreeView()
        {
            try
            {
                if (tvPosition is null)
                    return;

                // Clearing before the availability check means a record that is not available
                // leaves an empty tree rather than the previous record's nodes.
                tvPosition.Nodes.Clear();

                if (!Dialog.Record.Available)
                    return;

                long currentFid = Dialog.Record.Fid();

                // Fresh on each rebuild and shared by all nodes built in it, so click handlers
                // cached per TreeNode are dropped with the old nodes.
                var resultTreeviewClickHandlers = new Dictionary<TreeNode, ClickHandler>();

                var header = new TreeViewDataNode() { NodeText = Properties.Resources.SmRsPositionDialogPlugIn_FillTreeView_LinkedSignals };
                header.AddFid(currentFid);
                // The root's factories return null, so it gets no click handler and no context
                // menu. First() takes the single node built from the one-element array.
                var parentNode = TreeNodeHelper.ToTreeNodes(new[] { header },
                    (TreeViewDataNode _, int __) => null,
                    (TreeViewDataNode node, int level) => null,
                    (TreeViewDataNode node, int level) => string.Empty).First();

                foreach (var item in signClassNames.Values)
                {
                    var featureClass = Document.Connection.FeatureClasses.Get(item);
                    var parentFeatureClassNode = CreateFeatureClassTreeNode(featureClass, currentFid, resultTreeviewClickHandlers);
                    parentNode.Nodes.Add(parentFeatureClassNode);

                    // Each linked item is a (fid, text) pair that becomes one child node of the
                    // class node.
                    var linkedItems = SmRsPositionHandler.GetLinkedItems(Document, featureClass, currentFid);

                    if (linkedItems.Count > 0)
                    {
                        foreach (var (fid, fl) in linkedItems)
                        {
                            var childNode = CreateFeatureTreeNode(featureClass, fid, fl, resultTreeviewClickHandlers);
                            parentFeatureClassNode.Nodes.Add(childNode);
                        }
                    }
                }

                // All levels are expanded before the root is attached, so the full tree shows at
                // once.
                parentNode.ExpandAll();

                tvPosition.Nodes.Add(parentNode);
                tvPosition.Refresh();
            }
            catch (Exception ex) { System.Diagnostics.Trace.TraceError(ex.Message); }
        }

        /// <summary>
        /// The class node carries the position FID rather than a feature FID. The Add and Digitize
        /// menus read it back through Fids.First() as the parent FID. Clicking the node opens the
        /// class dialog for its children's FIDs.
        /// </summary>
        private TreeNode CreateFeatureClassTreeNode(FeatureClass featureClass, long parentFid, Dictionary<TreeNode, ClickHandler> resultTreeviewClickHandlers)
        {
            var header = new TreeViewDataNode() { NodeText = featureClass.Caption };
            header.AddFid(parentFid);
            var parentNode = TreeNodeHelper.ToTreeNodes(new[] { header },
                    (TreeViewDataNode _, int __) => CreateFeatureClassClickEventFactoryMethod(featureClass.Name, resultTreeviewClickHandlers),
                    (TreeViewDataNode node, int level) => GetFeatureClassContextMenus(node, featureClass.Name),
                    (TreeViewDataNode node, int level) => string.Empty).First();

            parentNode.Expanded = true;

            return parentNode;
        }

        /// <summary>
        /// The feature node carries the feature's own FID. Delete removes that FID, and a click
        /// opens the feature's dialog.
        /// </summary>
        private TreeNode CreateFeatureTreeNode(FeatureClass featureClass, long fid, string nodeText, Dictionary<TreeNode, ClickHandler> resultTreeviewClickHandlers)
        {
            var header = new TreeViewDataNode() { NodeText = nodeText };
            header.AddFid(fid);
            var parentNode = TreeNodeHelper.ToTreeNodes(new[] { header },
                    (TreeViewDataNode _, int __) => CreateFeatureClickEventFactoryMethod(resultTreeviewClickHandlers),
                    (TreeViewDataNode node, int level) => GetFeatureContextMenus(node, featureClass.Name),
                    (TreeViewDataNode node, int level) => string.Empty).First();

            parentNode.Expanded = true;

            return parentNode;
        }

        /// <summary>
        /// Only the first digitized feature is linked. Its FID_RS_POSITION is set to the position
        /// FID and it is updated inside TrySaveFeature, which reports errors through ShowMessage.
        /// The caller must pass a non-empty array, because First() throws on an empty one.
        /// </summary>
        private Feature AssignFidSignPosition(long signPosFid, Autodesk.Map.IM.Data.Feature[] digitizedFeatures)
        {
            var signPosFeature = digitizedFeatures.First();

            TryHelper.TrySaveFeature(ShowMessage, ()=> 
            { 
                signPosFeature.TrySetAttributeValue<long>("FID_RS_POSITION", signPosFid);
                signPosFeature.FeatureClass.UpdateFeature(ref signPosFeature);
            }, Properties.Resources.genModulName);

            return signPosFeature;
        }


        /// <summary>
        /// Menu captions are formatted with the node text, that is, the class caption. A null node
        /// gives an empty menu.
        /// </summary>
        private Menu GetFeatureClassContextMenus(TreeViewDataNode dataNode, string featureClassName)
        {
            var menus = new Menu();

            if (dataNode is not null)
            {
                menus.MenuItems.Add(CreateAddMenu(featureClassName, dataNode), string.Format(Properties.Resources.SignDialogPlugInAddMenu, dataNode.NodeText));
                menus.MenuItems.Add(CreateDigitizeMenu(featureClassName, dataNode), string.Format(Properties.Resources.SignDialogPlugInDigitizeMenu, dataNode.NodeText));
            }

            return menus;
        }

        private Menu GetFeatureContextMenus(TreeViewDataNode dataNode, string featureClassName)
        {
            var menus = new Menu();
            if (dataNode is not null)
            {
                menus.MenuItems.Add(CreateDeleteMenu(featureClassName, dataNode), string.Format(Properties.Resources.SignDialogPlugInDeleteMenu, dataNode.NodeText));
            }
            return menus;
        }

        /// <summary>
        /// The closure captures the class node, so a click inserts a feature linked to that node's
        /// position FID and opens it if one was created.
        /// </summary>
        private MenuItem CreateAddMenu(string featureClassName, TreeViewDataNode treeViewDataNode)
        {
            var menuitem = new MenuItem();
            menuitem.Click += (object sender, MenuItemClickEventArgs args) =>
            {
                OpenFeatures(AddFeatureWithParentFid(treeViewDataNode, featureClassName, "FID_RS_POSITION"));
            };

            return menuitem;
        }

        private MenuItem CreateDigitizeMenu(string featureClassName, TreeViewDataNode treeViewDataNode)
        {
            var menuitem = new MenuItem();
            menuitem.Click += (object sender, MenuItemClickEventArgs args) =>
            {
                Digitize(featureClassName, treeViewDataNode.NodeText, treeViewDataNode);
            };
            return menuitem;
        }

        private MenuItem CreateDeleteMenu(string featureClassName, TreeViewDataNode treeViewDataNode)
        {
            var menuitem = new MenuItem();
            menuitem.Click += (object sender, MenuItemClickEventArgs args) =>
            {
                DeleteFeature(featureClassName, treeViewDataNode);
            };

            return menuitem;
        }

        /// <summary>
        /// Only class nodes whose caption matches a key of signClassNames can be digitized. The
        /// position FID comes from the class node, and the node text is used as the translated name
        /// in the prompt.
        /// </summary>
        private void Digitize(string featureClassName, string translatedFeatureName, TreeViewDataNode treeViewDataNode)
        {
            if (!signClassNames.ContainsKey(treeViewDataNode.NodeText))
                return;

            var signPosFid = treeViewDataNode.Fids.First();

            // ToArray runs the lazy iterator once, so digitizing happens here and not again on
            // later enumeration.
            var digitizedFeatures = DigitizeNonUtilityFeature(featureClassName, translatedFeatureName).ToArray();

            if (digitizedFeatures.Any())
            {
                var newSignPosFeature = AssignFidSignPosition(signPosFid, digitizedFeatures);

                Document.OpenDialogAndActivateFirst(new Autodesk.Map.IM.Data.FeatureList(newSignPosFeature));
                Dialog.Refresh();
            }

            // The rebuild runs even when digitizing produced no feature.
            FillTreeView();
        }

        /// <summary>
        /// An iterator: no lookup or digitizing happens until the sequence is enumerated. An
        /// unknown class name yields an empty sequence.
        /// </summary>
        private IEnumerable<Feature> DigitizeNonUtilityFeature(string featureClassName, string translatedFeatureName)
        {
            var featureClass = Document.Connection.FeatureClasses[featureClassName];
            if (featureClass is null) yield break;

            foreach (var digitizedFeature in Document.Map.DigitizeFeatures(featureClass, featureClass.Type,
                string.Format(CultureInfo.InvariantCulture, Properties.Resources.SignDialogPlugInDigitizeMenu,
                    translatedFeatureName), null, true))
            {
                yield return digitizedFeature;
            }
        }

        /// <summary>
        /// Deletes the feature whose FID the node carries, if the class exists. The rebuild sits
        /// inside the same save action, after the delete.
        /// </summary>
        private void DeleteFeature(string featureClassName, TreeViewDataNode treeViewDataNode)
        {
            TryHelper.TrySaveFeature(ShowMessage, () =>
            {
                Dialog.Connection.FeatureClasses[featureClassName]?.DeleteFeature(treeViewDataNode.Fids.First());
                
                FillTreeView();
            }, Properties.Resources.genModulName);
        }


        /// <summary>
        /// Returns null when the class is missing or no feature was created. Otherwise it returns
        /// the inserted feature with the parent FID written to parentAttributeName. The tree is
        /// rebuilt in both cases.
        /// </summary>
        private Feature AddFeatureWithParentFid(TreeViewDataNode parentTreeViewDataNode, string newFeatureClassName, string parentAttributeName)
        {
            Feature addedFeature = null;

            TryHelper.TrySaveFeature(ShowMessage, () =>
            {
                var newFeatureClass = Dialog.Connection.FeatureClasses[newFeatureClassName];

                var newFeature = newFeatureClass?.CreateFeature();

                if (newFeature is not null)
                {
                    newFeature.TrySetAttributeValue<long>(parentAttributeName, parentTreeViewDataNode.Fids.First());
                    newFeatureClass.InsertFeature(ref newFeature);

                    addedFeature = newFeature;
                }
            }, Properties.Resources.genModulName);

            FillTreeView();

            return addedFeature;
        }

        private void OpenFeatures(Feature newFeature)
        {
            if (newFeature is not null)
            {
                Document.OpenDialogAndActivateFirst(new FeatureList(new[] { newFeature }));
            }
        }

        /// <summary>
        /// The returned handler casts its sender to TreeNode, so it must only be attached to tree
        /// nodes.
        /// </summary>
        private EventHandler CreateFeatureClassClickEventFactoryMethod(string featureClassName, Dictionary<TreeNode, ClickHandler> resultTreeviewClickHandlers)
        {
            return (object sender, System.EventArgs args) => CreateFeatureClassClickEvent(resultTreeviewClickHandlers, (TreeNode)sender, Document, featureClassName);
        }

        private EventHandler CreateFeatureClickEventFactoryMethod(Dictionary<TreeNode, ClickHandler> resultTreeviewClickHandlers)
        {
            return (object sender, System.EventArgs args) => CreateFeatureClickEvent(resultTreeviewClickHandlers, (TreeNode)sender, Document);
        }
       
        /// <summary>
        /// The ClickHandler is created on a node's first click and reused on later clicks. Each
        /// click starts its timer, and the handler's action opens the node's dialog.
        /// </summary>
        private void CreateFeatureClickEvent(Dictionary<TreeNode, ClickHandler> clickHandlers, TreeNode treeNode, Document document)
        {
            if (!clickHandlers.ContainsKey(treeNode))
            {
                clickHandlers.Add(treeNode, new ClickHandler(null, () => TreeNodeHelper.OpenDialogOnNodeClick(treeNode, document)));
            }
            clickHandlers[treeNode].StartTimer_Click(treeNode, System.EventArgs.Empty);
        }

        /// <summary>
        /// The feature class and child FIDs are captured on the first click and reused until the
        /// next rebuild. For example, a class node with linked children 12 and 15 opens that
        /// class's dialog for FIDs 12 and 15.
        /// </summary>
        private void CreateFeatureClassClickEvent(Dictionary<TreeNode, ClickHandler> clickHandlers, TreeNode treeNode, Document document, string featureClassName)
        {
            if (!clickHandlers.ContainsKey(treeNode))
            {
                var featureClass = Document.Connection.FeatureClasses.Get(featureClassName);
                var childFids = TreeNodeHelper.ExpandedChildNodesFids(treeNode).ToArray();
                clickHandlers.Add(treeNode, new ClickHandler(null, () => document.OpenDialog(featureClass.Name, childFids, false)));
            }
            clickHandlers[treeNode].StartTimer_Click(treeNode, System.EventArgs.Empty);
        }
        
        #endregion Private Methods

        #region ErrorMessage

        /// <summary>
        /// Adapter with the signature TrySaveFeature expects, used to report save errors through
        /// the application's message box.
        /// </summary>
        private void ShowMessage(string prompt, string title, System.Windows.Forms.MessageBoxIcon icon)
        {
            Application.MessageBox(prompt, title, icon);
        }

        #endregion ErrorMessage
    }
}
