/*
 * Shows the road signs linked to the current record in a tree and lets the user digitize new
 * linked signs in the map. The constructor wires Load, RecordChecking and InitToolBar. Load finds
 * the tree control, and each RecordChecking rebuilds the tree by scanning five road-sign feature
 * classes for features whose FID_RS_ROAD_SIGN equals the record's FID. The toolbar buttons call
 * Digitize for the point, line or area class. Digitize writes the record's FID into every new
 * feature, which is the same link the tree reads. A license check is made through the assembly's
 * product attribute.
 */
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Streetmanagement.Functions;
using BELDERIX.IM.CH.Streetmanagement.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;

namespace BELDERIX.IM.CH.Streetmanagement.DialogPlugins
{
    public class SmRsRoadSignDialogPluigIn : DialogPlugIn
    {
        /// <summary>
        /// Set in the constructor only when the running product is WorkflowDesigner; while it stays
        /// false, InitToolBar adds no digitizing buttons.
        /// </summary>
        bool isMapConnected = false;
        /// <summary>
        /// API name of the tree control; Load stores the control in tvRoadSign only if the form
        /// contains a control with this name.
        /// </summary>
        private const string tvRoadSignName = "$APITVROADSIGN";
        private TreeView tvRoadSign;
        private MapSelectInfoControl selector;

        public SmRsRoadSignDialogPluigIn()
        {
            Load += SmRsRoadSignDialogPluigIn_Load;
            RecordChecking += SmRsRoadSignDialogPluigIn_RecordChecking;
            InitToolBar += SmRsRoadSignDialogPluigIn_InitToolBar;
            // Passes the street helper's SelectFromMap, the SM_ST_STREET class and its FID_STREET
            // attribute to the map-selection control.
            selector = new MapSelectInfoControl(this, BELDERIX.IM.CH.Streetmanagement.Helper.SmStStreetHelper.SelectFromMap, "SM_ST_STREET", "FID_STREET");
            if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.WorkflowDesigner)
            {
                isMapConnected = true;
            }
        }

        /// <summary>
        /// Reads the product name from the assembly's AssemblyProductAttribute and looks it up in
        /// the product manager. It then asks the license manager to activate the license for that
        /// product title and the module name. If no product matches, the ?. operator passes a null
        /// title.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var appProduct = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var product = ProductManager.GetInstance().GetProductByName(appProduct)?.Title;
            return LicenseManager.GetInstance()
                .ActivateLicenseV4(assembly, product, Resources.genModulName);
        }

        private void SmRsRoadSignDialogPluigIn_Load(object sender, EventArgs e)
        {
            // The lookup is guarded, so a form without the tree control still loads.
            if (Functions.DialogExtensions.CheckIsControlOnForm(this, tvRoadSignName))
            {
                tvRoadSign = Dialog.Controls.ApiItem(tvRoadSignName) as TreeView;
            }
        }

        private void SmRsRoadSignDialogPluigIn_RecordChecking(object sender, RecordCheckingEventArgs e)
        {
            // The tree is rebuilt on every record check, so it always shows the links of the
            // record now being checked.
            FillTreeView();
        }

        private void SmRsRoadSignDialogPluigIn_InitToolBar(object sender, ToolBarEventArgs e)
        {
            if (!isMapConnected)
            {
                return;
            }

            // Each button maps to one feature class and geometry type through Point_Click,
            // Line_Click and Area_Click.
            var pointButton = new ToolBarButton();
            pointButton.PictureFile = "Point";
            pointButton.Text = Resources.SmRsRoadSignDialogPluigIn_SmRsRoadSignDialogPluigIn_InitToolBar_PunktEDigitalisieren;
            pointButton.Click += Point_Click;
            var lineButton = new ToolBarButton();
            lineButton.PictureFile = "LineString";
            lineButton.Text = Resources.SmRsRoadSignDialogPluigIn_SmRsRoadSignDialogPluigIn_InitToolBar_LinieNDigitalisieren;
            lineButton.Click += Line_Click;
            var areaButton = new ToolBarButton();
            areaButton.PictureFile = "CompoundPolygon";
            areaButton.Text = Resources.SmRsRoadSignDialogPluigIn_SmRsRoadSignDialogPluigIn_InitToolBar_FlächeNDigitalisieren;
            areaButton.Click += Area_Click;
            e.ToolBar.Buttons.Add(pointButton);
            e.ToolBar.Buttons.Add(lineButton);
            e.ToolBar.Buttons.Add(areaButton);
        }

        /// <summary>
        /// Builds a root node with one child per feature class. Each linked feature becomes a
        /// grandchild. For example, if features 5 and 9 of the point class point to this record,
        /// the point node gets two children and holds FIDs 5 and 9.
        /// </summary>
        private void FillTreeView()
        {
            var root = new TreeViewDataNode();
            root.NodeText = Resources.SmRsRoadSignDialogPluigIn_FillTreeView_LinkedRoadSigns;

            var fid = Dialog.Record.Fid();
            foreach (var fcName in GetFeatureClasses())
            {
                var fc = Document.Connection.FeatureClasses.Get(fcName);
                var node = new TreeViewDataNode();
                node.NodeText = fc.Caption;
                root.AddChild(node);

                var linkedItems = GetLinkedItems(fc, fid);
                if (!linkedItems.Any())
                {
                    // When nothing is linked, the class node's FID list receives the feature class
                    // ID instead of a feature FID.
                    node.AddFid(fc.ID);
                }
                else
                {
                    foreach (var item in linkedItems)
                    {
                        var itemNode = new TreeViewDataNode();
                        itemNode.NodeText = item.Value;
                        itemNode.AddFid(item.Key);
                        node.AddChild(itemNode);
                        // Every linked FID goes onto its own node and also onto the class node, so
                        // the class node collects all FIDs of its children.
                        node.AddFid(item.Key);
                    }
                }
            }

            // CreateClickEvent is handed over as the callback that the tree uses for node clicks.
            tvRoadSign.FillTreeView(root, CreateClickEvent, Document);
        }

        /// <summary>
        /// The list order sets the order of the class nodes. Only the P, L and A classes have
        /// digitize buttons.
        /// </summary>
        private IEnumerable<string> GetFeatureClasses()
        {
            return new List<string>
            {
                "SM_RS_ROAD_SIGN_P",
                "SM_RS_ROAD_SIGN_L",
                "SM_RS_ROAD_SIGN_CA",
                "SM_RS_ROAD_SIGN_A",
                "SM_RS_ROAD_SIGN_T"
            };
        }

        /// <summary>
        /// Loads every feature of the class and keeps those whose FID_RS_ROAD_SIGN equals fid. The
        /// result is keyed by feature FID with display text from GetText. It is empty when nothing
        /// matches.
        /// </summary>
        public Dictionary<long, string> GetLinkedItems(FeatureClass fc, long fid)
        {
            var features = new Dictionary<long, string>();
            fc.GetFeatures().Where(item =>
            {
                return item.Attributes["FID_RS_ROAD_SIGN"].ValueLong == fid;
            }).ToList().ForEach(item => features.Add(item.FID, GetText(item, fc)));
            return features;
        }

        private string GetText(Feature item, FeatureClass fc)
        {
            // Funktioniert aktuell nur für ROAD_SIGN_P
            try
            {
                // Any failure in this block, such as a missing attribute, domain or entry, sends
                // control to the fallback.
                var key = item.Attributes["ID_MARK_TYPE"].ValueLong;
                string type = Document.Connection.Domains["SM_RS_MARK_TYPE_TBD"].Entries[key].Value;
                // For a domain value "X" and FID 42 this gives "X (42)".
                return $"{type} ({item.FID})";
            }
            catch
            {
                // The fallback builds a converter for just this one class, using the default
                // conversion, and formats the feature with it.
                var func = UserFriendlyStringConverterFactory.CreateDefaultConvertFunction(fc, false);
                var converter = new UserFriendlyStringConverterFactory(new List<KeyValuePair<FeatureClass, Func<Feature, string>>>
                {
                    new KeyValuePair<FeatureClass, Func<Feature, string>>(fc, func)
                });

                return item.ToUserFriendlyString(converter);
            }
        }

        /// <summary>
        /// Keeps one ClickHandler per tree node, so repeated clicks reuse the handler created on
        /// the first click. Each click goes to that handler, whose action opens the dialog for the
        /// node.
        /// </summary>
        private void CreateClickEvent(Dictionary<TreeNode, ClickHandler> clickHandlers, TreeNode treeNode, Document document)
        {
            if (!clickHandlers.ContainsKey(treeNode))
            {
                clickHandlers.Add(treeNode, new ClickHandler(null, () =>
                {
                    treeNode.OpenDialogOnNodeClick(document);
                }));
            }

            clickHandlers[treeNode].StartTimer_Click(treeNode, EventArgs.Empty);
        }

        private void Point_Click(object sender, EventArgs e)
        {
            var fc = Document.Connection.FeatureClasses["SM_RS_ROAD_SIGN_P"];
            Digitize(fc, FeatureClassType.Point);
        }

        private void Line_Click(object sender, EventArgs e)
        {
            var fc = Document.Connection.FeatureClasses["SM_RS_ROAD_SIGN_L"];
            Digitize(fc, FeatureClassType.Sequence);
        }

        private void Area_Click(object sender, EventArgs e)
        {
            var fc = Document.Connection.FeatureClasses["SM_RS_ROAD_SIGN_A"];
            Digitize(fc, FeatureClassType.Area);
        }

        /// <summary>
        /// Lets the user digitize features of the given class and geometry type in the map. Each
        /// returned feature has its FID_RS_ROAD_SIGN set to the current record's FID and is saved
        /// through UpdateFeature, which takes the feature by ref. Any exception ends the loop;
        /// features updated before it stay saved.
        /// </summary>
        private void Digitize(FeatureClass fc, FeatureClassType type)
        {
            try
            {
                var features = Document.Map.DigitizeFeatures(fc, type, Resources.DigitizeInMap);
                foreach (var item in features)
                {
                    item.Attributes["FID_RS_ROAD_SIGN"].Value = Dialog.Record.Fid();
                    var f = item;
                    fc.UpdateFeature(ref f);
                }
            }
            catch
            {
                // Abbruch der Digitalisierung.
            }
        }
    }
}
