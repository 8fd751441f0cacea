/*
 * Builds and maintains an AutoCAD ribbon panel for the layer manager. The panel holds a definition
 * combo, a setting combo and four buttons. AcRibbonTabCommand is the single entry point: it adds
 * the panel to the tab if it is missing, or else rebinds this instance to the combos already on
 * the ribbon. It is rerun when WSCURRENT changes outside a CUI command, and on the next idle after
 * a CUI or QUICKCUI command ends. The combos are kept both per instance and in static fields, so
 * every instance and the static members work on the same controls. Initializing the definition
 * combo loads definitions through FdoLayerManagerController, and picking a definition refills the
 * setting combo with that definition's settings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Ribbon;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Windows;
using BELDERIX.IM.CH.AcadUtil;
using BELDERIX.IM.CH.AcMgLayerMan.Controller;
using BELDERIX.IM.CH.AcMgLayerMan.Model;
using log4net;

namespace BELDERIX.IM.CH.AcRibbons
{
    public class AcRibbon : AcRibbonBasis
    {
		#region #### ATTRIBUTES ####################################################################
		#region private fields
		private string AC_PANEL_NAME;           // member identifier for the panel name
        private string AC_PANEL_TITLE;          // localized title of the ribbon panel

        private const string Ac_MgLayerManager_Thema = "AC_FDOLAYERMANAGER";  // may be used for registered project info
		private const string FDO_LAYER_MANAGER_KEY = "FLM_Item";              // key for registered ini-parameter

		private BELDERIX.IM.CH.AcMgLayerMan.AcMgLayerSelection m_acMgLayerMan;   // receives carriers from this dll for continuing action

		private RibbonCombo ribbonComboBoxDefinition;    // the first combo box for presentation of the different definitions
		/// <summary>
		/// Static copy of the last created definition combo, shared by all instances;
		/// AcRibbonTabCommand copies it into the instance field when the panel already exists, and
		/// SetCurrentCommandItemCombo1 uses it without an instance.
		/// </summary>
		private static RibbonCombo staticRibbonComboBoxDefinition;

		private RibbonCombo ribbonComboBoxSetting;       // the first combo box for presentation of the different settings
		/// <summary>
		/// Static copy of the last created setting combo, reused the same way as the definition
		/// combo when the panel is found on the tab.
		/// </summary>
		private static RibbonCombo staticRibbonComboBoxSetting;
		#endregion

		#region public constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public AcRibbon()
        {
            // add eventhandler for changed SystemVariables;
            // the active settingname of Layermangermanager is set when a workspace has been changed
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SystemVariableChanged += new SystemVariableChangedEventHandler(Application_SystemVariableChanged);
            // The handler is attached to every open document and to documents opened later, so
            // CUI commands ended in any document trigger a rebuild.
            AttachCommandEnded();

            // AC_PANEL_ID must be set before any panel lookup, because CheckIfPanelExists and
            // RemoveRibbonPanel match panels by that id.
            RegisterPanelNames();

            // This constructor only prepares handlers and the selection object; the panel is built
            // later by AcRibbonTabCommand or by one of the events.
            if (m_acMgLayerMan == null)
            {
                m_acMgLayerMan = new BELDERIX.IM.CH.AcMgLayerMan.AcMgLayerSelection();
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public AcRibbon(ref BELDERIX.IM.CH.AcMgLayerMan.AcMgLayerSelection acMgLayerMan)
        {
            // add eventhandler for changed SystemVariables;
            // the active settingname of Layermangermanager is set when a workspace has been changed
            Autodesk.AutoCAD.ApplicationServices.Core.Application.SystemVariableChanged += new SystemVariableChangedEventHandler(Application_SystemVariableChanged);
            // Each instance subscribes its own handlers, so every constructed instance reacts to
            // workspace changes and CUI commands.
            AttachCommandEnded();

            // Panel names are registered before the tab command runs, since CreatePanelSource
            // reads AC_PANEL_NAME and AC_PANEL_TITLE.
            RegisterPanelNames();
            m_acMgLayerMan = acMgLayerMan;

            // Unlike the parameterless constructor, this one builds or rebinds the panel
            // immediately.
            AcRibbonTabCommand();
        }

        private void RegisterPanelNames()
        {
            // AC_PANEL_ID is inherited from AcRibbonBasis and is the key used to find and remove
            // this panel.
            AC_PANEL_ID = "PANEL_ID_LAYMAN";
            AC_PANEL_NAME = "MapLayerManager";

            AC_PANEL_TITLE = BELDERIX.IM.CH.AcMgLayerMan.Properties.Resources.AcRibbonPanel_Title;
        }
		#endregion

		#region Multibuild Visual Studio
		/// <summary>
		/// Safe to call repeatedly: a second call finds the panel and only rebinds the instance
		/// combos, so no duplicate panel is added.
		/// </summary>
		public void AcRibbonTabCommand()
		{
			try
			{
				RibbonTab ribbonTab = createAcRibbonTab();
				if (ribbonTab != null)
				{
					// When the panel is missing, CreatePanelSource also refreshes both static
					// combo fields, so later instances reuse the new controls.
					if (!CheckIfPanelExists(ribbonTab))
					{
						RibbonPanelSource ribbonPanelSource = CreatePanelSource();
						AddPanel(ribbonTab, ribbonPanelSource);
					}
					else
					{
						// Otherwise two derefenced objects - never assigned!!!
						if (staticRibbonComboBoxDefinition != null)
						{
							// Without this rebinding, an instance whose panel was created by
							// another instance would keep null combo fields, and
							// LoadFromTBSettings or the Get methods would find nothing.
							ribbonComboBoxDefinition = staticRibbonComboBoxDefinition;
						}
                        if (staticRibbonComboBoxSetting != null)
                        {
                            ribbonComboBoxSetting = staticRibbonComboBoxSetting;
                        }
                    }
				}
			}
			catch (System.Exception ex)
			{
				// Errors are passed to ErrorToCmdLine and not rethrown, so event handlers that
				// call this do not throw into AutoCAD.
				ex.ErrorToCmdLine();
			}
		}
		#endregion

		// event handler
		private void AttachCommandEnded()
		{
			// Covers documents already open when the ribbon is created.
			foreach (Document doc in Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager)
			{
				doc.CommandEnded += new CommandEventHandler(MdiActiveDocument_CommandEnded);
			}
			// Covers documents opened later; each new document gets the same CommandEnded handler.
			Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.DocumentCreated += (sender, e) => e.Document.CommandEnded += new CommandEventHandler(MdiActiveDocument_CommandEnded);
		}

		public void MdiActiveDocument_CommandEnded(object sender, CommandEventArgs e)
        {
            // Only the two CUI editors trigger a rebuild, because they can reload the ribbon and
            // drop this panel.
            if (e.GlobalCommandName == "QUICKCUI" || e.GlobalCommandName == "CUI")
            {
                // The rebuild is deferred to Idle, because the ribbon may still be rebuilding when
                // the command ends.
                Autodesk.AutoCAD.ApplicationServices.Core.Application.Idle += new EventHandler(Application_Idle);
            }
        }

        public void Application_Idle(object sender, EventArgs e)
        {
            // If the ribbon is not yet available, the handler stays subscribed and tries again on
            // the next idle.
            if (ComponentManager.Ribbon != null)
            {
                // Unsubscribing before the rebuild makes it run once per CUI command; removing
                // works with a new delegate because delegates to the same method and target
                // compare equal.
                Autodesk.AutoCAD.ApplicationServices.Core.Application.Idle -= new EventHandler(Application_Idle);
                AcRibbonTabCommand();
            }
        }

        // Application eventhandler
        // The active settingname of Layermangermanager is set when a workspace has been changed
        public void Application_SystemVariableChanged(object sender, SystemVariableChangedEventArgs e)
        {
            if (e.Name == "WSCURRENT")
            {
                // CMDNAMES lists the commands currently active, so this tells whether the
                // workspace switch comes from a CUI session.
                String cntrlStrgs = (String)Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("CMDNAMES");
                // This is a substring test: "CUI" also matches "QUICKCUI" and any other active
                // command name containing CUI. In those cases the CommandEnded handler rebuilds
                // later instead.
                if (cntrlStrgs.ToUpper().IndexOf("QUICKCUI") >= 0 || cntrlStrgs.ToUpper().IndexOf("CUI") >= 0)
                {
                    return;
                }

                AcRibbonTabCommand();
            }
        }

        public void AcLayerPanelCommand()
        {
            AcRibbonTabCommand();
        }

        public static bool RemovePanelCommand()
        {
            // Static, so the panel can be removed without an AcRibbon instance; returns false when
            // no panel with AC_PANEL_ID was found.
            return RemoveRibbonPanel();
        }

        public static void RemoveAcRibbonCommand()
        {
            AcRibbonBasis.RemoveAcRibbon();
        }

        private static bool RemoveRibbonPanel()
        {
            // Returns false without searching when the ribbon control or the active tab is not
            // available.
            RibbonControl ribCntrl = RibbonServices.RibbonPaletteSet.RibbonControl;
            if(ribCntrl == null)
            {
                return false;
            }
            RibbonTab ribTab = ribCntrl.ActiveTab;
            if(ribTab == null)
            {
                return false;
            }

            bool hasBeenRemoved = false;
            // The active tab is searched first; the break after Remove stops the enumeration right
            // after the collection changes.
            foreach (var ribPanel in ribTab.Panels.Where((item) => { return item != null && item.Source.Id != null && item.Source.Id.Equals(AcRibbonBasis.AC_PANEL_ID); }))
            {
                hasBeenRemoved = true;
                ribTab.Panels.Remove(ribPanel);
                break;
            }

            if (!hasBeenRemoved)    // Sometimes document is CAD.Map document
            {
                // Fallback over all tabs; the inner break leaves only the current tab's loop, so
                // at most one matching panel is removed per tab.
                foreach (var item in ribCntrl.Tabs)
                {
                    foreach (var ribPanel in item.Panels)
                    {
                        if (ribPanel != null && ribPanel.Source.Id != null && ribPanel.Source.Id.Equals(AcRibbonBasis.AC_PANEL_ID))
                        {
                            hasBeenRemoved = true;
                            item.Panels.Remove(ribPanel);
                            break;
                        }
                    }
                }
            }

            return hasBeenRemoved;
        }

        public void LoadFromTBSettings()
        {
            // Does nothing when no Map document is active, so the combos keep their current items.
            if (Autodesk.Map.IM.Forms.Application.Active.Documents.Active == null)
                return;

			// Both combos are emptied before loading, so definitions and settings from an earlier
			// document do not remain.
			ribbonComboBoxDefinition.Items.Clear();
			ribbonComboBoxSetting.Items.Clear();

			try
            {
				// The controller receives this ribbon and can fill the combos through its public
				// add methods; a load failure is caught, so the template and the open-file entry
				// below are still added.
				FdoLayerManagerController fdoCtrl = FdoLayerManagerController.GetInstance();
				fdoCtrl.LoadSettingsFromDB(this);
            }
            catch (System.Exception ex)
            {
				string msg = ex.Message;
            }

            ribbonComboBoxDefinition.ItemTemplate 
                = FdoLayerManagerDataTemplate.GetTemplate();

			// Added after the loaded definitions, which are inserted at index 0, so this open-file
			// entry ends up last in the list.
			ribbonComboBoxDefinition.Items.Add(new FdoLayerManagerComboBoxButtonItem(
				BELDERIX.IM.CH.AcMgLayerMan.Properties.Resources.AcRibbon_OpenFdoLayerManagerFile,
				new FdoLayerManagerComboBoxButtonItemCommand(),
				GetBitMapImage(Autodesk.Map.IM.ImageResources.Desktop.Icons.open_14x1416)));
		}

		private RibbonPanelSource CreatePanelSource()
        {
            RibbonControl ribCntrl = RibbonServices.RibbonPaletteSet.RibbonControl;

            // NewLine is the format argument, so the caption breaks over two lines wherever the
            // resource text places it.
            RibbonButton ribbonButtonSetAll =
                CreateRibbonButton(
                    string.Format(BELDERIX.IM.CH.AcMgLayerMan.Properties.Resources.RibbonSetSettingsButtonCaption, System.Environment.NewLine),
                    "AC_FLM_SETALLSETTINGS",
                    BELDERIX.IM.CH.AcMgLayerMan.Properties.Resources.RibbonSetSettingsButtonTitle,
                    BELDERIX.IM.CH.AcMgLayerMan.Properties.Resources.RibbonSetSettingsButtonContent,
                    BELDERIX.IM.CH.AcMgLayerMan.Properties.Resources.RibbonSetSettingsButtonExpandedContent,
                    null,
                    BELDERIX.IM.CH.AcMgLayerMan.Properties.Resources.lmchFdoLayManSetAll,
                    true);
            ribbonButtonSetAll.Orientation = System.Windows.Controls.Orientation.Vertical;

            RibbonButton buttonSelect =
                CreateRibbonButton(
                    "",
                    "AC_FLM_SETSELECTABLE",
                    BELDERIX.IM.CH.AcMgLayerMan.Properties.Resources.RibbonSetSelectableButtonTitle,
                    BELDERIX.IM.CH.AcMgLayerMan.Properties.Resources.RibbonSetSelectableButtonContent,
                    BELDERIX.IM.CH.AcMgLayerMan.Properties.Resources.RibbonSetSelectableButtonExpandedContent,
                    null,
                    BELDERIX.IM.CH.AcMgLayerMan.Properties.Resources.lmchFlmSetSelectable);

            RibbonButton buttonSetVisible =
                CreateRibbonButton(
                    "",
                    "AC_FLM_SETVISIBLE",
                    BELDERIX.IM.CH.AcMgLayerMan.Properties.Resources.RibbonSetVisibleButtonTitle,
                    BELDERIX.IM.CH.AcMgLayerMan.Properties.Resources.RibbonSetVisibleButtonContent,
                    BELDERIX.IM.CH.AcMgLayerMan.Properties.Resources.RibbonSetVisibleButtonExpandedContent,
                    null,
                    BELDERIX.IM.CH.AcMgLayerMan.Properties.Resources.lmchFlmSetVisible);

            RibbonButton buttonRevert =
                CreateRibbonButton(
                    "",
                    "AC_FLM_RERVERT",
                    BELDERIX.IM.CH.AcMgLayerMan.Properties.Resources.RibbonRevertButtonText,
                    BELDERIX.IM.CH.AcMgLayerMan.Properties.Resources.RibbonRevertButtonContent,
                    BELDERIX.IM.CH.AcMgLayerMan.Properties.Resources.RibbonRevertButtonExpandedContent,
                    null,
                    BELDERIX.IM.CH.AcMgLayerMan.Properties.Resources.lmchFlmSetRevert);

            // The definition combo drives the panel: CurrentChanged refills the setting combo, and
            // Initialized triggers the first load.
            RibbonCombo ribbonComboFile =
                CreateRibbonComboBox(BELDERIX.IM.CH.AcMgLayerMan.Properties.Resources.lmchFlmGroupFile);

            ribbonComboFile.CurrentChanged += new EventHandler<RibbonPropertyChangedEventArgs>(ribCombo_CurrentChanged);
            ribbonComboFile.Initialized += DefinitionComboBox_Initialized;
            // The instance and static fields are updated together, so instances created later
            // rebind to this combo in AcRibbonTabCommand.
            ribbonComboBoxDefinition = ribbonComboFile;
            staticRibbonComboBoxDefinition = ribbonComboFile;

            RibbonCombo ribbonComboSetting =
                CreateRibbonComboBox(BELDERIX.IM.CH.AcMgLayerMan.Properties.Resources.lmchFlmGroupSetting);

            // Handle second combo box after RibbonCombo-Class.
            ribbonComboBoxSetting = ribbonComboSetting;
            staticRibbonComboBoxSetting = ribbonComboSetting;

            RibbonPanelSource ribbonPanelSource =
                new RibbonPanelSource { Name = AC_PANEL_NAME, Title = AC_PANEL_TITLE };

            //  Row-1
            RibbonRowPanel row1Panel = new RibbonRowPanel();
			// row1Panel holds only the revert button and is nested into row4Panel below, after a
			// row break.
			row1Panel.Items.Add(buttonRevert);
			RibbonRowPanel row3Panel = new RibbonRowPanel();
			// The RibbonRowBreak stacks the setting combo under the definition combo in one
			// column.
			row3Panel.Items.Add(ribbonComboFile);
			row3Panel.Items.Add(new RibbonRowBreak());
			row3Panel.Items.Add(ribbonComboSetting);

			//  Row-2
			RibbonRowPanel row2Panel = new RibbonRowPanel();
			// This column holds only the vertical set-all button.
			row2Panel.Items.Add(ribbonButtonSetAll);
			RibbonRowPanel row4Panel = new RibbonRowPanel();
			row4Panel.Items.Add(buttonSelect);
			row4Panel.Items.Add(buttonSetVisible);
			row4Panel.Items.Add(new RibbonRowBreak());
			// Gives select and visible on the first line, with revert beneath them.
			row4Panel.Items.Add(row1Panel);

            // Add items to panel
            ribbonPanelSource.Items.Add(row3Panel);
            ribbonPanelSource.Items.Add(new RibbonSeparator());
            ribbonPanelSource.Items.Add(row2Panel);
            ribbonPanelSource.Items.Add(new RibbonSeparator());
            ribbonPanelSource.Items.Add(row4Panel);

            return ribbonPanelSource;
        }

        private void DefinitionComboBox_Initialized(object sender, EventArgs e)
        {
            // Loading is tied to initialization, so the combos are filled once the ribbon has
            // created the control.
            LoadFromTBSettings();
        }

        private RibbonCombo CreateRibbonComboBox(Image image)
        {
            RibbonCombo ribbonCombo = new RibbonCombo();
            ribbonCombo.CommandHandler = new AcRibbonCommandHandler();

            ribbonCombo.IsEditable = false;
            //
            // If combo is enabled(true) this is handled as text-combobox and the handler-class must be adapted
            //
            ribbonCombo.IsEnabled = true;

            // With a null image the combo is created without an icon, and ShowImage keeps its
            // default.
            if (image != null)
            {
                BitmapImage iconLargeBitmap = GetBitMapImage(image);
                ribbonCombo.Image = iconLargeBitmap;
                ribbonCombo.LargeImage = iconLargeBitmap;
                ribbonCombo.ShowImage = true;
            }

            // NoResize keeps the combo at full size when the ribbon shrinks panels.
            ribbonCombo.ResizeStyle = RibbonItemResizeStyles.NoResize;

            return ribbonCombo;
        }

        private void ribCombo_CurrentChanged(object sender, RibbonPropertyChangedEventArgs e)
        {
            RibbonCommandItem ci = e.NewValue as RibbonCommandItem;
            // Only items with a Tag are handled; definition items carry the tag passed to
            // CreateAndAddRibbonCommandItem1, and ToString of that tag is used as the key below.
            if (ci == null || ci.Tag == null)
                return;

            FdoLayerManagerController fdoCtrl = FdoLayerManagerController.GetInstance();

            // CreateAndAddRibbonCommandItem
			CreateAndAddRibbonCommandItem2(fdoCtrl.GetSettingsToDisplay(ci.Tag.ToString()).OrderByDescending(item => item.Name));
        }

        public RibbonCommandItem CreateAndAddRibbonCommandItem1(FdoLayerManagerDefinition definition, string tag)
        {
            // Returns null when the panel has not been built, so callers must handle a missing
            // item.
            if (ribbonComboBoxDefinition == null)
                return null;

            // Name and text are both the definition name, and the name is what the duplicate check
            // below compares.
            RibbonCommandItem comboItem = CreateRibbonComboBoxItem(definition.Name, definition.Name, string.Empty, string.Empty, tag);

            // remove all items with this name
            var removeItems = new List<RibbonCommandItem>();
            // Matches are collected first and removed afterwards, because removing inside this
            // foreach would change the collection during enumeration.
            foreach (var item in ribbonComboBoxDefinition.Items)
            {
                RibbonCommandItem rItem = item as RibbonCommandItem;
                if (rItem != null)
                {
                    if (rItem.Name.Equals(comboItem.Name))
                    {
                        removeItems.Add(rItem);
                    }
                }
            }
            if (removeItems.Count > 0)
            {
                removeItems.ForEach(item => { ribbonComboBoxDefinition.Items.Remove(item); });
            }

            // Re-adding an existing name moves it to the top. For example, with items Roads and
            // Parcels, adding Parcels again leaves Parcels, Roads.
            ribbonComboBoxDefinition.Items.Insert(0, comboItem);

            return comboItem;
        }

        public void CreateAndAddRibbonCommandItem2(IEnumerable<FdoLayerManagerSetting> settings)
        {
			if (ribbonComboBoxSetting == null)
                return;

			// Settings of the previous definition are always cleared, even when the new sequence
			// is empty.
			ribbonComboBoxSetting.Items.Clear();

            foreach (FdoLayerManagerSetting setting in settings)
            {
                var comboItem = CreateRibbonComboBoxItem(setting.Name, setting.Name, string.Empty, string.Empty, setting);
                // insert at the top
                ribbonComboBoxSetting.Items.Insert(0, comboItem);
            }
        }

        private RibbonCommandItem CreateRibbonComboBoxItem(string name, string text, string commandParameter, string description, object tag)
        {
            // Ribbon items
            RibbonCommandItem ribComboBoxItem = new RibbonCommandItem();

            // Identify the (name) of the today nice ribbon items
            // name will be used to find (item.name = iLook_TreeView) when a propertyeditor is changed
            if (!string.IsNullOrEmpty(name))
            {
                ribComboBoxItem.Name = name;
            }

            if (!string.IsNullOrEmpty(text))
            {
                ribComboBoxItem.Text = text;
                ribComboBoxItem.ShowText = true;
            }
            if (!string.IsNullOrEmpty(description))
            {
                ribComboBoxItem.Description = description;
            }

            if (!string.IsNullOrEmpty(commandParameter))
            {
                ribComboBoxItem.CommandParameter = commandParameter;
                ribComboBoxItem.CommandHandler = new AcRibbonCommandHandler();
            }

            // Definition items carry their key here, while setting items carry the setting object
            // itself.
            ribComboBoxItem.Tag = tag;

            // Button styles vs ribbon states
            ribComboBoxItem.ResizeStyle = RibbonItemResizeStyles.NoResize;
            ribComboBoxItem.IsVisible = true;
            // IsActive marks the item as ticked in the list.
            ribComboBoxItem.IsActive = true;  // determines the state Active/ show ticked mark
            ribComboBoxItem.IsEnabled = true; 
			// We make the RibbonComboBoxItem behave as a real button as we need the commandhanler!!! The combobox itself becomes buttonlike
			ribComboBoxItem.CommandHandler = new FdoLayerManagerComboBoxButtonItemCommand();

			return ribComboBoxItem;
        }

        private RibbonCommandItem CreateRibbonCommandItem(
            string Name,
            string Text,
            string CommandParameter,
            Icon icon,
            string UriString,
            string Title,
            string Content,
            string ExpandedContent)
        {
            RibbonCommandItem ribbonButton = new RibbonCommandItem();

            if (!string.IsNullOrEmpty(Name))
            {
                ribbonButton.Name = Name;
            }

            if (!string.IsNullOrEmpty(Text))
            {
                ribbonButton.Text = Text;
                ribbonButton.ShowText = true;
            }

            if (!string.IsNullOrEmpty(CommandParameter))
            {
                // The trailing space is passed to AutoCAD as Enter, so the command runs without
                // waiting for more input; the tooltip below shows the parameter without the space.
                ribbonButton.CommandParameter = CommandParameter + " ";
                ribbonButton.CommandHandler = new AcRibbonCommandHandler();
            }

            // An Icon takes precedence over UriString; if both are null, the item has no image.
            if (icon != null)
            {
                var iconLargeBitmap = GetBitMapImage(icon);
                ribbonButton.Image = iconLargeBitmap;
                ribbonButton.LargeImage = iconLargeBitmap;
            }
            else if (UriString != null)
            {
                var iconLargeBitmap = GetBitMapImage(UriString);
                ribbonButton.Image = iconLargeBitmap;
                ribbonButton.LargeImage = iconLargeBitmap;
            }

            RibbonToolTip toolTip = new RibbonToolTip();
            toolTip.Command = CommandParameter;
            toolTip.Title = Title;
            toolTip.Content = Content;
            toolTip.ExpandedContent = ExpandedContent;

            ribbonButton.ToolTip = toolTip;

            ribbonButton.ResizeStyle = RibbonItemResizeStyles.NoResize;

            return ribbonButton;
        }

        public static void SetCurrentCommandItemCombo1(RibbonCommandItem ribCommandItem)
        {
            // Works on the static combo, so it targets the most recently created definition combo,
            // and ignores null items.
            if (staticRibbonComboBoxDefinition != null && ribCommandItem != null)
            {
                staticRibbonComboBoxDefinition.Current = ribCommandItem;
            }
        }

        public RibbonCommandItem GetCurrentCommandItemCombo1()
        {
            if(ribbonComboBoxDefinition == null)
                return null;

            // Returns null when nothing is selected or when the selection is not a
            // RibbonCommandItem.
            return ribbonComboBoxDefinition.Current as RibbonCommandItem;
        }

        public RibbonCommandItem GetCurrentCommandItemCombo2()
        {
            if(ribbonComboBoxSetting == null)
                return null;

            // The selected setting item's Tag holds its setting object, set in
            // CreateAndAddRibbonCommandItem2.
            return ribbonComboBoxSetting.Current as RibbonCommandItem;
        }

		#endregion

		#region events
		#endregion
	}
}
