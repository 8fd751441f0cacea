/*
 * Adds an info tree and editing tools to the dialog for EL_LIGHT records, showing the light's
 * luminaires (with their lamps) and light ropes. Light_Load must run first: it creates the logger,
 * the power helper, the tree-view API control and the coordinate controls that later handlers
 * dereference. On every record check the plug-in runs the model-attribute and power checks,
 * rebuilds the whole tree, recalculates the luminaire power sum and reloads the coordinate label.
 * Context menus and the toolbar button add, delete or digitize child features inside
 * TrySaveFeature, then open the new features and rebuild the tree.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.API.Core.Linq;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Controllers;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Licensing;
using log4net;
using Product = Autodesk.Map.IM.Config.Product;
using static BELDERIX.IM.API.Functions.DocumentExtensions;
using static BELDERIX.IM.API.Functions.TreeNodeHelper;
using static BELDERIX.IM.API.Functions.TryHelper;
using ExtendedClickHandler = BELDERIX.IM.API.Functions.ExtendedClickHandler;

namespace BELDERIX.IM.CH.Electric.DialogPlugIns;

/// <summary>
/// Dialog plug-in for light records that also satisfies IModelDialogPlugin through
/// ModelAttributesCheckerSettings and Logger.
/// </summary>
public sealed class LightDialogPlugIn : DialogPlugIn, DialogPlugins.IModelDialogPlugin
{
    
    /// <summary>
    /// Keyed by tree node; CreateClickEvent adds an entry on a node's first click and reuses it
    /// afterwards, and DisposeClickHandlers disposes every entry and empties the dictionary.
    /// </summary>
    private Dictionary<Autodesk.Map.IM.Forms.TreeNode, ExtendedClickHandler> ClickHandlers { get; } = new();
    /// <summary>
    /// Loaded in Light_Load and run on each record check, using the settings built in the
    /// constructor.
    /// </summary>
    private readonly DialogPlugins.ModelAttributesChecker modelAttributesChecker = new();
    /// <summary>
    /// Built in the constructor but its controls are only initialised in Light_Load, once the
    /// dialog exists.
    /// </summary>
    private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;
    private ILog logger;
    private ToolBarButton digitizeLightRopeButton;
    /// <summary>
    /// Null until Light_Load assigns it; Light_ModeChanging and Light_RecordChecking both
    /// dereference it.
    /// </summary>
    private DialogPlugins.Power power;

    public DialogPlugins.ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; }
    public ILog Logger => logger;

    private BELDERIX.IM.API.Functions.UserFriendlyStringConverterFactory userFriendlyStringConverterFactory = null;

    /// <summary>
    /// Built on first access, which needs Document.Connection; every later call returns the same
    /// instance, so all tree node texts share one set of converters.
    /// </summary>
    private BELDERIX.IM.API.Functions.UserFriendlyStringConverterFactory UserFriendlyStringConverterFactory =>
        userFriendlyStringConverterFactory ?? (userFriendlyStringConverterFactory =
            CreateUserFriendlyStringConverterFactory());

    /// <summary>
    /// Maps each of the three feature classes that exists in the current connection to a default
    /// text conversion; a class name the connection cannot resolve gets no entry.
    /// </summary>
    private BELDERIX.IM.API.Functions.UserFriendlyStringConverterFactory CreateUserFriendlyStringConverterFactory()
    {
        Dictionary<FeatureClass, Func<Feature, string>> functionDictionary = new Dictionary<FeatureClass, Func<Feature, string>>();

        string[] featureClassNames = new[]
        {
            "EL_LUMINAIRE",
            "EL_LAMP",
            "EL_LIGHT_ROPE",
        };

        foreach (string featureClassName in featureClassNames)
        {
            FeatureClass featureClass = Document.Connection.FeatureClasses[featureClassName];

            if (featureClass != null)
            {
                // The call names the static method on the factory type, so it does not go through
                // the lazy property that is still being built.
                functionDictionary.Add(featureClass, UserFriendlyStringConverterFactory.CreateDefaultConvertFunction(featureClass));
            }
        }
            
        return new BELDERIX.IM.API.Functions.UserFriendlyStringConverterFactory(functionDictionary);
    }

    public LightDialogPlugIn()
    {
        // Names the record class and the model class the attribute checker pairs, plus the default
        // attribute names it ignores.
        ModelAttributesCheckerSettings = new DialogPlugins.ModelAttributesCheckerSettings("EL_LIGHT", "EL_LIGHT_MODEL",
            DialogPlugins.ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);
        dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "EL_POINT", "FID_ATTR", "FID");
        Load += Light_Load;
        RecordChecking += Light_RecordChecking;
        // Captured once; it gates the digitize menu entry and the toolbar button, both of which
        // use Document.Map.
        IsRunningInMap = ProductInfo.CurrentlyRunning == Product.Map;
        ModeChanged += Light_ModeChanging;
    }


    /// <summary>
    /// Reads the product name from this assembly's AssemblyProductAttribute and looks up its title;
    /// if the product manager has no such product, the display name passed on is null.
    /// </summary>
    public sealed override bool LicenseAvailable()
    {
        Assembly assembly = GetType().Assembly;
        string productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;

        string displayName = ProductManager.GetInstance().GetProductByName(productName)?.Title;

        return LicenseManager.GetInstance().ActivateLicenseV4(assembly, displayName, Properties.Resources.genModulName);
    }
    
    /// <summary>
    /// Runs on every mode change, so power must already have been created by Light_Load.
    /// </summary>
    private void Light_ModeChanging(object sender, EventArgs eventArgs)
    {
        power.EnablePowerApiControlsOnModeChange();
    }

    private bool IsRunningInMap { get; }
    private BelderixApiControl<TreeView> InfoTreeviewApiControl { get; set; }

    /// <summary>
    /// The steps run in this order because Power needs Dialog.FeatureClass and the tree refresh
    /// needs InfoTreeviewApiControl, which only exist once the dialog is loaded.
    /// </summary>
    private void Light_Load(object sender, EventArgs e)
    {
        logger = LogManager.GetLogger(GetType());
        modelAttributesChecker.Load(this);
        // The filter template links luminaires to the light through FID_LIGHT, and the POWER
        // attribute is named for both the light and the luminaire class.
        power = new DialogPlugins.Power(Dialog.FeatureClass.Name, "EL_LUMINAIRE", "FID_LIGHT={0}",
            Properties.Resources.LightDialogPlugInCopyPowerSumButtonText, "POWER", "POWER",
            Properties.Resources.LightDialogPlugInPowerIsNotLuminareSumWarning, Dialog);

        InitializeApiControls();
        dialogPlugInCoordinatesExtension.InitControls();
    }

    public void InitializeApiControls()
    {
        //Specify Control names
        InfoTreeviewApiControl = new BelderixApiControl<TreeView>("$APIINFOTREEVIEW", Dialog);
        // Applies the standard setup with an empty customisation callback.
        InfoTreeviewApiControl.ApplyStandard(_ => { });
    }

    /// <summary>
    /// With no record or in delete mode nothing runs, so the tree keeps its previous content.
    /// </summary>
    private void Light_RecordChecking(object sender, RecordCheckingEventArgs e)
    {
        if (!Dialog.Record.Available || Dialog.Mode == DialogMode.Delete)
        {
            return;
        }

        // The power comparison runs before the sum is recalculated, so it sees the values as they
        // stood before this check.
        modelAttributesChecker.Check(this, sender, e);
        power.CheckIfLightPowerEqualsSumOfLuminairePower(e);
        RefreshInfoTreeView();
        power.RecalculateLuminairePowerSum();
        dialogPlugInCoordinatesExtension.ReloadLabel();
    }

    /// <summary>
    /// Throws away and rebuilds the whole tree on every call; a dialog without the tree control
    /// skips all of it.
    /// </summary>
    private void RefreshInfoTreeView()
    {
        if (!InfoTreeviewApiControl.HasControl())
        {
            return;
        }

        if (!Dialog.Record.Available)
        {
            // Passing null clears the control and leaves it empty.
            RefreshInfoTreeViewControl(null);
            return;
        }

        long selectedLightFid = Dialog.Record.Fid();
        Feature selectedLightFeature = Dialog.Connection.FeatureClasses["EL_LIGHT"]?.GetFeature(selectedLightFid);

        TreeViewDataNode lightTreeViewDataNode = CreateLightTreeViewDataNode(selectedLightFid, selectedLightFeature);
        // The root node uses the luminaire context menu, so right-clicking the light offers the
        // same add/digitize luminaire actions as the luminaire group node.
        TreeNode lightRootTreeNode = new[] { lightTreeViewDataNode }
            .ToTreeNodes(
                (node, level) => new EventHandler((sender, args) =>
                {
                    CreateClickEvent(ClickHandlers, sender as TreeNode, Document);
                }), CreateLuminaireTreeViewContextMenu, (node, level) => string.Empty).First();
        lightRootTreeNode.Expanded = true;

        TreeNode luminaireParentTreeNode =
            CreateTreeviewTreeNode(Properties.Resources.LightDialogPlugIn_TreeviewNode_Luminaire,
                selectedLightFid, CreateLuminaireTreeViewContextMenu);
        AddLuminaireTreeNodes(selectedLightFid, luminaireParentTreeNode);

        // The group node's Tag gets every fid found in the Tags of the nodes below it, with
        // duplicates removed.
        luminaireParentTreeNode.Tag = DistinctExpandedChildNodesFids(luminaireParentTreeNode).Distinct().ToArray();
        lightRootTreeNode.Nodes.Add(luminaireParentTreeNode);

        TreeNode rootLightRopeParentTreeNode =
            CreateTreeviewTreeNode(Properties.Resources.LightDialogPlugIn_TreeviewNode_LightRopes,
                selectedLightFid, CreateLightRopeTreeViewContextMenu);
        AddLightRopesTreeNodes(selectedLightFid, rootLightRopeParentTreeNode);

        rootLightRopeParentTreeNode.Tag = DistinctExpandedChildNodesFids(rootLightRopeParentTreeNode).Distinct().ToArray();
        lightRootTreeNode.Nodes.Add(rootLightRopeParentTreeNode);

        // The root's Tag is replaced by the union of both groups' descendant fids. The groups' own
        // Tags are not read, because DistinctExpandedChildNodesFids only walks the children.
        lightRootTreeNode.Tag = DistinctExpandedChildNodesFids(rootLightRopeParentTreeNode)
            .Concat(DistinctExpandedChildNodesFids(luminaireParentTreeNode)).Distinct().ToArray();

        RefreshInfoTreeViewControl(lightRootTreeNode);
    }


    /// <summary>
    /// Flattens the nodes below parentNode through Expand and yields the fids in each node's long[]
    /// Tag. For example, a luminaire Tag [10,11,12] with lamp Tags [11] and [12] yields
    /// 10,11,12,11,12, which callers reduce with Distinct to [10,11,12].
    /// </summary>
    private IEnumerable<long> DistinctExpandedChildNodesFids(TreeNode parentNode)
    {
        foreach (long[] fids in parentNode.Nodes.OfType<TreeNode>().Expand(getNodes => getNodes.Nodes.OfType<TreeNode>())
                     .Select(node => node.Tag as long[]))
        {
            // Nodes whose Tag is null or not a long[] contribute nothing.
            if (fids is null)
            {
                continue;
            }

            foreach (long fid in fids)
            {
                yield return fid;
            }
        }
    }


    private TreeViewDataNode CreateLightTreeViewDataNode(long lightFid, Feature lightFeature)
    {
        TreeViewDataNode lightTreeViewDataNode = new TreeViewDataNode();
        lightTreeViewDataNode.AddFid(lightFid);

        // The resource template receives the light's user-friendly text from the shared converter
        // factory.
        lightTreeViewDataNode.NodeText =
            string.Format(Properties.Resources.LightTreeViewParentNode, lightFeature.ToUserFriendlyString(UserFriendlyStringConverterFactory));

        return lightTreeViewDataNode;
    }

    /// <summary>
    /// Builds an expanded group node that carries parentFid. The add actions in its context menu
    /// read Fids.First(), so new children get that fid as their parent.
    /// </summary>
    private TreeNode CreateTreeviewTreeNode(string nodeText, long parentFid,
        TreeNodeHelper.ContextMenuEventFunc lightTreeViewContextMenu)
    {
        TreeViewDataNode luminaireParentTreeViewDataNode = new TreeViewDataNode() { NodeText = nodeText };
        luminaireParentTreeViewDataNode.AddFid(parentFid);
        TreeNode luminaireParentTreeNode = new[] { luminaireParentTreeViewDataNode }.ToTreeNodes(
                (node, level) => new EventHandler((sender, args) =>
                {
                    CreateClickEvent(ClickHandlers, sender as TreeNode, Document);
                }), lightTreeViewContextMenu, (node, level) => string.Empty)
            .First();
        luminaireParentTreeNode.Expanded = true;
        return luminaireParentTreeNode;
    }

    /// <summary>
    /// The control is always cleared first; a non-null node becomes the only root.
    /// </summary>
    private void RefreshInfoTreeViewControl(TreeNode lightTreeNode)
    {
        TreeView infoTreeView = GetInitializedInfoTreeViewControl();
        if (lightTreeNode is not null)
        {
            infoTreeView.Nodes.Add(lightTreeNode);
        }

        infoTreeView.Refresh();
    }

    private TreeView GetInitializedInfoTreeViewControl()
    {
        TreeView infoTreeView = InfoTreeviewApiControl.GetControlOrDefault();
        // Check boxes and pictures are turned off, and the cast to the Windows Forms TreeView sets
        // options on the underlying desktop control.
        infoTreeView.CheckBoxes = false;
        infoTreeView.ShowPictures = false;
        ((System.Windows.Forms.TreeView)infoTreeView.Desktop).ShowPlusMinus = true;
        ((System.Windows.Forms.TreeView)infoTreeView.Desktop).BeforeCollapse += DesktopOnBeforeCollapse;
        // Clearing here prevents each rebuild from stacking a second copy of the tree.
        infoTreeView.Nodes.Clear();
        return infoTreeView;
    }

    private void DesktopOnBeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs treeViewCancelEventArgs)
    {
        // Explicitly lets every collapse go ahead.
        treeViewCancelEventArgs.Cancel = false;
    }

    /// <summary>
    /// Rope nodes get the rope menu, whose only entry is delete.
    /// </summary>
    private void AddLightRopesTreeNodes(long lightFid, TreeNode lightTreeNode)
    {
        foreach (TreeNode lightRopeTreeNode in DialogPlugins.LightTreeView
                     .GetLightRopesDataNodes(lightFid, this.Dialog.Connection, UserFriendlyStringConverterFactory)
                     .ToTreeNodes((node, level) => new EventHandler((sender, args) =>
                         {
                             CreateClickEvent(ClickHandlers, sender as TreeNode, Document);
                         }),
                         CreateRopeTreeViewContextMenu, (node, level) => string.Empty))
        {
            lightRopeTreeNode.Expanded = true;
            lightTreeNode.Nodes.Add(lightRopeTreeNode);
        }
    }

    private void DisposeClickHandlers()
    {
        foreach (KeyValuePair<Autodesk.Map.IM.Forms.TreeNode, ExtendedClickHandler> pair in ClickHandlers.ToList())
        {
            pair.Value.Dispose();
        }

        ClickHandlers.Clear();
    }

    /// <summary>
    /// Loads the luminaires of the light and, for each, its lamps as child nodes. The lamp fids are
    /// also added to the luminaire's own fids, which the group Tag aggregation relies on.
    /// </summary>
    private void AddLuminaireTreeNodes(long lightFid, TreeNode lightTreeNode)
    {
        Autodesk.Map.IM.Data.TBConnection connection = this.Dialog.Connection;
        TreeViewDataNode[] luminareDataNodes = DialogPlugins.LightTreeView
            .GetLuminaireDataNodes(lightFid, connection, UserFriendlyStringConverterFactory).ToArray();
        foreach (TreeViewDataNode luminareDataNode in luminareDataNodes)
        {
            List<TreeViewDataNode> lampDataNodes = DialogPlugins.LightTreeView
                .GetLampsDataNodes(luminareDataNode.Fids.First(), connection, UserFriendlyStringConverterFactory)
                .ToList();
            luminareDataNode.AddChild(lampDataNodes);
            luminareDataNode.AddFid(lampDataNodes.SelectMany(lampNode => lampNode.Fids));
        }

        // ToTreeNodes passes the depth as level, so CreateTreeviewContextMenu sees luminaires at 0
        // and their lamps at 1.
        foreach (TreeNode luminaireTreeNode in luminareDataNodes.ToTreeNodes((node, level) => new EventHandler((sender, args) =>
                     {
                         CreateClickEvent(ClickHandlers, sender as TreeNode, Document);
                     }),
                     CreateTreeviewContextMenu, (node, level) => string.Empty))
        {
            luminaireTreeNode.Expanded = true;
            lightTreeNode.Nodes.Add(luminaireTreeNode);
        }
    }

    private Menu CreateRopeTreeViewContextMenu(TreeViewDataNode treeViewDataNode, int level)
    {
        Menu contextMenu = new Menu();
        contextMenu.MenuItems.Add(CreateDeleteLightRopeMenu(treeViewDataNode),
            Properties.Resources.LightDialogPlugInDeleteLightRopeMenu);
        return contextMenu;
    }

    private MenuItem CreateDeleteLightRopeMenu(TreeViewDataNode treeViewDataNode)
    {
        MenuItem deleteLightRopeMenu = new MenuItem();
        deleteLightRopeMenu.Click += (sender, args) => { DeleteLightRope(treeViewDataNode); };
        return deleteLightRopeMenu;
    }

    private void DeleteLightRope(TreeViewDataNode treeViewDataNode)
    {
        DeleteFeature(treeViewDataNode, "EL_LIGHT_ROPE");
    }

    private Menu CreateLuminaireTreeViewContextMenu(TreeViewDataNode treeViewDataNode, int level)
    {
        Menu contextMenu = new Menu();
        contextMenu.MenuItems.Add(CreateAddLuminaireMenu(treeViewDataNode),
            Properties.Resources.LightDialogPlugInAddLuminaireMenu);
        if (IsRunningInMap)
        {
            contextMenu.MenuItems.Add(CreateDigitizeLuminaireMenu(treeViewDataNode),
                Properties.Resources.LightDialogPlugInDigitizeLuminaireMenu);
        }

        return contextMenu;
    }

    private Menu CreateLightRopeTreeViewContextMenu(TreeViewDataNode treeViewDataNode, int level)
    {
        Menu contextMenu = new Menu();
        contextMenu.MenuItems.Add(CreateAddLightRopeMenu(treeViewDataNode),
            Properties.Resources.LightDialogPlugInAddLightRopeMenu);
        return contextMenu;
    }

    private MenuItem CreateAddLightRopeMenu(TreeViewDataNode treeViewDataNode)
    {
        MenuItem addLuminaireMenu = new MenuItem();
        addLuminaireMenu.Click += (sender, args) =>
        {
            OpenFeatures(AddFeatureWithParentFid(treeViewDataNode, "EL_LIGHT_ROPE", "FID_LIGHT"));
        };
        return addLuminaireMenu;
    }

    /// <summary>
    /// Levels other than 0 and 1 get an empty menu.
    /// </summary>
    private Menu CreateTreeviewContextMenu(TreeViewDataNode treeViewDataNode, int level)
    {
        Menu contextMenu = new Menu();

        switch (level)
        {
            case 0: //luminaire
                contextMenu.MenuItems.Add(CreateDeleteLuminaireMenu(treeViewDataNode),
                    Properties.Resources.LightDialogPlugInDeleteLuminaireMenu);
                contextMenu.MenuItems.Add(CreateAddLampMenu(treeViewDataNode),
                    Properties.Resources.LightDialogPlugInAddLampMenu);
                break;

            case 1: //lamp
                contextMenu.MenuItems.Add(CreateDeleteLampMenu(treeViewDataNode),
                    Properties.Resources.LightDialogPlugInDeleteLampMenu);
                break;
        }

        return contextMenu;
    }


    private MenuItem CreateAddLampMenu(TreeViewDataNode treeViewDataNode)
    {
        MenuItem addLuminaireMenu = new MenuItem();
        addLuminaireMenu.Click += (sender, args) =>
        {
            OpenFeatures(AddFeatureWithParentFid(treeViewDataNode, "EL_LAMP", "FID_LUMINAIRE"));
        };
        return addLuminaireMenu;
    }

    private MenuItem CreateDeleteLuminaireMenu(TreeViewDataNode treeViewDataNode)
    {
        MenuItem deleteLuminairMenu = new MenuItem();
        deleteLuminairMenu.Click += (sender, args) => { DeleteLuminaire(treeViewDataNode); };
        return deleteLuminairMenu;
    }

    private void DeleteLuminaire(TreeViewDataNode treeViewDataNode)
    {
        DeleteFeature(treeViewDataNode, "EL_LUMINAIRE");
    }

    /// <summary>
    /// Deletes the feature whose fid is first in the node. The tree is rebuilt inside the same
    /// action, so it only refreshes if the delete did not throw. If the class name does not
    /// resolve, nothing is deleted, but the tree is still rebuilt.
    /// </summary>
    private void DeleteFeature(TreeViewDataNode treeViewDataNode, string featureClassName)
    {
        // ShowMessage and the module name go to TrySaveFeature as the message callback and its
        // title.
        TrySaveFeature(ShowMessage, () =>
        {
            Dialog.Connection.FeatureClasses[featureClassName]?.DeleteFeature(treeViewDataNode.Fids.First());
            RefreshInfoTreeView();
        }, Properties.Resources.genModulName);
    }

    private MenuItem CreateDeleteLampMenu(TreeViewDataNode treeViewDataNode)
    {
        MenuItem deleteLampdMenu = new MenuItem();
        deleteLampdMenu.Click += (sender, args) => { DeleteLamp(treeViewDataNode); };
        return deleteLampdMenu;
    }

    private void DeleteLamp(TreeViewDataNode treeViewDataNode)
    {
        DeleteFeature(treeViewDataNode, "EL_LAMP");
    }

    private MenuItem CreateDigitizeLuminaireMenu(TreeViewDataNode treeViewDataNode)
    {
        MenuItem addLuminaireMenu = new MenuItem();
        addLuminaireMenu.Click += (sender, args) => { DigitizeLuminaire(treeViewDataNode); };
        return addLuminaireMenu;
    }

    private void DigitizeLuminaire(TreeViewDataNode treeViewDataNode)
    {
        // The node's first fid is passed as the light fid, because this menu is attached to the
        // light root and the luminaire group, which both carry the light fid.
        Digitize("EL_LUMINAIRE", Properties.Resources.dmLuminaire, treeViewDataNode.Fids.First());
    }

    /// <summary>
    /// Toolbar handler that uses the currently shown record as the light for the new rope.
    /// </summary>
    private void DigitizeLightRope(object sender, EventArgs e)
    {
        Digitize("EL_LIGHT_ROPE", Properties.Resources.dmLightRope, Dialog.Record.Fid());
    }

    /// <summary>
    /// If nothing is digitized, the call does nothing. Otherwise only the first digitized feature
    /// is linked to the light and opened, and the dialog is refreshed.
    /// </summary>
    private void Digitize(string toDigitizeFeatureClassName, string translatedFeatureName, long lightFid)
    {
        Feature[] digitizedLuminaires = DigitizeNonUtilityFeature(toDigitizeFeatureClassName, translatedFeatureName)
            .ToArray();
        if (digitizedLuminaires.Any())
        {
            Feature luminaireFeature = AssignFidLight(lightFid, digitizedLuminaires);

            Document.OpenDialogAndActivateFirst(new FeatureList(luminaireFeature));
            Dialog.Refresh();
        }
    }

    /// <summary>
    /// Sets FID_LIGHT and writes the feature back. The feature is returned whether or not the save
    /// succeeded.
    /// </summary>
    private Feature AssignFidLight(long lightFid, Feature[] digitizedFeatures)
    {
        Feature luminaireFeature = digitizedFeatures.First();
        TrySaveFeature(ShowMessage, () =>
        {
            luminaireFeature.TrySetAttributeValue("FID_LIGHT", lightFid);
            luminaireFeature.FeatureClass.UpdateFeature(ref luminaireFeature);
        }, Properties.Resources.genModulName);

        return luminaireFeature;
    }

    /// <summary>
    /// Lazy iterator, so nothing is digitized until the caller enumerates it. An unknown class name
    /// yields an empty sequence. The prompt is built with the invariant culture from the translated
    /// feature name.
    /// </summary>
    private IEnumerable<Feature> DigitizeNonUtilityFeature(string featureClassName, string translatedFeatureName)
    {
        FeatureClass toDigitizeFeatureClass = Document.Connection.FeatureClasses[featureClassName];
        if (toDigitizeFeatureClass is null)
        {
            yield break;
        }

        foreach (Feature digitizedLuminare in Document.Map.DigitizeFeatures(toDigitizeFeatureClass,
                     toDigitizeFeatureClass.Type, string.Format(CultureInfo.InvariantCulture,
                         Properties.Resources.LightDialogPlugInDigitizeFeatureText, translatedFeatureName),
                     null, true))
        {
            yield return digitizedLuminare;
        }
    }

    private MenuItem CreateAddLuminaireMenu(TreeViewDataNode treeViewDataNode)
    {
        MenuItem addLuminaireMenu = new MenuItem();
        addLuminaireMenu.Click += (sender, args) => { AddLuminaireFeatures(treeViewDataNode); };
        return addLuminaireMenu;
    }

    /// <summary>
    /// For a light with no luminaires yet, the count comes from its representation; otherwise one
    /// luminaire is added. If EL_LUMINAIRE does not resolve, the comparison null == 0 is false,
    /// giving one.
    /// </summary>
    private void AddLuminaireFeatures(TreeViewDataNode parentTreeViewDataNode)
    {
        long lightFid = parentTreeViewDataNode.Fids.First();
        int luminairesToGenerate =
            Dialog.Connection.FeatureClasses["EL_LUMINAIRE"]?.GetFeatureCount($"FID_LIGHT={lightFid}") == 0
                ? GetNewLuminariesToGenerateCount(lightFid)
                : 1;

        List<Autodesk.Map.IM.Data.Feature> newLuminaireFeatures = new List<Feature>();
        // Creations that return null are skipped, so the list may be shorter than requested or
        // empty.
        for (int i = 0; i < luminairesToGenerate; i++)
        {
            Feature newFeature = AddFeatureWithParentFid(parentTreeViewDataNode, "EL_LUMINAIRE", "FID_LIGHT");
            if (newFeature is not null)
            {
                newLuminaireFeatures.Add(newFeature);
            }
        }

        OpenFeatures(newLuminaireFeatures);
    }

    /// <summary>
    /// For example, ID_REPRESENTATION 4 yields 3 new luminaires and 3 yields 2; a null or any other
    /// value yields 1.
    /// </summary>
    private int GetNewLuminariesToGenerateCount(long lightFid)
    {
        long? lightRepresentationType = GetLightFeature(lightFid).Attributes["ID_REPRESENTATION"]?.ValueLong;
        switch (lightRepresentationType)
        {
            case 4L:
                return 3;
            case 3L:
                return 2;
            default:
                return 1;
        }
    }

    private Feature GetLightFeature(long lightFid)
    {
        return Dialog.Connection.FeatureClasses["EL_LIGHT"]?.GetFeature(lightFid);
    }

    /// <summary>
    /// Creates a feature, sets its parent link from the node's first fid, and inserts it inside
    /// TrySaveFeature. The feature is assigned only after InsertFeature returns, so a missing class
    /// or a thrown insert leaves the result null.
    /// </summary>
    private Feature AddFeatureWithParentFid(TreeViewDataNode parentTreeViewDataNode, string newFeatureClassName,
        string parentAttributeName)
    {
        Feature addedFeature = null;

        TrySaveFeature(ShowMessage, () =>
        {
            FeatureClass newFeatureClass = Dialog.Connection.FeatureClasses[newFeatureClassName];
            Feature newFeature = newFeatureClass?.CreateFeature();
            if (newFeature is not null)
            {
                newFeature.TrySetAttributeValue(parentAttributeName, parentTreeViewDataNode.Fids.First());
                newFeatureClass.InsertFeature(ref newFeature);
                addedFeature = newFeature;
            }
        }, Properties.Resources.genModulName);

        return addedFeature;
    }

    /// <summary>
    /// A null feature opens nothing and skips the tree refresh.
    /// </summary>
    private void OpenFeatures(Feature newFeature)
    {
        if (newFeature is not null)
        {
            OpenFeatures(new[] { newFeature });
        }
    }

    /// <summary>
    /// Opens the given features and activates the first, then rebuilds the tree so new children
    /// appear under the light.
    /// </summary>
    private void OpenFeatures(IEnumerable<Feature> newFeatures)
    {
        Document.OpenDialogAndActivateFirst(new FeatureList(newFeatures));
        RefreshInfoTreeView();
    }

    private void ShowMessage(string prompt, string title, System.Windows.Forms.MessageBoxIcon icon)
    {
        Application.MessageBox(prompt, title, icon);
    }

    /// <summary>
    /// Static, so it only uses the dictionary and document it is given. The first click on a node
    /// registers a handler whose function opens the dialog for that node. Every click, including
    /// the first, is routed through StartTimer_Click on the stored handler.
    /// </summary>
    private static void CreateClickEvent(Dictionary<Autodesk.Map.IM.Forms.TreeNode, ExtendedClickHandler> clickHandlers,
        Autodesk.Map.IM.Forms.TreeNode treeNode, Document document)
    {
        if (!clickHandlers.ContainsKey(treeNode))
        {
            clickHandlers.Add(treeNode,
                new ExtendedClickHandler(onClick: null, function: () =>
                {
                    TreeNodeHelper.OpenDialogOnNodeClick(treeNode, document);
                }));
        }

        clickHandlers[treeNode].StartTimer_Click(treeNode, EventArgs.Empty);
    }

    /// <summary>
    /// Outside Map no button is added, because digitizing needs Document.Map; the added button
    /// digitizes a light rope for the current record.
    /// </summary>
    public override void OnInitToolBar(object sender, ToolBarEventArgs e)
    {
        base.OnInitToolBar(sender, e);
        if (IsRunningInMap)
        {
            digitizeLightRopeButton = new ToolBarButton();
            e.ToolBar.Buttons.Add(digitizeLightRopeButton, "LineString",
                Properties.Resources.LightDialogPlugInDigitizeLightRopeButtonText);
            digitizeLightRopeButton.Click += DigitizeLightRope;
        }
    }
}
