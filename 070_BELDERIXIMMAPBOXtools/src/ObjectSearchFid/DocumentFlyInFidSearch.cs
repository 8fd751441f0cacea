/*
 * Provides a dockable fly-in that finds a map feature by its FID, either typed into the text box
 * or picked on the map, and shows it as a tree in a feature explorer. On load it registers the
 * GB_FIDSEARCH command and binds a UniversalController to the result tree. Both search paths end
 * in FillResultContainer, which rebuilds the controller's nodes and refreshes the explorer. The
 * last hit is kept in selectedFeature for ShowInfo_Click. The tree under a feature is built
 * recursively from its utility attribute feature and its child features, and a per-fill set of
 * FIDs stops repeats.
 */
using BELDERIX.API.Core.Products;
using BELDERIX.AC.API.Ribbons;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.API.Modules.Constants;
using BELDERIX.IM.MAP.BOXtools.Functions;
using BELDERIX.IM.MAP.BOXtools.Properties;
using Autodesk.Map.IM.CommandRegistry.API;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Util;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Desktop;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Forms.UserControls;
using Autodesk.Map.IM.Forms.UserControls.AcMapThemedControls;
using AcMapThemeUtilMgd;
using Autodesk.Map.IM.ImageResources.Tiff;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Utilities;
using System.Collections.Generic;
using System;
using System.Linq;
using System.Windows.Forms;
using BELDERIX.API.Core.ImageResources;
using System.Reflection;
using Product = Autodesk.Map.IM.Config.Product;

namespace BELDERIX.IM.MAP.BOXtools.ObjectSearchFid
{
    public class DocumentFlyInFidSearch : DocumentFlyIn
    {
        #region Members
        /// <summary>
        /// Supplies the placeholder nodes shown before the first search and when a search finds no
        /// feature.
        /// </summary>
        private readonly FeatureExplorerHelper featureExplorerHelper = new FeatureExplorerHelper();
        /// <summary>
        /// Resolves typed FIDs and map picks to features.
        /// </summary>
        private readonly MapObjects mapObject = new MapObjects();
        /// <summary>
        /// Last feature found by Search or picked on the map, read by ShowInfo_Click. A failed text
        /// search leaves it unchanged, while a map pick that resolves to nothing sets it to null.
        /// </summary>
        private Feature selectedFeature;

        // Registrierte Befehle
        private const string GB_COMMAND_FIDSEARCH = "GB_FIDSEARCH";

        /// <summary>
        /// Klick-Handler Verwaltung für das Ergebnis-TreeView.
        /// </summary>
        private readonly Dictionary<Autodesk.Map.IM.Forms.TreeNode, ClickHandler> resultTreeviewClickHandlers = new Dictionary<Autodesk.Map.IM.Forms.TreeNode, ClickHandler>();

        /// <summary>
        /// Drives ResultTreeView. It is created in DocumentFlyIn_Load, so every method that touches
        /// Nodes relies on Load having run first.
        /// </summary>
        private UniversalController featureController;

        #endregion Members

        #region Constructors

        /// <summary>
        /// Builds the designer controls, then sets the title texts and the fly-in name. These
        /// assignments come after InitializeComponent, so they replace whatever ApplyResources put
        /// there. Setup that uses Document runs in DocumentFlyIn_Load, which is hooked up here.
        /// </summary>
        public DocumentFlyInFidSearch()
        {
            InitializeComponent();
            // Scales the layout relative to the standard DPI, so the fly-in keeps its proportions
            // on high-DPI screens.
            AutoScaleDimensions = new System.Drawing.SizeF(ControlHiPPIHelper.StandardDPIX, ControlHiPPIHelper.StandardDPIY);
            AutoScaleMode = AutoScaleMode.Dpi;
            PerformLayout();

            Text = BELDERIX.IM.MAP.BOXtools.Properties.Resources.FidSearchTitel;
            fidSearchTitleLabel.Text = BELDERIX.IM.MAP.BOXtools.Properties.Resources.FidSearchTitel;
            Name = "BELDERIX.IM.MAP.BOXtools.ObjectSearchFid.FLYIN";

            Load += new System.EventHandler(DocumentFlyIn_Load);
        }

        #endregion Constructors

        /// <summary>
        /// Reads the product name from the assembly's AssemblyProduct attribute and looks up its
        /// title through ProductManager. It returns whether a license for that product and this
        /// module could be activated.
        /// </summary>
        public sealed override bool LicenseAvailable()
        {
            Assembly assembly = GetType().Assembly;
            string product = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            string productTitle = ProductManager.GetInstance().GetProductByName(product)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(assembly, productTitle, BELDERIX.IM.MAP.BOXtools.Properties.Resources.genModulName, false, false);
        }

        #region Event Handling

        /// <summary>
        /// Reinitialisierung beim Laden
        /// </summary>
        private void DocumentFlyIn_Load(object sender, EventArgs e)
        {
            RegisterCommand();

            // The controller gets an empty callback. It starts with the default no-object node, so
            // the tree is not blank before the first search.
            featureController = new UniversalController(Document, ResultTreeView, controller => { });
            featureController.Nodes.Add(featureExplorerHelper.GetDefauldNoObjectNodeInformation());

            // Enter in the FID box runs the same Search as the button.
            searchFidTextBox.KeyPress += CheckEnterKeyPress;

            // Map picking is offered only when running as Desktop; in any other product the choose
            // button is disabled.
            if (ProductInfo.CurrentlyRunning != Product.Desktop)
            {
                DisableMapButtons();
            }
        }

        /// <summary>
        /// Schließt das Element.
        /// </summary>
        public override void OnUnload(object sender, EventArgs e)
        {
            // Removes the GB_FIDSEARCH registration made on load; the success result is not used
            // here.
            UnregisterCommand();
        }

        /// <summary>
        /// Returns the FlyIn-Picture-File
        /// </summary>
        public override string PictureFile() => AcMapCurrentTheme.IsDarkTheme ? "BTFidSearch_dark_016.png" : "BTFidSearch_light_016.png";

        /// <summary>
        /// Sucht nach Objekt mith FID im Feld FID
        /// </summary>
        private void Search()
        {
            // Empty text does nothing: the tree and selectedFeature stay as they were.
            var searchText = searchFidTextBox.Text;
            if (!string.IsNullOrEmpty(searchText))
            {
                // A null result still goes to FillResultContainer, which then shows the
                // wrong-object node. Only a hit updates selectedFeature.
                var foundFeature = mapObject.SearchFeature(searchText);
                if (foundFeature != null)
                {
                    selectedFeature = foundFeature;
                    FillResultContainer(foundFeature);
                }
                else
                {
                    FillResultContainer(foundFeature);
                }
            }
        }

        /// <summary>
        /// Such Button, löst die suche nach FID aus
        /// </summary>
        private void Search_Click(object sender, EventArgs e)
        {
            Search();
        }

        /// <summary>
        /// Suchen auch per "Enter"-Taste auslösen.
        /// </summary>
        private void CheckEnterKeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter arrives as character 13, the value of Keys.Enter.
            if (e.KeyChar == (char)Keys.Enter)
            {
                Search();
            }
        }

        /// <summary>
        /// Aktiviert die Selektions Funktion auf der Karte
        /// </summary>
        private void ChooseInMap_Click(object sender, EventArgs e)
        {
            // Starts an interaction only while a map window is connected; otherwise the click is
            // ignored.
            if (IsMapConnected())
            {
                // InteractionChoose runs as the interaction callback.
                Application.Interaction(InteractionChoose);
            }
        }

        /// <summary>
        /// Auswahl direct auf der Karte.
        /// </summary>
        private void InteractionChoose(object sender, InteractionEventArgs e)
        {
            var document = Application.Documents.Active;

            // Without an active document a message box is shown and nothing else changes.
            if (document == null)
            {
                Application.MessageBox(BELDERIX.IM.MAP.BOXtools.Properties.Resources.norlavan00001msg, BELDERIX.IM.MAP.BOXtools.Properties.Resources.genModulName);
                return;
            }

            // ChooseFeature prompts the user to pick on the map. Only the picked feature is used,
            // and the other out values are discarded. A false result clears the FID box and the
            // tree.
            if (document.Map.ChooseFeature(BELDERIX.IM.MAP.BOXtools.Properties.Resources.FidSearchSelectObjectInMap, out var feature, out _, out _, out _))
            {
                // The picked feature is mapped to its attribute feature. If that yields null,
                // selectedFeature becomes null but the tree keeps its previous content.
                selectedFeature = mapObject.FindAttrFromGeomObject(feature);
                if (selectedFeature != null)
                {
                    FillResultContainer(selectedFeature);
                }
            }
            else
            {
                searchFidTextBox.Text = string.Empty;
                ClearResultContainer();
            }
        }

        /// <summary>
        /// Hier wird ein Automatischer FID eingegebene.
        /// </summary>
        private void FillResultContainer(Feature feature)
        {
            // Always starts from an empty tree, so a new result replaces the previous one.
            ClearResultContainer();

            if (feature == null)
            {
                featureController.Nodes.Add(featureExplorerHelper.GetDefaultWrongObjectNodeInformation());
            }
            else
            {
                // A fresh set is made for each fill, so de-duplication applies only within one
                // displayed tree.
                var alreadyAddedFeatures = new HashSet<long>();
                // Writes the FID back into the box, so a map pick also shows its FID there.
                searchFidTextBox.Text = feature.FID.ToString();

                featureController.Nodes.Add(ToNodeInformation(feature, alreadyAddedFeatures));
            }
            RefreshDataContainer();
        }

        /// <summary>
        /// Builds the node for a feature and then, recursively, its subnodes: the utility attribute
        /// feature first, then each child feature. It returns null for a null feature or for one
        /// whose FID is already in alreadyAddedFeatures, and callers drop null nodes. Example:
        /// utility feature 10 has attribute feature 20, and a child of 20 links back to 10. This
        /// gives 10 with subnode 20, and the second visit of 10 returns null, which also stops
        /// endless recursion.
        /// </summary>
        private INodeInformation ToNodeInformation(Feature feature, HashSet<long> alreadyAddedFeatures)
        {
            if (feature == null)
            {
                return null;
            }

            if (alreadyAddedFeatures.Contains(feature.FID))
            {
                // Achtung: Die Map API u.a. für Elektra benutzt zum verlinken der UTILITY_POINT FIDs bzw. FKs und umgekehrt.
                // D.h. ein UTILITY_POINT bekommt ein Feld für verlinkte UTILITY_POINT FKs und umgekehrt.
                // Daher überprüfen wir hier, dass der Utility Point nicht schon einmal dargestellt wurde oder wird.
                return null;
            }

            // The FID is recorded before descending, so any path back to this feature is cut off.
            alreadyAddedFeatures.Add(feature.FID);

            var nodeInformation = new FeatureNodeInformation(feature);
            if (feature.IsUtilityFeature())
            {
                // When the feature has no attribute FID, GetAttributeFeature returns the feature
                // itself. Its FID is already in the set, so no subnode is added.
                var attributeFeature = GetAttributeFeature(feature);
                var subNode = ToNodeInformation(attributeFeature, alreadyAddedFeatures);
                if (subNode != null)
                {
                    nodeInformation.GetSubnodes().Add(subNode);
                }
            }

            foreach (var childFeature in feature.ChildFeatures)
            {
                var childNode = ToNodeInformation(childFeature, alreadyAddedFeatures);
                if (childNode != null)
                {
                    nodeInformation.GetSubnodes().Add(childNode);
                }
            }

            return nodeInformation;
        }

        /// <summary>
        /// Loads the attribute feature linked to a utility feature, together with its attribute
        /// values. It returns the feature itself when the feature is not a utility feature or has
        /// no attribute FID.
        /// </summary>
        private Feature GetAttributeFeature(Feature forFeature)
        {
            if (forFeature.IsUtilityFeature())
            {
                var utilityAttributeFID = forFeature.GetUtilityAttributeFID();
                if (!utilityAttributeFID.HasValue)
                {
                    return forFeature;
                }

                // FirstOrDefault() gives null if no feature with the attribute FID is loaded; the FID is read a
                // second time here rather than from utilityAttributeFID.
                return Document.Connection.FeatureClasses.GetFeatures((IEnumerable<long>)new[] { forFeature.GetUtilityAttributeFID().Value }, loadAttributeValues: true).FirstOrDefault();
            }
            return forFeature;
        }

        /// <summary>
        /// Clear Container Ergebnis
        /// </summary>
        private void ClearResultContainer()
        {
            // Followed by a refresh, so the explorer shows the emptied node list.
            featureController.Nodes.Clear();
            RefreshDataContainer();
        }

        private void RefreshDataContainer()
        {
            featureController.RefreshExplorer();
        }

        /// <summary>
        /// Deaktiviert nach dem erkennen von 'ProductInfo.CurrentlyRunning == Product.Server' die Kartenbuttons
        /// </summary>
        private void DisableMapButtons()
        {
            // Called from DocumentFlyIn_Load whenever the running product is not Desktop. Only the
            // choose-in-map button is affected.
            chooseInMapButton.Enabled = false;
        }

        /// <summary>
        /// Überprüft, ob ein Kartenfenster verbunden ist
        /// </summary>
        /// <returns></returns>
        private bool IsMapConnected()
        {
            return Document.Map.IsConnected(false);
        }

        #endregion Event Handling

        #region Commandverwalung

        /// <summary>
        /// Exposes the command name, so the ribbon button can send the same command that this
        /// fly-in registers.
        /// </summary>
        public static class Commands
        {
            public static string FIDSearchCommand => GB_COMMAND_FIDSEARCH;
        }

        /// <summary>
        /// Registers GB_FIDSEARCH in two places: as an operation in a fixed command group through
        /// ICommandAdapter, and with ICommandRegistry under the document name. If either service is
        /// missing, nothing is registered. Both routes call DocumentFlyInFidSearch_Command.
        /// </summary>
        private void RegisterCommand()
        {
            var cmdReg = Document.ApplicationObject.Services.GetService(typeof(ICommandRegistry)) as ICommandRegistry;
            var cmdAdapter = Document.ApplicationObject.Services.GetService(typeof(ICommandAdapter)) as ICommandAdapter;
            if (cmdAdapter != null && cmdReg != null)
            {
                var cmdGroupGuid = new Guid("{9ECF2BEE-55CA-4C11-A301-0F319895627F}");
                var defs = new List<TBCommandAttribute>();
                defs.Add(new TBCommandAttribute(GB_COMMAND_FIDSEARCH, GB_COMMAND_FIDSEARCH, TBCommandFlags.Operation, cmdGroupGuid.ToString())
                {
                    CommandExecute = new CommandExecute(DocumentFlyInFidSearch_Command)
                });
                cmdAdapter.AddCommandToMap(defs);
                cmdReg.Register(GB_COMMAND_FIDSEARCH, Document.Name, DocumentFlyInFidSearch_Command);
            }
        }

        /// <summary>
        /// Switches the hosting fly-in between FlyIn and FlyOut mode each time the command runs;
        /// args are ignored.
        /// </summary>
        private void DocumentFlyInFidSearch_Command(params object[] args)
        {
            FlyIn iFlyIn = DesktopFlyIn;
            // bei FlyOut weiterhin FlyIn nutzen
            if (iFlyIn.FlyInMode == FlyInMode.FlyOut)
            {
                iFlyIn.FlyInMode = FlyInMode.FlyIn;
            }
            else
            {
                iFlyIn.FlyInMode = FlyInMode.FlyOut;
            }
        }

        /// <summary>
        /// Returns false when the registry service is unavailable, otherwise the registry's own
        /// result.
        /// </summary>
        private bool UnregisterCommand()
        {
            var unregisteredSuccessfully = false;
            var cmdReg = Document.ApplicationObject.Services.GetService(typeof(ICommandRegistry)) as ICommandRegistry;
            if (cmdReg != null)
            {
                unregisteredSuccessfully = cmdReg.Unregister(GB_COMMAND_FIDSEARCH);
            }
            return unregisteredSuccessfully;
        }

        /// <summary>
        /// Zeigt das Info Fenster zum gefundenen Object an.
        /// </summary>
        private void ShowInfo_Click(object sender, EventArgs e)
        {
            // Does nothing until a feature has been found or picked; otherwise opens the dialog
            // for that feature's FID.
            if (selectedFeature != null)
            {
                Document.OpenDialog(selectedFeature.FID);
            }
        }

        #endregion Commandverwalung

        #region Themes
        /// <summary>
        /// Reapplies colors and images after the base class has handled the theme change.
        /// </summary>
        protected override void RefreshForTheme()
        {
            base.RefreshForTheme();
            UpdateTheme();
        }

        private void UpdateTheme()
        {
            BackColor = AcMapCurrentTheme.PaletteTabBackgroundColor;
            ForeColor = AcMapCurrentTheme.ControlTextColor;

            // Both button images are loaded theme-aware, so they are replaced on every theme
            // change rather than set once.
            searchButton.Image = AcMapTifImage.LoadFromResourceThemeAware(ImageFactory.GetResourceManager(), ImageNames.Search.ToString(), null, true);
            chooseInMapButton.Image = TiffFactory.GetImage(TiffNames.BELDERIX_CHOOSE, true, true);

            searchButton.SetThemeColor();
            chooseInMapButton.SetThemeColor();
            searchFidTextBox.SetThemeColor();

            ResultTreeView.OnThemeChanged();
        }

        #endregion Themes

        #region Windows Design
        /// <summary>
        /// The designer container also owns the three tooltips, so disposing it releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        private ToolTip searchButtonToolTip;
        private ToolTip chooseInMapButtonToolTip;

        private AcMapThemedLabel fidSearchTitleLabel;
        private FeatureExplorerUserControl ResultTreeView;
        private AcMapThemedButton searchButton;
        private AcMapThemedButton chooseInMapButton;
        private AcMapThemedGroupBox navigationGroupBox;
        private AcMapThemedTextBox searchFidTextBox;
        private ToolTip searchFidTextBoxToolTip;

        /// <summary>
        /// Creates the controls, takes layout and tooltip texts from the form's resources, and
        /// wires the search and choose button clicks. The constructor later replaces the texts
        /// applied here for the title label and the fly-in.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentFlyInFidSearch));
            this.fidSearchTitleLabel = new AcMapThemedLabel();
            this.ResultTreeView = new FeatureExplorerUserControl();
            this.searchButton = new AcMapThemedButton();
            this.searchButtonToolTip = new ToolTip(this.components);
            this.chooseInMapButton = new AcMapThemedButton();
            this.chooseInMapButtonToolTip = new ToolTip(this.components);
            this.navigationGroupBox = new AcMapThemedGroupBox();
            this.searchFidTextBox = new AcMapThemedTextBox(true, null);
            this.searchFidTextBoxToolTip = new ToolTip(this.components);
            this.navigationGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // fidSearchTitleLabel
            // 
            this.fidSearchTitleLabel.ForeColor = System.Drawing.Color.MediumTurquoise;
            resources.ApplyResources(this.fidSearchTitleLabel, "fidSearchTitleLabel");
            this.fidSearchTitleLabel.Name = "fidSearchTitleLabel";
            // 
            // ResultTreeView
            // 
            resources.ApplyResources(this.ResultTreeView, "ResultTreeView");
            this.ResultTreeView.Name = "ResultTreeView";
            // 
            // searchButton
            // 
            resources.ApplyResources(this.searchButton, "searchButton");
            this.searchButton.Name = "searchButton";
            this.searchButtonToolTip.SetToolTip(this.searchButton, resources.GetString("searchButton.ToolTip"));
            this.searchButton.Click += new System.EventHandler(this.Search_Click);
            // 
            // chooseInMapButton
            // 
            resources.ApplyResources(this.chooseInMapButton, "chooseInMapButton");
            this.chooseInMapButton.Name = "chooseInMapButton";
            this.chooseInMapButtonToolTip.SetToolTip(this.chooseInMapButton, resources.GetString("chooseInMapButton.ToolTip"));
            this.chooseInMapButton.Click += new System.EventHandler(this.ChooseInMap_Click);
            // 
            // navigationGroupBox
            // 
            this.navigationGroupBox.Controls.Add(this.fidSearchTitleLabel);
            this.navigationGroupBox.Controls.Add(this.chooseInMapButton);
            this.navigationGroupBox.Controls.Add(this.searchFidTextBox);
            this.navigationGroupBox.Controls.Add(this.searchButton);
            resources.ApplyResources(this.navigationGroupBox, "navigationGroupBox");
            this.navigationGroupBox.Name = "navigationGroupBox";
            this.navigationGroupBox.TabStop = false;
            // 
            // searchFidTextBox
            // 
            resources.ApplyResources(this.searchFidTextBox, "searchFidTextBox");
            this.searchFidTextBox.Name = "searchFidTextBox";
            this.searchFidTextBoxToolTip.SetToolTip(this.searchFidTextBox, resources.GetString("searchFidTextBox.ToolTip"));
            // 
            // DocumentFlyInFidSearch
            // 
            this.Controls.Add(this.ResultTreeView);
            this.Controls.Add(this.navigationGroupBox);
            this.Name = "DocumentFlyInFidSearch";
            this.Fill = true;
            this.FlyInHeight = 500;
            resources.ApplyResources(this, "$this");
            this.navigationGroupBox.ResumeLayout(false);
            this.navigationGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
