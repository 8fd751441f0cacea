/*
 * Builds a toolbar and a tree view inside a host panel and drives them through a root structure
 * node. The tree view is created first and handed to the root node, which fills it with view nodes
 * when asked to build or select. The controller then reads those view nodes back to re-select the
 * current feature, run feature checks or highlight features on the map. Each toolbar button calls
 * one public operation and shows any ApplicationException in a message box. Double-clicking a tree
 * node toggles it and opens its dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TreeNode = System.Windows.Forms.TreeNode;
using Autodesk.Map.IM.Data;
using TreeView = System.Windows.Forms.TreeView;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.ImageResources.Desktop;
using Autodesk.Map.IM.Map.MapLogic;
using BELDERIX.IM.CH.CheckerCommon;
using BELDERIX.IM.CH.ObjectWorkflows.FeatureChecks;

namespace BELDERIX.IM.CH.ObjectWorkflows
{
  public sealed class WorkflowController
  {
    private Document document;
    private Panel parentPanel;
    private TreeView treeView;
    private ToolStrip toolStrip;
    private ImageList imageLst;
    private WfStructureNode rootNode;
    private CheckerResultForm resultform;

    public WorkflowController(Document doc, Panel panel, WfStructureNode rootnode)
    {
      parentPanel = panel;
      document = doc;
      // InitControls creates the tree view, so it must run before the root node is given that tree
      // view.
      InitControls();
      rootNode = rootnode;
      rootNode.TreeView = this.treeView;
    }

    public WfStructureNode RootNode
    {
      get
      {
        return rootNode;
      }
    }

    /// <summary>
    /// The image list is the tree view's ImageList, so an image added here under a key can be used
    /// for tree nodes alongside the built-in keys from FillImageLst.
    /// </summary>
    public void AddTreeImage(string key, Image image)
    {
      imageLst.Images.Add(key, image);
    }

    public void RefreshWorkflow()
    {
      // The first child of the first top-level view node counts as the feature currently shown. If
      // it is a feature, the root rebuilds the tree around it through SelectObject. An empty tree
      // or a non-feature child falls back to a rebuild with nothing selected.
      if (treeView.Nodes.Count > 0
        && treeView.Nodes[0].Nodes.Count > 0
        && ((BaseViewNode)treeView.Nodes[0].Nodes[0]).IsFeature)
      {
        BaseViewNode node = (BaseViewNode)treeView.Nodes[0].Nodes[0];
        rootNode.SelectObject(node.Feature);
      }
      else
      {
        ResetWorkflow();
      }
    }

    public void ResetWorkflow()
    {
      // A null feature and a null parent view node ask the root to build its tree from scratch
      // with nothing selected.
      rootNode.BuildTreeView(null, null);
    }

    public void CheckObject()
    {
      // Only one result form is kept at a time; the previous one is disposed before a new check
      // run.
      if (resultform != null)
      {
        resultform.Dispose();
      }

      List<FeatureCheckPair> fcpl = null;
      List<FeatureCheckResult> fcrl = null;
      if (treeView.Nodes.Count > 0)
      {
        // Checks are gathered from the first top-level view node only, which is expected to cover
        // the whole shown structure.
        fcpl = ((BaseViewNode)treeView.Nodes[0]).GetFeatureChecks();
      }

      if (fcpl != null && fcpl.Count > 0)
      {
        FeatureChecker fc = new FeatureChecker(document);
        fcrl = fc.ExecuteChecks(fcpl);
      }

      // If there were no checks to run, fcrl stays null. That case and an empty result list both
      // end in the no-errors message.
      if (fcrl != null && fcrl.Count > 0)
      {
        resultform = new CheckerResultForm();
        FeatureCheckerController cc = new FeatureCheckerController(document, resultform.CheckerResultCtrl, Properties.Resources.ObjectCheckResults);
        cc.ShowResults(fcrl);
        resultform.Show();
      }
      else
      {
        MessageBox.Show(Properties.Resources.NoErrorsFound, Properties.Resources.CheckObject, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
    }

    public void SelectObject()
    {
      Feature f;
      FeatureClass fc;
      int minoid, majoid;
      WfStructureNode node = null;

      // Without a connected map the command returns silently, before any prompt is shown.
      if (!document.Map.IsConnected(true))
        return;

      if (document.Map.ChooseFeature(Properties.Resources.SelectAnyFeatureFromGraphics, out f, out fc, out minoid, out majoid))
      {
        // The root decides which structure node handles the picked feature. A null result means no
        // node claims it, and the user is warned with the feature class caption.
        node = rootNode.GetStructureNodeForFeature(f);
        if (node != null)
        {
          node.SelectObject(f);
        }
        else
        {
          MessageBox.Show(string.Format(Properties.Resources.WrongSelectedFeature, fc.Caption), Properties.Resources.SelectObject, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
      }
    }

    private void FillImageLst()
    {
      // The keys registered here are the ones InitControls looks up for button images. Four of the
      // icons go through ScaleToImage16 first.
      imageLst.Images.Add("Empty", IconAsImage.Empty);
      imageLst.Images.Add("Point", IconAsImage.Point);
      imageLst.Images.Add("LineString", ScaleToImage16(IconAsImage.LineString));
      imageLst.Images.Add("Polygon", IconAsImage.Polygon);
      imageLst.Images.Add("Attribute", ScaleToImage16(IconAsImage.Attribute));
      imageLst.Images.Add("Label", IconAsImage.Label);
      imageLst.Images.Add("HighlightAll", IconAsImage.HighlightAll);
      imageLst.Images.Add("UnHighlightAll", IconAsImage.UnHighlightAll);
      imageLst.Images.Add("Refresh", IconAsImage.Refresh);
      imageLst.Images.Add("CloseAll", IconAsImage.CloseAll);
      imageLst.Images.Add("Centroid", IconAsImage.Centroid);
      imageLst.Images.Add("CompoundPolygon", ScaleToImage16(IconAsImage.CompoundPolygon));
      imageLst.Images.Add("CompoundLineString", ScaleToImage16(IconAsImage.CompoundLineString));
      imageLst.Images.Add("Collection", IconAsImage.Collection);
      imageLst.Images.Add("ProblemChecker", IconAsImage.ProblemChecker);
      imageLst.Images.Add("SelectFeature", IconAsImage.SelectFeature);
    }

    private Bitmap ScaleToImage16(Image image)
    {
      // Draws the image unresized at (1,1) on a new 16x16 bitmap. Only the Graphics object is
      // disposed by the using block, so the returned bitmap stays usable.
      Bitmap bmp = new Bitmap(16, 16);
      using (Graphics szGraf = Graphics.FromImage(bmp))
      {
        szGraf.DrawImage(image, new Point(1, 1));
        return bmp;
      }
    }

    private void InitControls()
    {
      treeView = new TreeView();
      toolStrip = new ToolStrip();
      imageLst = new ImageList();

      ToolStripButton btnSelObj = new ToolStripButton();
      ToolStripButton btnResetTree = new ToolStripButton();
      ToolStripButton btnRefrTree = new ToolStripButton();
      ToolStripButton btnCheck = new ToolStripButton();
      ToolStripButton btnHighlightAll = new ToolStripButton();
      ToolStripButton btnUnHighlightAll = new ToolStripButton();
      ToolStripSeparator sepBtnsCheck = new ToolStripSeparator();
      ToolStripSeparator sepBtnsHighlight = new ToolStripSeparator();


      parentPanel.Controls.Add(treeView);
      parentPanel.Controls.Add(toolStrip);

      // This must run before the button setup below. Looking up a key that has not been added yet
      // gives the button no image.
      FillImageLst();

      toolStrip.GripStyle = ToolStripGripStyle.Hidden;
      toolStrip.RenderMode = ToolStripRenderMode.System;
      toolStrip.Items.AddRange(new ToolStripItem[] { btnSelObj, btnResetTree, btnRefrTree, sepBtnsCheck, btnCheck, sepBtnsHighlight, btnHighlightAll, btnUnHighlightAll });
      toolStrip.Location = new Point(0, 0);

      treeView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      // The tree sits at y 28, below the toolbar, and is 31 pixels shorter than the panel; a
      // 300-pixel panel gives a 269-pixel tree. Anchoring on all four sides then keeps it sized
      // with the panel.
      treeView.Location = new Point(0, 28);
      treeView.Size = new Size(parentPanel.Size.Width, parentPanel.Size.Height - 31);
      treeView.ImageList = imageLst;
      treeView.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(treeView_NodeMouseDoubleClick);

      btnSelObj.DisplayStyle = ToolStripItemDisplayStyle.Image;
      btnSelObj.Image = imageLst.Images["SelectFeature"];
      btnSelObj.Name = "selObjBtn";
      btnSelObj.Text = Properties.Resources.SelectObject;
      btnSelObj.Click += new EventHandler(selObjBtn_Click);

      btnResetTree.DisplayStyle = ToolStripItemDisplayStyle.Image;
      btnResetTree.Image = imageLst.Images["CloseAll"];
      btnResetTree.Name = "resetBtn";
      btnResetTree.Text = Properties.Resources.DeselectObject;
      btnResetTree.Click += new EventHandler(resetBtn_Click);

      btnRefrTree.DisplayStyle = ToolStripItemDisplayStyle.Image;
      btnRefrTree.Image = imageLst.Images["Refresh"];
      btnRefrTree.Name = "refreshBtn";
      btnRefrTree.Text = Properties.Resources.RefreshTree;
      btnRefrTree.Click += new EventHandler(refreshBtn_Click);

      btnCheck.DisplayStyle = ToolStripItemDisplayStyle.Image;
      btnCheck.Image = imageLst.Images["ProblemChecker"];
      btnCheck.Name = "checkBtn";
      btnCheck.Text = Properties.Resources.CheckObject;
      btnCheck.Click += new EventHandler(checkBtn_Click);

      btnHighlightAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
      btnHighlightAll.Image = imageLst.Images["HighlightAll"];
      btnHighlightAll.Name = "highlightAllBtn";
      btnHighlightAll.Text = Properties.Resources.HighlightAll;
      btnHighlightAll.Click += new EventHandler(highlightAllBtn_Click);

      btnUnHighlightAll.DisplayStyle = ToolStripItemDisplayStyle.Image;
      btnUnHighlightAll.Image = imageLst.Images["UnHighlightAll"];
      btnUnHighlightAll.Name = "unHighlightAllBtn";
      btnUnHighlightAll.Text = Properties.Resources.UnHighlightAll;
      btnUnHighlightAll.Click += new EventHandler(unHighlightAllBtn_Click);
    }

    #region Events
    /// <summary>
    /// Each button handler catches only ApplicationException, the type the structure nodes throw
    /// for broken relations. Other exceptions propagate to the caller.
    /// </summary>
    private void selObjBtn_Click(object sender, EventArgs e)
    {
      try
      {
        SelectObject();
      }
      catch (ApplicationException ex)
      {
        MessageBox.Show(ex.Message, Properties.Resources.SelectObject, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    private void resetBtn_Click(object sender, EventArgs e)
    {
      try
      {
        ResetWorkflow();
      }
      catch (ApplicationException ex)
      {
        MessageBox.Show(ex.Message, Properties.Resources.DeselectObject, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    private void refreshBtn_Click(object sender, EventArgs e)
    {
      try
      {
        RefreshWorkflow();
      }
      catch (ApplicationException ex)
      {
        MessageBox.Show(ex.Message, Properties.Resources.RefreshTree, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    private void checkBtn_Click(object sender, EventArgs e)
    {
      try
      {
        CheckObject();
      }
      catch (ApplicationException ex)
      {
        MessageBox.Show(ex.Message, Properties.Resources.CheckObject, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    private void highlightAllBtn_Click(object sender, EventArgs e)
    {
      if (document.Map.IsConnected(true))
      {
        try
        {
          // Features from every top-level view node are merged into one list so they are
          // highlighted as active in a single call.
          FeatureList featlst = new FeatureList();
          foreach (TreeNode node in treeView.Nodes)
          {
            featlst.AddRange(((BaseViewNode)node).GetAllFeatures());
          }
          document.Map.HighlightFeatures(featlst, HighlightModes.Active, false);
        }
        catch (ApplicationException ex)
        {
          MessageBox.Show(ex.Message, Properties.Resources.HighlightAll, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
      }
    }
    private void unHighlightAllBtn_Click(object sender, EventArgs e)
    {
      try
      {
        if (document.Map.IsConnected(true))
        {
          document.Map.UnhighlightFeatures();
        }
      }
      catch (ApplicationException ex)
      {
        MessageBox.Show(ex.Message, Properties.Resources.UnHighlightAll, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
    {
      // For every double-clicked node, expansion is toggled and then the node's dialog is shown.
      // The cast assumes all tree nodes are BaseViewNode.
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
  }
}
