/*
 * Adds a connect button to the toolbar of the node and section dialogs of the static and hydraulic
 * networks. The button links the feature shown in the current dialog to the one shown in the
 * dialog of the opposite class. OnInitToolBar picks the opposite feature class and the logical
 * topology from the dialog name and stores them in fields that the click handler reads later. On a
 * click, the handler checks that both dialogs are in read mode, writes one link in a topology
 * transaction and then opens the connectivity fly-in on the source feature.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ToolBarButton = Autodesk.Map.IM.Forms.ToolBarButton;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.LogicalTopology.FeatureRules.FlyIn;
using Autodesk.Map.IM.LogicalTopology.OnlineMode;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.DistrictHeating.Properties;

namespace BELDERIX.IM.CH.DistrictHeating
{
    public class LogicalTopoDlgPlugin : DialogPlugIn
    {
        /// <summary>
        /// A single button instance is kept per plugin. OnInitToolBar adds it to the toolbar and
        /// attaches its click handler.
        /// </summary>
        public ToolBarButton btnConnTopo = new ToolBarButton();
        private FeatureClass targetfc;
        private LogicalTopology topology;

        public sealed override bool LicenseAvailable()
        {
            var moduleAssembly = GetType().Assembly;
            var productName = moduleAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            
            return LicenseManager.GetInstance().ActivateLicenseV4(moduleAssembly, productTitle, Resources.genModulName, false, false);
        }
        
        public override void OnInitToolBar(object sender, ToolBarEventArgs e)
        {
            // The handler is replaced on every toolbar init, so repeated inits keep a single one.
            btnConnTopo.Click -= btnConnTopo_Click;
            btnConnTopo.Click += btnConnTopo_Click;

            // Each case pairs a node dialog with its section class, or a section dialog with its
            // node class, inside the same network topology. DH_STATIC_* dialogs use DH_STAT and
            // DH_HYDRAULIC_* dialogs use DH_HYDR. Any other dialog name adds no button and leaves
            // targetfc and topology unchanged.
            switch (Dialog.Name)
            {
                case "DH_STATIC_NODE":
                    e.ToolBar.Buttons.Add(btnConnTopo, "ConnectFeatures", Resources.TopoConnToSection);
                    targetfc = Document.Connection.FeatureClasses["DH_STATIC_SECTION"];
                    topology = (LogicalTopology)Document.Connection.Topologies["DH_STAT"];
                    break;
                case "DH_STATIC_SECTION":
                    e.ToolBar.Buttons.Add(btnConnTopo, "ConnectFeatures", Resources.TopoConnToNode);
                    targetfc = Document.Connection.FeatureClasses["DH_STATIC_NODE"];
                    topology = (LogicalTopology)Document.Connection.Topologies["DH_STAT"];
                    break;
                case "DH_HYDRAULIC_NODE":
                    e.ToolBar.Buttons.Add(btnConnTopo, "ConnectFeatures", Resources.TopoConnToSection);
                    targetfc = Document.Connection.FeatureClasses["DH_HYDRAULIC_SECTION"];
                    topology = (LogicalTopology)Document.Connection.Topologies["DH_HYDR"];
                    break;
                case "DH_HYDRAULIC_SECTION":
                    e.ToolBar.Buttons.Add(btnConnTopo, "ConnectFeatures", Resources.TopoConnToNode);
                    targetfc = Document.Connection.FeatureClasses["DH_HYDRAULIC_NODE"];
                    topology = (LogicalTopology)Document.Connection.Topologies["DH_HYDR"];
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Depends on OnInitToolBar having set targetfc and topology first. Both this dialog and
        /// the dialog of the target class must be in read mode. If either is not, a warning naming
        /// both dialog captions is shown and nothing is linked.
        /// </summary>
        private void btnConnTopo_Click(object sender, EventArgs e)
        {
            var masterDialog = Document.Dialogs.Item(targetfc);
            
            if (Dialog.Mode != DialogMode.Read || masterDialog.Mode != DialogMode.Read)
            {
                MessageBox.Show(string.Format(Resources.TopoConnPrerequisites, Dialog.Caption, masterDialog.Caption), Resources.TopoConnect, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The source is the current record in this dialog and the target is the current record
            // in the opposite dialog. From a DH_STATIC_NODE dialog the link therefore runs from
            // node to section, and from a DH_STATIC_SECTION dialog it runs from section to node.
            var cFrom = Dialog.FeatureClass.GetFeature(Dialog.Record.Fid());
            var cTo = masterDialog.FeatureClass.GetFeature(masterDialog.Record.Fid());
            ConnectFeatures(cFrom, cTo);
            ShowConnectionManager(cFrom);
        }

        private void ConnectFeatures(Feature fromFeature, Feature toFeature)
        {
            // Looks up both features as topology features by feature id and feature-class id. It
            // adds one link flowing from the first toward the second and commits it with SaveToDb
            // before disposing the transaction.
            var tr = new TopologyTransaction(Document.Connection, topology);

            var fromTF = tr.GetTopologyFeature(fromFeature.FID, fromFeature.FeatureClass.ID);
            var toTF = tr.GetTopologyFeature(toFeature.FID, toFeature.FeatureClass.ID);

            tr.AddLink(fromTF, toTF, LogicalTopology.Flow.FlowsToward);
            tr.SaveToDb();
            tr.Dispose();
        }

        private void ShowConnectionManager(Feature feature)
        {
            // Opens the connectivity fly-in only if that plugin is loaded in the document. If it
            // is not, the link is still saved and nothing more happens.
            var plugin = Document.PlugIns.Item(typeof(ConnectivityFlyInDesktop));
            if (plugin != null)
            {
                var fm = (ConnectivityFlyInDesktop) plugin.PlugInObject;
                fm.ShowFlyIn(feature);
            }
        }
    }
}
