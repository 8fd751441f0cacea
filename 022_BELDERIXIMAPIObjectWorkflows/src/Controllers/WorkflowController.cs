using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TreeNode = System.Windows.Forms.TreeNode;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Map.MapLogic;
using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;
using AcMapThemeUtilMgd;
using Autodesk.Map.IM.Graphic.Themes;
using Autodesk.Map.IM.ImageResources.Tiff;
using BELDERIX.IM.API.ObjectWorkflows.FeatureChecks;
using BELDERIX.IM.API.ObjectWorkflows.Nodes;
using BELDERIX.IM.API.ObjectWorkflows.Properties;
using BELDERIX.IM.API.ObjectWorkflows.Views;
using BELDERIX.IM.CH.CheckerCommon;
using Autodesk.Gis.Map.HiPPI;

namespace BELDERIX.IM.API.ObjectWorkflows.Controllers
{
    /// <summary>
    /// Builds the panel's tree view and toolbar and keeps them in step with the host theme until it
    /// is disposed.
    /// </summary>
    public sealed class WorkflowController : IThemeChange, IDisposable
    {
        #region Private members

        private Document document = null;
        private Panel parentPanel = null;
        private AcMapThemedTreeViewMgd treeView = null;
        private AcMapThemedToolStrip toolStrip = null;
        private AcMapThemedHistoryToolstripButton selObjBtn = null;
        private AcMapThemedHistoryToolstripButton resetBtn = null;
        private AcMapThemedHistoryToolstripButton refreshBtn = null;
        private AcMapThemedHistoryToolstripButton checkBtn = null;
        private AcMapThemedHistoryToolstripButton highlightAllBtn = null;
        private AcMapThemedHistoryToolstripButton unHighlightAllBtn = null;
        private ImageList imageLst = null;
        private WfStructureNode rootNode = null;
        private CheckerResultForm resultform = null;

        #endregion

        public WorkflowController(Document doc, Panel panel, WfStructureNode rootnode)
            : base()
        {
            parentPanel = panel;
            document = doc;
            // The controls must exist before the root node is given the tree view and before the
            // theme is applied, since both use them.
            InitControls();
            rootNode = rootnode;
            rootNode.TreeView = treeView;
            // Right and left clicks both select the clicked node, so actions that read the
            // selection act on the node under the mouse.
            treeView.NodeMouseClick += (sender, args) => { treeView.SelectedNode = args.Node; };

            // Subscribes to theme changes; only Dispose removes the subscription.
            Register();
            UpdateTheme();
        }

        public WfStructureNode RootNode
        {
            get { return rootNode; }
        }

        #region Private functions

        /// <summary>
        /// Add an image to the image list
        /// </summary>
        /// <param name="key">the key under which the image will be stored</param>
        /// <param name="image">the image to add</param>
        private void AddTreeImage(String key, Image image)
        {
            imageLst.Images.Add(key, image);
        }

        /// <summary>
        /// Refresh the current node or list nodes
        /// </summary>
        public void RefreshWorkflow()
        {
            // Check if the tree view is a list or just one object           
            if ((treeView.Nodes.Count > 0) &&
                (treeView.Nodes[0].Nodes.Count > 0) &&
                (((BaseViewNode)treeView.Nodes[0].Nodes[0]).IsFeature))
            {
                // A feature as the first child of the first top node means a single object is
                // shown, so it is selected again; otherwise the tree is rebuilt from the start.
                BaseViewNode viewNode = (BaseViewNode)treeView.Nodes[0].Nodes[0];
                rootNode.SelectObject(viewNode.Feature);
            }
            else
            {
                ResetWorkflow();
            }
        }

        /// <summary>
        /// Reset the workflow to the start parameters
        /// </summary>
        public void ResetWorkflow()
        {
            // Passing nulls rebuilds the tree from the root with no object chosen.
            rootNode.BuildTreeView(null, null);
        }

        /// <summary>
        /// Perform the checking of an object according to the steps defined in the workflow
        /// </summary>
        public void CheckObject()
        {
            // Close existing results form
            if (resultform != null)
                resultform.Dispose();

            // Get available checks from control
            List<FeatureCheckPair> checkPairs = null;
            // Stays null when there is no tree or no checks, and then the no-errors message is
            // shown.
            List<FeatureCheckResult> checkResults = null;
            // Checks are taken only from the first top-level node.
            if (treeView.Nodes.Count > 0)
            {
                checkPairs = ((BaseViewNode)treeView.Nodes[0]).GetFeatureChecks();
            }
            if (checkPairs != null && checkPairs.Count > 0)
            {
                FeatureChecker checker = new FeatureChecker(document);
                checkResults = checker.ExecuteChecks(checkPairs);
            }

            // Show the result
            if (checkResults != null && checkResults.Count > 0)
            {
                // A new form replaces the disposed one on every run, so only one results form
                // stays open.
                resultform = new CheckerResultForm();
                FeatureCheckerController featcheckControler = new FeatureCheckerController(document, resultform.CheckerResultCtrl, Resources.ObjectCheckResults);
                featcheckControler.ShowResults(checkResults);
                resultform.Show();
            }
            else
            {
                // This message is also shown when no checks were defined, not only when checks
                // found nothing.
                MessageBox.Show(Resources.NoErrorsFound, Resources.CheckObject, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Launches a selection prompt asking the user to select a feature
        /// </summary>
        public void SelectObject()
        {
            Feature feature;
            FeatureClass featClass;
            int corx, cory;
            // The map connection is tested first so that the pick prompt is never shown without a
            // map.
            if (document.Map.IsConnected(true) &&
                document.Map.ChooseFeature(Resources.SelectAnyFeatureFromGraphics, out feature, out featClass, out corx, out cory))
            {
                // Null means the picked feature's class is not part of this structure, and the
                // user is told its class caption instead.
                WfStructureNode foundFeature = rootNode.GetStructureNodeForFeature(feature);
                if (foundFeature != null)
                {
                    foundFeature.SelectObject(feature);
                }
                else
                {
                    MessageBox.Show(String.Format(Resources.WrongSelectedFeature, featClass.Caption), Resources.SelectObject, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                }
            }
        }

        #region Init controls

        /// <summary>
        /// Initialize the controls in the control
        /// </summary>
        private void InitControls()
        {
            #region Create all controls

            treeView = new AcMapThemedTreeViewMgd() { IsThemeSupportable = true };
            toolStrip = new AcMapThemedToolStrip();
            // Layout is suspended while the controls are added and sized, then resumed and run
            // once at the end.
            parentPanel.SuspendLayout();
            treeView.SuspendLayout();
            toolStrip.SuspendLayout();

            selObjBtn = new AcMapThemedHistoryToolstripButton(Resources.SelectObject);
            resetBtn = new AcMapThemedHistoryToolstripButton(Resources.DeselectObject);
            refreshBtn = new AcMapThemedHistoryToolstripButton(Resources.RefreshTree);
            checkBtn = new AcMapThemedHistoryToolstripButton(Resources.CheckObject);
            highlightAllBtn = new AcMapThemedHistoryToolstripButton(Resources.HighlightAll);
            unHighlightAllBtn = new AcMapThemedHistoryToolstripButton(Resources.UnHighlightAll);
            ToolStripSeparator stSep1 = new ToolStripSeparator();
            ToolStripSeparator stSep2 = new ToolStripSeparator();

            #endregion

            #region Add Controls

            parentPanel.Controls.Add(treeView);
            parentPanel.Controls.Add(toolStrip);

            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Items.AddRange(new ToolStripItem[] { selObjBtn, resetBtn, refreshBtn, stSep1, checkBtn, stSep2, highlightAllBtn, unHighlightAllBtn });
            toolStrip.Location = new Point(0, 0);

            // The toolbar height is scaled for the display's DPI, so the tree starts just below
            // it; at 150% 23 becomes about 34 pixels.
            int toolStripHeight = ControlHiPPIHelper.ReCalcValueUnderHiPPI(23);

            treeView.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            treeView.Location = new Point(0, toolStripHeight);
            // The tree fills the panel below the toolbar, and its anchors keep it sized when the
            // panel resizes.
            treeView.Size = new Size(parentPanel.Size.Width, parentPanel.Size.Height - toolStripHeight);
            treeView.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(treeView_NodeMouseDoubleClick);

            selObjBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            selObjBtn.Name = "selObjBtn";
            selObjBtn.Click += new EventHandler(selObjBtn_Click);

            resetBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            resetBtn.Name = "resetBtn";
            resetBtn.Click += new EventHandler(resetBtn_Click);

            refreshBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            refreshBtn.Name = "refreshBtn";
            refreshBtn.Click += new EventHandler(refreshBtn_Click);

            checkBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            checkBtn.Name = "checkBtn";
            checkBtn.Click += new EventHandler(checkBtn_Click);

            highlightAllBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            highlightAllBtn.Name = "highlightAllBtn";
            highlightAllBtn.Click += new EventHandler(highlightAllBtn_Click);

            unHighlightAllBtn.DisplayStyle = ToolStripItemDisplayStyle.Image;
            unHighlightAllBtn.Name = "unHighlightAllBtn";
            unHighlightAllBtn.Click += new EventHandler(unHighlightAllBtn_Click);

            #endregion

            parentPanel.ResumeLayout(false);
            treeView.ResumeLayout(false);
            toolStrip.ResumeLayout(false);
            parentPanel.PerformLayout();
        }

        #region Toolstrip button events

        /// <summary>
        /// Catch the SelectObject button click event
        /// </summary>
        private void selObjBtn_Click(object sender, EventArgs e)
        {
            // Only ApplicationException is turned into a message box; other exceptions pass on to
            // the caller.
            try
            {
                SelectObject();
            }
            catch (ApplicationException appEx)
            {
                MessageBox.Show(appEx.Message, Resources.SelectObject, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Catch the ResetWorkflow button click event
        /// </summary>
        private void resetBtn_Click(object sender, EventArgs e)
        {
            try
            {
                ResetWorkflow();
            }
            catch (ApplicationException apEx)
            {
                MessageBox.Show(apEx.Message, Resources.DeselectObject, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Catch the RefreshWorkflow button click event
        /// </summary>
        private void refreshBtn_Click(object sender, EventArgs e)
        {
            try
            {
                RefreshWorkflow();
            }
            catch (ApplicationException apEx)
            {
                MessageBox.Show(apEx.Message, Resources.RefreshTree, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Catch the CheckObject button click event
        /// </summary>
        private void checkBtn_Click(object sender, EventArgs e)
        {
            try
            {
                CheckObject();
            }
            catch (ApplicationException apEx)
            {
                MessageBox.Show(apEx.Message, Resources.CheckObject, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Catch the HighLightAll button click event
        /// </summary>
        private void highlightAllBtn_Click(object sender, EventArgs e)
        {
            // Nothing happens while the map is not connected.
            if (document.Map.IsConnected(true))
            {
                try
                {
                    FeatureList objects = new FeatureList();
                    // Get features to highlight from view tree
                    foreach (TreeNode treeNode in treeView.Nodes)
                    {
                        // Features are gathered from every top-level node, unlike the check, which
                        // uses only the first.
                        objects.AddRange(((BaseViewNode)treeNode).GetAllFeatures());
                    }
                    // Highlight all features
                    document.Map.HighlightFeatures(objects, HighlightModes.Graphics, false);
                }
                catch (ApplicationException apEx)
                {
                    MessageBox.Show(apEx.Message, Resources.HighlightAll, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Catch the UnHighLightAll button click event
        /// </summary>
        private void unHighlightAllBtn_Click(object sender, EventArgs e)
        {
            try
            {
                if (document.Map.IsConnected(true))
                {
                    document.Map.UnhighlightFeatures();
                }
            }
            catch (ApplicationException apEx)
            {
                MessageBox.Show(apEx.Message, Resources.UnHighlightAll, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Catch the Doubleclick treenode event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Double-click toggles the node and also opens its dialog; every tree node is expected
            // to be a BaseViewNode.
            if (e.Node.IsExpanded)
            {
                e.Node.Collapse();
            }
            else
            {
                e.Node.Expand();
            }
            ((BaseViewNode)e.Node).ShowDialog();
        }

        #endregion

        #endregion
        #endregion

        #region IThemeChange Implementation

        /// <summary>
        /// Register the control in the AcMapTheme reactor system
        /// </summary>
        public void Register()
        {
            // Subscribing makes the theme reactor call OnThemeChanged until Unregister is called.
            AcMapThemeSingleton<AcMapThemeReactor>.Instance.AddSubscriber(this);
        }

        /// <summary>
        /// Unregister the control from the AcMapTheme reactor system
        /// </summary>
        public void Unregister()
        {
            AcMapThemeSingleton<AcMapThemeReactor>.Instance.RemoveSubscriber(this);
        }

        /// <summary>
        /// When the AcMapReactor detects a theme change it will call this function
        ///     in this there is no reason to update the basePanel because the change arises from 
        ///     the container (without this update the themechange doesn't work)
        /// </summary> 
        public void OnThemeChanged()
        {
            UpdateTheme();
        }

        #region Theme specific code

        /// <summary>
        /// Update all the controls to fit the current AutoDesk theme
        /// </summary>
        private void UpdateTheme()
        {
            // Tool strip is themed with base parent panel because it doesn't inherit it
            toolStrip.BackColor = parentPanel.BackColor;
            // The toolbar takes its colours from the panel because it does not inherit them.
            toolStrip.ForeColor = parentPanel.ForeColor;

            // Load images
            LoadImages();
        }

        /// <summary>
        /// Load the images of the tree view and the tool strip buttons
        /// </summary>
        private void LoadImages()
        {
            // A fresh image list is built on every theme change so the images match the current
            // theme.
            imageLst = new ImageList();
            // Width and height are scaled separately from 16 pixels, so at 125% the images are 20
            // by 20.
            imageLst.ImageSize = new Size((int)(16 * HiDpi.GetDpiScalingValue()), (int)(16 * HiDpi.GetMonitorDpiYScale(IntPtr.Zero)));
            imageLst.TransparentColor = Color.Transparent;
            // Uses the screen's colour depth, falling back to 32-bit when it reports zero.
            imageLst.ColorDepth = Screen.PrimaryScreen.BitsPerPixel != 0 ? (ColorDepth)Screen.PrimaryScreen.BitsPerPixel : ColorDepth.Depth32Bit;

            // These keys are the names that tree nodes use to pick their icons, so renaming one
            // breaks the matching node icon.
            AddTreeImage("Empty", TiffFactory.GetImage(TiffNames.Empty, true, true));
            AddTreeImage("Point", TiffFactory.GetImage(TiffNames.Point, true, true));
            AddTreeImage("LineString", TiffFactory.GetImage(TiffNames.LineString, true, true));
            AddTreeImage("Polygon", TiffFactory.GetImage(TiffNames.Polygon, true, true));
            AddTreeImage("Attribute", TiffFactory.GetImage(TiffNames.Attribute, true, true));
            AddTreeImage("Label", TiffFactory.GetImage(TiffNames.Label, true, true));
            AddTreeImage("Centroid", TiffFactory.GetImage(TiffNames.Centroid, true, true));
            AddTreeImage("CompoundPolygon", TiffFactory.GetImage(TiffNames.ComplexPolygon, true, true));
            AddTreeImage("CompoundLineString", TiffFactory.GetImage(TiffNames.ComplexLineString, true, true));
            AddTreeImage("Collection", TiffFactory.GetImage(TiffNames.Collection, true, true));
            treeView.ImageList = imageLst;
            treeView.Update();

            selObjBtn.Image = TiffFactory.GetImage(TiffNames.SelectObject, true, true);
            resetBtn.Image = TiffFactory.GetImage(TiffNames.DeselectObject, true, true);
            refreshBtn.Image = TiffFactory.GetImage(TiffNames.Refresh, true, true);
            checkBtn.Image = TiffFactory.GetImage(TiffNames.Check, true, true);
            highlightAllBtn.Image = TiffFactory.GetImage(TiffNames.Highlight, true, true);
            unHighlightAllBtn.Image = TiffFactory.GetImage(TiffNames.UnHighlight, true, true);
        }

        #endregion

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose this instance of the <see cref="WorkflowController"/> class
        /// </summary>
        public void Dispose()
        {
            // Dispose of the unmanaged and managed resources used
            Dispose(true);
        }

        #endregion

        #region Disposable pattern

        // If disposing equals true, the method has been called directly
        // or indirectly by a user's code and the theme subscription is removed.
        bool disposedValue = false;
        /// <summary>
        /// Runs once; a second call does nothing, so the theme subscription is removed only once.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!disposedValue)
            {
                if (disposing)
                {
                    Unregister();
                }

                // Note disposing has been done.
                disposedValue = true;
            }
        }

        #endregion
    }
}
