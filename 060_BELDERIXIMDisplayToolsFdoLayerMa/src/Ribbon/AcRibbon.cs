/*
 * Builds and drives a ribbon panel with a definition-file combo, a setting combo and four command
 * buttons. The combos are also kept in static fields, so a later instance can adopt them when the
 * panel already exists instead of rebuilding it. When the definition combo initializes,
 * LoadFromTBSettings clears both combos and asks the controller to load the last used file
 * asynchronously. It then appends an open-file item. Choosing a definition passes its Tag, the
 * file path, to the controller, and the returned settings refill the setting combo.
 */
using Autodesk.AutoCAD.Ribbon;
using Autodesk.Map.IM.ImageResources.Desktop;
using Autodesk.Windows;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.AC.API.Ribbons;
using BELDERIX.IM.API.Modules.Constants;
using BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Constants;
using BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Controller;
using BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Model;
using BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Autodesk.Map.IM.Forms;

namespace BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Ribbon
{
	public class AcRibbon
		: RibbonPanelBasis
	{
		#region [ private Fields ]

		/// <summary>
		/// Instance fields refer to the combos this object built or adopted. The static copies let
		/// another instance reach the same controls.
		/// </summary>
		private RibbonCombo ribbonComboBoxDefinition;
		private static RibbonCombo staticRibbonComboBoxDefinition;

		private RibbonCombo ribbonComboBoxSetting;
		private static RibbonCombo staticRibbonComboBoxSetting;

		#endregion [ private Fields ]

		#region constructor

		public AcRibbon()
		{
			//init tab
			this.RibbonTabId = "TAB_ID_GB_BOXTOOLS";
			// Tab name and title are looked up under the same id as the tab, so that key must
			// exist in the shared tab table.
			this.RibbonTabName = ModulesConstants.RIBBON_TABS["TAB_ID_GB_BOXTOOLS"].Item1;
			this.RibbonTabTitle = ModulesConstants.RIBBON_TABS["TAB_ID_GB_BOXTOOLS"].Item2;

			//init panel
			this.RibbonPanelId = Constants.LayerManagerConstants.RIBBON_PANEL_ID;
			this.RibbonPanelPosition = Constants.LayerManagerConstants.RIBBON_PANEL_POSITION;
			this.RibbonPanelName = Constants.LayerManagerConstants.RIBBON_PANEL_NAME;
			this.RibbonPanelTitle = BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Properties.Resources.AcRibbonPanel_Title;

			//init base
			this.ThemeSupport = false;
		}

		#endregion constructor

		#region RibbonPanelBasis implementations

		/// <summary>
		/// An existing panel is not rebuilt: the instance adopts the static combos, which an
		/// earlier instance must have built. Otherwise a new panel source is added at the
		/// configured position. Errors go to the command line instead of propagating.
		/// </summary>
		protected override void CreateRibbonPanelIfNotExisting(bool updateExistingPanel = false)
		{
			try
			{
				//Create Ribbon Tab if not already exists
				var mytab = CreateRibbonTab();

				if (mytab == null)
				{
					return;
				}

				if (this.CheckIfRibbonPanelExists(this.RibbonPanelId))
				{
					if (staticRibbonComboBoxDefinition != null)
					{
						this.ribbonComboBoxDefinition = staticRibbonComboBoxDefinition;
					}

					if (staticRibbonComboBoxSetting != null)
					{
						this.ribbonComboBoxSetting = staticRibbonComboBoxSetting;
					}
				}
				else
				{
					AddRibbonPanel(CreateRibbonPanelSource(), this.RibbonPanelPosition);
				}
			}
			catch (Exception ex)
			{
				AcHelper.ErrorToCmdLine(ex);
			}
		}

		#endregion RibbonPanelBasis implementations

		#region public Methods

		public void AcLayerPanelCommand()
		{
			base.RegisterDefaultEvents();
			this.CreateRibbonPanelIfNotExisting();
		}

		/// <summary>
		/// Does nothing without an active document. The open-file item is appended here before the
		/// queued load runs. Because CreateAndAddRibbonCommandItem1 inserts at index 0, the loaded
		/// definition ends up above that item.
		/// </summary>
		public void LoadFromTBSettings()
		{
			if (Autodesk.Map.IM.Forms.Application.Active?.Documents?.Active == null)
			{
				return;
			}

			// Both combo fields must already be set, which holds once CreateRibbonPanelSource or
			// the adopt branch has run.
			this.ribbonComboBoxDefinition.Items.Clear();
			this.ribbonComboBoxSetting.Items.Clear();

			try
			{
				// Only exceptions raised while queueing are swallowed here. The dispatched work
				// runs later, outside this try.
				FdoLayerManagerController.GetInstance().LoadSettingsFromDB(this);
			}
			catch (Exception)
			{
			}

			this.ribbonComboBoxDefinition.ItemTemplate = FdoLayerManagerDataTemplate.GetTemplate();

			this.ribbonComboBoxDefinition.Items.Add(new FdoLayerManagerComboBoxButtonItem(
				Resources.AcRibbon_OpenFdoLayerManagerFile,
				new FdoLayerManagerComboBoxButtonItemCommand(),
				GetBitMapImage(Icons.open_14x1416)));
		}

		/// <summary>
		/// Layout: the two combos are stacked in one row panel, then the large set-all button, then
		/// set-selectable and set-visible on one row with revert below. Separators sit between the
		/// groups.
		/// </summary>
		protected override Autodesk.Windows.RibbonPanelSource CreateRibbonPanelSource()
		{
			RibbonControl contextTab = Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet.RibbonControl;

			#region init Ribbon Buttons

			RibbonButton ribbonButtonSetAllSettings = CreateRibbonButton(
					string.Format(
						Properties.Resources.RibbonSetSettingsButtonCaption, Environment.NewLine),
					LayerManagerConstants.COMMAND_SETALLSETTINGS,
					Resources.RibbonSetSettingsButtonTitle,
					Resources.RibbonSetSettingsButtonContent,
					Resources.RibbonSetSettingsButtonExpandedContent,
					default,
					image: Resources.lmchFdoLayManSetAll,
					size: RibbonItemSize.Large);

			ribbonButtonSetAllSettings.Orientation = System.Windows.Controls.Orientation.Vertical;

			RibbonButton ribbonButtonSetSelectable = CreateRibbonButton(
					string.Empty,
					LayerManagerConstants.COMMAND_SETSELECTABLE,
					Resources.RibbonSetSelectableButtonTitle,
					Resources.RibbonSetSelectableButtonContent,
					Resources.RibbonSetSelectableButtonExpandedContent,
					default,
					image: Resources.lmchFlmSetSelectable,
					size: RibbonItemSize.Standard);

			RibbonButton ribbonButtonSetVisible = CreateRibbonButton(
					string.Empty,
					LayerManagerConstants.COMMAND_SETVISIBLE,
					Resources.RibbonSetVisibleButtonTitle,
					Resources.RibbonSetVisibleButtonContent,
					Resources.RibbonSetVisibleButtonExpandedContent,
					default,
					image: Resources.lmchFlmSetVisible,
					size: RibbonItemSize.Standard);

			RibbonButton ribbonButtonRevert = CreateRibbonButton(
					string.Empty,
					LayerManagerConstants.COMMAND_RERVERT,
					Resources.RibbonRevertButtonText,
					Resources.RibbonRevertButtonContent,
					Resources.RibbonRevertButtonExpandedContent,
					default,
					image: Resources.lmchFlmSetRevert,
					size: RibbonItemSize.Standard);

			#endregion init Ribbon Buttons

			#region init Ribbon ComboBox's

			RibbonCombo definitionComboBox = CreateRibbonComboBox(Resources.lmchFlmGroupFile);
			// Selecting a definition refills the setting combo. Initialized triggers the first
			// load from stored settings once the control exists.
			definitionComboBox.CurrentChanged += new EventHandler<RibbonPropertyChangedEventArgs>(ribCombo_CurrentChanged);
			definitionComboBox.Initialized += DefinitionComboBox_Initialized;
			this.ribbonComboBoxDefinition = definitionComboBox;
			staticRibbonComboBoxDefinition = definitionComboBox;

			RibbonCombo settingComboBox = CreateRibbonComboBox(Resources.lmchFlmGroupSetting);
			this.ribbonComboBoxSetting = settingComboBox;
			staticRibbonComboBoxSetting = settingComboBox;

			#endregion init Ribbon ComboBox's

			#region CreateRibbonPanelSource

			RibbonPanelSource sourcePanel = CreateEmptyRibbonPanelSource();

			var rowPanelLeft1 = new RibbonRowPanel();
			rowPanelLeft1.Items.Add(ribbonButtonRevert);

			var RibbonRowPanelModuleTools = new RibbonRowPanel() { };
			RibbonRowPanelModuleTools.Items.Add(definitionComboBox);
			RibbonRowPanelModuleTools.Items.Add(new RibbonRowBreak());
			RibbonRowPanelModuleTools.Items.Add(settingComboBox);

			var rowPanelLeft3 = new RibbonRowPanel();
			rowPanelLeft3.Items.Add(ribbonButtonSetAllSettings);

			var rowPanelLeft4 = new RibbonRowPanel();
			rowPanelLeft4.Items.Add(ribbonButtonSetSelectable);
			rowPanelLeft4.Items.Add(ribbonButtonSetVisible);

			rowPanelLeft4.Items.Add(new RibbonRowBreak());
			rowPanelLeft4.Items.Add(rowPanelLeft1);

			sourcePanel.Items.Add(RibbonRowPanelModuleTools);
			sourcePanel.Items.Add(new RibbonSeparator());
			sourcePanel.Items.Add(rowPanelLeft3);
			sourcePanel.Items.Add(new RibbonSeparator());
			sourcePanel.Items.Add(rowPanelLeft4);

			#endregion CreateRibbonPanelSource

			return sourcePanel;
		}

		private void DefinitionComboBox_Initialized(object sender, EventArgs e)
		{
			LoadFromTBSettings();
		}

		/// <summary>
		/// Each combo gets its own command handler and allows no free text entry. A supplied image
		/// is used for both sizes and shown, and HideText drops the label when the panel shrinks.
		/// </summary>
		private RibbonCombo CreateRibbonComboBox(System.Drawing.Image image)
		{
			RibbonCombo r = new RibbonCombo();

			r.CommandHandler = new AcRibbonCommandHandler();

			r.IsEditable = false; // = combo is readonly

			r.IsEnabled = true;

			if (image != null)
			{
				BitmapImage bmp = GetBitMapImage(image);
				r.Image = bmp;
				r.LargeImage = bmp;
				r.ShowImage = true;
			}

			r.ResizeStyle = RibbonItemResizeStyles.HideText;

			return r;
		}

		private void ribCombo_CurrentChanged(object sender, RibbonPropertyChangedEventArgs e)
		{
			RibbonCommandItem command = e.NewValue as RibbonCommandItem;

			// Ignores selections that are not command items or carry no Tag. For definition items
			// the Tag is the cached file path.
			if (command?.Tag == null)
			{
				return;
			}

			var controller = FdoLayerManagerController.GetInstance();

			// Settings are sorted by Name descending because CreateAndAddRibbonCommandItem2
			// inserts each at index 0, reversing them. For names B, A, C the sorted order C, B, A
			// is displayed as A, B, C.
			this.CreateAndAddRibbonCommandItem2(
				controller.GetSettingsToDisplay(command.Tag.ToString())
					.OrderByDescending(item => item.Name));
		}

		/// <summary>
		/// Returns null while the combo does not exist. Items with the same Name are removed first,
		/// so loading one definition twice leaves a single entry, and the new item goes to the top.
		/// </summary>
		public RibbonCommandItem CreateAndAddRibbonCommandItem1(FdoLayerManagerDefinition definition, string tag)
		{
			if (this.ribbonComboBoxDefinition == null)
			{
				return null;
			}

			RibbonCommandItem r = CreateRibbonComboBoxItem(
				name: definition.Name,
				text: definition.Name,
				commandParameter: string.Empty,
				description: string.Empty,
				tag: tag);

			var toDelete = this.ribbonComboBoxDefinition.Items
				.OfType<RibbonCommandItem>()
				.Where(item => item.Name.Equals(r.Name))
				.ToList();

			if (toDelete.Count > 0)
			{
				toDelete.ForEach(item => ribbonComboBoxDefinition.Items.Remove(item));
			}

			ribbonComboBoxDefinition.Items.Insert(0, r);

			return r;
		}

		/// <summary>
		/// Replaces the whole setting list. Each setting object is its item's Tag, so a selected
		/// item carries the full setting rather than only its name.
		/// </summary>
		public void CreateAndAddRibbonCommandItem2(IEnumerable<FdoLayerManagerSetting> settings)
		{
			this.ribbonComboBoxSetting.Items.Clear();

			if (this.ribbonComboBoxSetting == null)
			{
				return;
			}

			foreach (var setting in settings)
			{
				RibbonCommandItem r = CreateRibbonComboBoxItem(
					name: setting.Name,
					text: setting.Name,
					commandParameter: string.Empty,
					description: string.Empty,
					tag: setting);

				ribbonComboBoxSetting.Items.Insert(0, r);
			}
		}

		/// <summary>
		/// Empty name, text and description are left unset. The handler assigned at the end
		/// replaces any set for a command parameter, so every item uses
		/// FdoLayerManagerComboBoxButtonItemCommand.
		/// </summary>
		private RibbonCommandItem CreateRibbonComboBoxItem(string name, string text, string commandParameter, string description, object tag)
		{
			RibbonCommandItem r = new RibbonCommandItem();

			if (!string.IsNullOrEmpty(name))
			{
				r.Name = name;
			}

			if (!string.IsNullOrEmpty(text))
			{
				r.Text = text;
				r.ShowText = true;
			}

			if (!string.IsNullOrEmpty(description))
			{
				r.Description = description;
			}

			if (!string.IsNullOrEmpty(commandParameter))
			{
				r.CommandParameter = commandParameter;
				r.CommandHandler = new AcRibbonCommandHandler();
			}

			r.Tag = tag;

			r.ResizeStyle = RibbonItemResizeStyles.HideText;

			r.IsVisible = true;
			r.IsActive = true;
			r.IsEnabled = true;

			r.CommandHandler = new FdoLayerManagerComboBoxButtonItemCommand();

			return r;
		}

		/// <summary>
		/// Static, so code without the ribbon instance can select a definition item. A null item or
		/// a missing combo is ignored.
		/// </summary>
		public static void SetCurrentCommandItemCombo1(RibbonCommandItem ribCommandItem)
		{
			if (staticRibbonComboBoxDefinition != null && ribCommandItem != null)
				staticRibbonComboBoxDefinition.Current = ribCommandItem;
		}

		/// <summary>
		/// Returns null when the setting combo is missing, nothing is selected, or the selection is
		/// not a command item.
		/// </summary>
		public RibbonCommandItem GetCurrentCommandItemCombo2()
		{
			return this.ribbonComboBoxSetting?.Current as RibbonCommandItem;
		}

		#endregion public Methods
	}
}
