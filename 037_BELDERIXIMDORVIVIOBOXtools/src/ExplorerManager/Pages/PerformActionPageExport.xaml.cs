/*
 * Writes the connection's tree-explorer groups (the profiles) to an indented UTF-8 XML file at the
 * wizard's Path. PerformAutomaticTask exports either every group or only the group whose name
 * equals Action, and both branches write the same layout: a root ExplorerProfileConfigFile element
 * with a Version attribute, one Profile element per exported group holding TreeGroupDefs and
 * TreeItems, and then a single NodeTypeDefinitions list. Progress goes through the status
 * display's Maximum and Value. GetItemType turns node-type strings into an item-type label for
 * items that are not feature classes. On success the data object is marked as closable without
 * prompting, and the buttons are changed on the page's dispatcher.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Explorer;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Forms.WpfControls.Wizard.Pages;
using BELDERIX.IM.DORVIVIO.BOXtools.ExplorerManager;
using System;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ExplorerManager.Pages
{
    /// <summary>PerformActionPage for Explorer-Manager profile transfer.</summary>
    /// <remarks>
    /// This wizard page controls the export of Excplorer-Manager profiles .</remarks>
    public partial class PerformActionPageExport : AutomaticWizardPage
    {
        /// <summary>Creates an instance of the PerformActionPageExport class.</summary>
        public PerformActionPageExport()
        {
            this.InitializeComponent();
        }

        /// <summary>Initializes the UI according to the users selections. Overrides the WizardPage InitUI method.</summary>
        public override void InitUI()
        {
            // Cancel support is turned on before the base initialisation runs. Cancellation is
            // only checked after the whole export has finished, so it never interrupts the
            // writing.
            base.IsCancelSupported = true;
            base.InitUI();
        }

        /// <summary>Performs the export of Explorer-Manager profiles.
        /// </summary>
        /// <param name="dataContext">The DataContext object, containing all users selections made in previous wizard steps.</param>
        /// <param name="status">An instance of IStatusDisplay, this can be used to report the progress.</param>
        public override TaskResult PerformAutomaticTask(object dataContext, IStatusDisplay status)
        {
            Thread.Sleep(50);
            WizardDataObject dataObject = (WizardDataObject)dataContext;
            // Action must not be null here, because Equals is called on it. Only the exact
            // all-profiles resource string selects the full export; any other value is treated as
            // the name of one profile.
            if (dataObject.Action.Equals(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.AllProfileActionString))
            {
                this.PerformAllProfiles(dataObject, status);
            }
            else
            {
                this.PerformSingleProfiles(dataObject, status);
            }
            // This check comes after the export, so the file has already been written when
            // cancellation is logged and the task returns a retryable failure.
            if (status.IsCancelRequested())
            {
                this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.CancelledLogMessage, LogMessageType.Info);
                return TaskResult.FailureAllowRetry;
            }
            this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.SuccessfulLogMessage, LogMessageType.Info);
            // Setting CanCloseSilently and rebuilding the buttons happen only on the success path.
            dataObject.CanCloseSilently = true;
            // BeginInvoke queues ConfigureButtons onto the page's dispatcher without waiting for
            // it, so the controller calls run on the thread that owns the page.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new GenericDelegate(this.ConfigureButtons));
            return TaskResult.SuccessAllowNext;
        }

        private void PerformAllProfiles(WizardDataObject dataObject, IStatusDisplay status)
        {
            // The step count is one step for the file header, one per group and one for
            // completion. Example: with 3 groups, Maximum is 5, and Value reaches 5 after the
            // header increment, three group increments and the final one.
            int stepCount = 2;
            foreach (TreeGroup treeGroup in dataObject.Document.Connection.TreeExplorer.Groups)
            {
                stepCount++;
            }
            status.Maximum = stepCount;
            status.Status = BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ExportExplorerProfileMessage;
            this.AddLogMessage(string.Format(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.CreateXmlFileMessage, dataObject.Path), LogMessageType.Success);
            // This is only a warning, because constructing XmlTextWriter with a file name creates
            // the file or overwrites an existing one.
            if (File.Exists(dataObject.Path))
            {
                this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.OverrideXmlFileMessage, LogMessageType.Warning);
            }
            XmlTextWriter xmlTextWriter = new XmlTextWriter(dataObject.Path, System.Text.Encoding.UTF8);
            xmlTextWriter.Formatting = Formatting.Indented;
            xmlTextWriter.WriteStartDocument();
            xmlTextWriter.WriteStartElement("ExplorerProfileConfigFile");
            xmlTextWriter.WriteAttributeString("Version", BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.XMLFileVersion);
            status.Value++;
            // Every group becomes one Profile element, in the order the Groups collection yields
            // them.
            foreach (TreeGroup actGroup in dataObject.Document.Connection.TreeExplorer.Groups)
            {
                this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ExportSingleProfileMessage + actGroup.Name, LogMessageType.Info);
                xmlTextWriter.WriteStartElement("Profile");
                xmlTextWriter.WriteElementString("Name", actGroup.Name);
                xmlTextWriter.WriteStartElement("TreeGroupDefs");
                // Each definition is written with its own ID, its GroupID, its DefinitionID (as
                // DefID) and its Priority (as Prio).
                foreach (TreeGroupDef treeGroupDef in actGroup.GroupDefs)
                {
                    xmlTextWriter.WriteStartElement("TreeGroupDef");
                    xmlTextWriter.WriteElementString("ID", treeGroupDef.ID.ToString());
                    xmlTextWriter.WriteElementString("GroupID", treeGroupDef.GroupID.ToString());
                    xmlTextWriter.WriteElementString("DefID", treeGroupDef.DefinitionID.ToString());
                    xmlTextWriter.WriteElementString("Prio", treeGroupDef.Priority.ToString());
                    xmlTextWriter.WriteEndElement();
                }
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteStartElement("TreeItems");
                // This second pass over the same GroupDefs places all TreeGroupDef elements before
                // all TreeItem elements. Each item's GroupDefID written below links it back to its
                // definition.
                foreach (TreeGroupDef treeGroupDef in actGroup.GroupDefs)
                {
                    foreach (TreeItem treeItem in treeGroupDef.Items)
                    {
                        // The label starts as "FeatureClass". For an item whose IsFeatureClass is
                        // true, GetItemType is never called, so the label stays at this value.
                        string itemType = "FeatureClass";
                        xmlTextWriter.WriteStartElement("TreeItem");
                        xmlTextWriter.WriteElementString("Key", treeItem.Key.ToString());
                        // A null Name or Caption is written as an empty element rather than being
                        // left out.
                        xmlTextWriter.WriteElementString("Name", treeItem.Name ?? string.Empty);
                        xmlTextWriter.WriteElementString("Caption", treeItem.Caption ?? string.Empty);
                        xmlTextWriter.WriteStartElement("NodeTypes");
                        string[] nodeTypesAsStringArray = treeItem.NodeTypesAsStringArray;
                        // For non-feature-class items the first recognised node type sets ItemType;
                        // all node types are still written. If none is recognised,
                        // ItemType ends up "unknow".
                        for (int i = 0; i < nodeTypesAsStringArray.Length; i++)
                        {
                            string nodeType = nodeTypesAsStringArray[i];
                            xmlTextWriter.WriteElementString("NodeType", nodeType);
                            // Example: for a non-feature-class item with node types "X", then the
                            // Domain type, then the Topic type, "X" gives "unknow" and Domain
                            // gives "Domain". From then on the condition is false, so Topic is
                            // written as a NodeType but does not change the label.
                            if (!treeItem.IsFeatureClass && (itemType.Equals("FeatureClass") || itemType.Equals("unknow")))
                            {
                                itemType = this.GetItemType(itemType, nodeType);
                            }
                        }
                        xmlTextWriter.WriteEndElement();
                        // ItemType is written only after NodeTypes is closed, because its value
                        // depends on every node type the loop has seen.
                        xmlTextWriter.WriteElementString("ItemType", itemType);
                        xmlTextWriter.WriteElementString("StatementID", treeItem.StatementID.ToString());
                        xmlTextWriter.WriteElementString("CategoryID", treeItem.CategoryID.ToString());
                        xmlTextWriter.WriteElementString("GroupDefID", treeItem.GroupDefID.ToString());
                        xmlTextWriter.WriteElementString("WhereClause", treeItem.WhereClause ?? string.Empty);
                        xmlTextWriter.WriteEndElement();
                    }
                }
                // These two calls close TreeItems and then Profile, which balances the elements
                // opened at the start of this group.
                xmlTextWriter.WriteEndElement();
                xmlTextWriter.WriteEndElement();
                status.Value++;
            }
            // One NodeTypeDefinitions block follows all profiles. It lists every node type of the
            // tree explorer, with the type's ID written as Key, whichever profiles were exported.
            xmlTextWriter.WriteStartElement("NodeTypeDefinitions");
            foreach (TreeNodeType treeNodeType in dataObject.Document.Connection.TreeExplorer.NodeTypes)
            {
                xmlTextWriter.WriteStartElement("NodeTypeDefinition");
                xmlTextWriter.WriteElementString("Key", treeNodeType.ID.ToString());
                xmlTextWriter.WriteElementString("Name", treeNodeType.Name);
                xmlTextWriter.WriteEndElement();
            }
            xmlTextWriter.WriteEndElement();
            status.Status = BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.CompletingExportMessage;
            // The root element is still open at this point. XmlTextWriter closes open elements
            // when Close is called, which completes the document and releases the file.
            xmlTextWriter.Flush();
            xmlTextWriter.Close();
            status.Value++;
        }

        /// <summary>
        /// GetItemType compares the node type against four exact context-menu type strings and one
        /// substring test, and returns the first match. It returns "unknow" when nothing matches or
        /// when actType is neither "FeatureClass" nor "unknow". Example: for
        /// "Autodesk.Map.IM.Forms.DocumentContextMenuType.Topology", it returns "Topology".
        /// </summary>
        private string GetItemType(string actType, string actNodeType)
        {
            string result = "unknow";
            if (actType.Equals("FeatureClass") || actType.Equals("unknow"))
            {
                if (actNodeType.Equals("Autodesk.Map.IM.Forms.DocumentContextMenuType.Topic"))
                {
                    return "Topic";
                }
                if (actNodeType.Equals("Autodesk.Map.IM.Forms.DocumentContextMenuType.Domain"))
                {
                    return "Domain";
                }
                if (actNodeType.Equals("Autodesk.Map.IM.Forms.DocumentContextMenuType.LabelDefinition"))
                {
                    return "LabelDefinition";
                }
                if (actNodeType.Equals("Autodesk.Map.IM.Forms.DocumentContextMenuType.Topology"))
                {
                    return "Topology";
                }
                // Intersection types are matched by substring rather than by equality, so any node
                // type that contains this name counts as an intersection.
                if (actNodeType.IndexOf("Autodesk.Map.IM.Data.IntersectionType") >= 0)
                {
                    return "Intersection";
                }
            }
            return result;
        }

        /// <summary>
        /// This method writes the same layout as the full export but keeps only the groups whose
        /// name equals Action. Maximum is fixed at 3: the header, one matched group, and
        /// completion. If no group matches, the file holds an empty root plus NodeTypeDefinitions,
        /// and Value ends at 2.
        /// </summary>
        private void PerformSingleProfiles(WizardDataObject dataObject, IStatusDisplay status)
        {
            status.Maximum = 3;
            status.Status = BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ExportSingleProfileMessage;
            this.AddLogMessage(string.Format(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.CreateXmlFileMessage, dataObject.Path), LogMessageType.Success);
            if (File.Exists(dataObject.Path))
            {
                this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.OverrideXmlFileMessage, LogMessageType.Warning);
            }
            XmlTextWriter xmlTextWriter = new XmlTextWriter(dataObject.Path, System.Text.Encoding.UTF8);
            xmlTextWriter.Formatting = Formatting.Indented;
            xmlTextWriter.WriteStartDocument();
            xmlTextWriter.WriteStartElement("ExplorerProfileConfigFile");
            xmlTextWriter.WriteAttributeString("Version", BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.XMLFileVersion);
            status.Value++;
            foreach (TreeGroup treeGroup in dataObject.Document.Connection.TreeExplorer.Groups)
            {
                // The == operator compares the names ordinally and case-sensitively. Every group
                // with a matching name is written, so duplicate names produce several Profile
                // elements.
                if (treeGroup.Name == dataObject.Action)
                {
                    this.AddLogMessage(BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ExportSingleProfileMessage + treeGroup.Name, LogMessageType.Info);
                    xmlTextWriter.WriteStartElement("Profile");
                    xmlTextWriter.WriteElementString("Name", treeGroup.Name);
                    xmlTextWriter.WriteStartElement("TreeGroupDefs");
                    foreach (TreeGroupDef treeGroupDef in treeGroup.GroupDefs)
                    {
                        xmlTextWriter.WriteStartElement("TreeGroupDef");
                        xmlTextWriter.WriteElementString("ID", treeGroupDef.ID.ToString());
                        xmlTextWriter.WriteElementString("GroupID", treeGroupDef.GroupID.ToString());
                        xmlTextWriter.WriteElementString("DefID", treeGroupDef.DefinitionID.ToString());
                        xmlTextWriter.WriteElementString("Prio", treeGroupDef.Priority.ToString());
                        xmlTextWriter.WriteEndElement();
                    }
                    xmlTextWriter.WriteEndElement();
                    xmlTextWriter.WriteStartElement("TreeItems");
                    foreach (TreeGroupDef treeGroupDef in treeGroup.GroupDefs)
                    {
                        foreach (TreeItem treeItem in treeGroupDef.Items)
                        {
                            string itemType = "FeatureClass";
                            xmlTextWriter.WriteStartElement("TreeItem");
                            xmlTextWriter.WriteElementString("Key", treeItem.Key.ToString());
                            xmlTextWriter.WriteElementString("Name", treeItem.Name ?? string.Empty);
                            xmlTextWriter.WriteElementString("Caption", treeItem.Caption ?? string.Empty);
                            xmlTextWriter.WriteStartElement("NodeTypes");
                            string[] nodeTypesAsStringArray = treeItem.NodeTypesAsStringArray;
                            for (int i = 0; i < nodeTypesAsStringArray.Length; i++)
                            {
                                string nodeType = nodeTypesAsStringArray[i];
                                xmlTextWriter.WriteElementString("NodeType", nodeType);
                                if (!treeItem.IsFeatureClass && (itemType.Equals("FeatureClass") || itemType.Equals("unknow")))
                                {
                                    itemType = this.GetItemType(itemType, nodeType);
                                }
                            }
                            xmlTextWriter.WriteEndElement();
                            xmlTextWriter.WriteElementString("ItemType", itemType);
                            xmlTextWriter.WriteElementString("StatementID", treeItem.StatementID.ToString());
                            xmlTextWriter.WriteElementString("CategoryID", treeItem.CategoryID.ToString());
                            xmlTextWriter.WriteElementString("GroupDefID", treeItem.GroupDefID.ToString());
                            xmlTextWriter.WriteElementString("WhereClause", treeItem.WhereClause ?? string.Empty);
                            xmlTextWriter.WriteEndElement();
                        }
                    }
                    xmlTextWriter.WriteEndElement();
                    xmlTextWriter.WriteEndElement();
                    status.Value++;
                }
            }
            xmlTextWriter.WriteStartElement("NodeTypeDefinitions");
            foreach (TreeNodeType treeNodeType in dataObject.Document.Connection.TreeExplorer.NodeTypes)
            {
                xmlTextWriter.WriteStartElement("NodeTypeDefinition");
                xmlTextWriter.WriteElementString("Key", treeNodeType.ID.ToString());
                xmlTextWriter.WriteElementString("Name", treeNodeType.Name);
                xmlTextWriter.WriteEndElement();
            }
            xmlTextWriter.WriteEndElement();
            status.Status = BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.CompletingExportMessage;
            xmlTextWriter.Flush();
            xmlTextWriter.Close();
            status.Value++;
        }

        /// <summary>
        /// After a successful run, the cancel button is renamed to the close caption and the links
        /// back to earlier pages are disabled.
        /// </summary>
        private void ConfigureButtons()
        {
            base.Controller.RenameButton("CancelButton", BELDERIX.IM.DORVIVIO.BOXtools.Properties.Resources.ButtonClose);
            base.Controller.DisablePreviousNavigationLinks();
        }
    }
}
