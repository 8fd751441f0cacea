/*
 * Adds one entry to a document context menu when running in TopoExplorer. Clicking the entry runs
 * every topology of the document's connection through a TopologyStarter while a progress bar
 * counts the results. Before the run, if any topology is named "EL", the user must confirm a
 * warning. Failed results are collected as formatted strings, written to the log and summarised in
 * a single message box.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Windows;
using System.Reflection;
using System.Windows.Forms;
using Menu = Autodesk.Map.IM.Forms.Menu;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data.Util;
using BELDERIX.IM.DORVIVIO.BOXtools.Batch;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;
using BELDERIX.IM.API.MultiExecution;
using log4net;

namespace BELDERIX.IM.DORVIVIO.BOXtools.DocumentPlugins
{
    public sealed class AllTopologiesDocumentPlugIn : DocumentPlugIn
    {
        /// <summary>
        /// The menu type is given as an integer cast to the enum rather than as a named member.
        /// </summary>
        private const DocumentContextMenuType BoxToolsRegistryMenu = (DocumentContextMenuType)4001;

        private ILog logger;
        /// <summary>
        /// One item instance is kept for the plug-in's lifetime, so each InitMenus call reuses it
        /// instead of creating a new item.
        /// </summary>
        private MenuItem runAllTopologiesMenu = new MenuItem();

        public AllTopologiesDocumentPlugIn()
        {
            this.InitMenus += BoxToolsInitMenus;
            logger = LogManager.GetLogger(this.GetType());
        }
        
        public sealed override bool LicenseAvailable()
        {
            var boxtoolAssembly = this.GetType().Assembly;
            string product = boxtoolAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            var productName = BELDERIX.API.Core.Products.ProductManager.GetInstance().GetProductByName(product)?.Title;
            
            return IM.API.Licensing.LicenseManager.GetInstance().ActivateLicenseV4(boxtoolAssembly, productName, Resources.genModulName);
        }
        
        private void BoxToolsInitMenus(object sender, MenusEventArgs e)
        {
            // In other products no menu entry is added, so the run cannot be started from here.
            if(ProductInfo.CurrentlyRunning == Product.TopoExplorer)
            {
                Menu menuRegistry = e.Menus.Item(BoxToolsRegistryMenu);
                runAllTopologiesMenu.Text = Resources.BoxToolsDocumentPlugInAllTopologiesStart;
                // The handler is removed before it is added, so repeated InitMenus calls for this
                // same menu item run the topologies once per click.
                runAllTopologiesMenu.Click -= RunAllTopologies;
                runAllTopologiesMenu.Click += RunAllTopologies;

                menuRegistry.MenuItems.Add(runAllTopologiesMenu);
            }            
        }

        private void RunAllTopologies(object sender, MenuItemClickEventArgs e)
        {
            // True as soon as one topology passes IsExtended. If the user then declines, nothing
            // is run.
            if (Document.Connection.Topologies.Where(IsExtended).Any())
            {
                if (!UserPermissionGivenForTopologyWarning())
                {
                    return;
                }
            }
            
            // The same status object is passed both directly and wrapped in a
            // StatusDisplaySequence.
            var statusWindow = new DummyStatusDisplay();
            var starter = new TopologyStarter(Document.Connection, statusWindow, new StatusDisplaySequence(statusWindow));
            var errors = new List<string>();
            using (var executionHandler = new MultiExecutionHandler(false))
            {
                TopologyList topologies = Document.Connection.Topologies;
                // The bar's maximum is the topology count, and each yielded result advances it by
                // one. For example, 5 topologies with one result each step the bar from 1 to 5.
                int maxValue = topologies.Count;
                executionHandler.RunProgressBar(Resources.AllTopologiesDocumentPlugInProgressBarStart, maxValue);

                int count = 0;
                // The results are consumed inside the using block, so the progress handler is
                // disposed only after the last one. Errors are logged and reported afterwards.
                foreach (var result in starter.Run(topologies))
                {
                    count++;
                    executionHandler.SetProgressBarValue(count);
                        
                    if (!result.Successful)
                    {
                        AddTopologyStarterResultError(errors, result);
                    }
                }
            }
                
            LogErrors(errors);
            InformUser(errors);
        }

        private void InformUser(List<string> errors)
        {
            // An empty list means every result reported success.
            if (errors.Count == 0)
            {
                Document.ApplicationObject.MessageBox(Resources.AllTopologiesDocumentPlugInAllSuccessful,
                    Resources.AllTopologiesDocumentPlugInMessageBoxTitle, MessageBoxIcon.Information);
            }
            else
            {
                Document.ApplicationObject.MessageBox(Resources.AllTopologiesDocumentPlugInErrorsInformation,
                    Resources.AllTopologiesDocumentPlugInMessageBoxTitle, MessageBoxIcon.Error);
            }
        }
        
        private void LogErrors(List<string> errors)
        {
            foreach (var error in errors)
            {
                logger.Error(error);
            }
        }

        private static void AddTopologyStarterResultError(List<string> errors, TopologyStarterResult starterResult)
        {
            // A missing topology name is shown as "-", and the result's messages are joined with
            // CRLF into one entry.
            errors.Add(string.Format(Resources.ErrorTopologieStarter, 
                starterResult.TopologyName ?? "-",
                starterResult.StartDateTime, 
                string.Join("\r\n", starterResult.Messages)));
        }

        private bool IsExtended(Topology topology)
        {
            // Exact, case-sensitive comparison with the name.
            return topology.Name == "EL";
        }

        private static bool UserPermissionGivenForTopologyWarning()
        {
            // Only Yes returns true. Choosing No or closing the box counts as a refusal.
            return System.Windows.MessageBox.Show(Resources.BoxToolsDocumentPlugInRunAllTopologiesWarningQuestion, 
                Resources.BoxToolsDocumentPlugInRunAllTopologiesMessageBoxTitle, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes;
        }
    }
}
