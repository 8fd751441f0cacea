/*
 * Ribbon panel for the dynamic-label commands, built on RibbonPanelBasis. The
 * GBRIBBON_DYNAMICLABELS command asks the user for a target tab, copies that tab's id, name and
 * title into the inherited properties and asks the base class to create the panel if it does not
 * exist yet. CreateRibbonPanelSource supplies the panel's content: a set button, a scale split
 * button with five scale entries, a disable button and an on/off button, each given an AutoCAD
 * command string. Both constructors set the same panel id, position 10 and resource-based name and
 * title.
 */
using System.Windows.Controls;
using Autodesk.AutoCAD.Runtime;
using Autodesk.Windows;
using BELDERIX.AC.API.Ribbons;
using BELDERIX.IM.API.Modules.Constants;
using BELDERIX.IM.API.Modules.Ribbons;
using BELDERIX.IM.API.Modules.Properties;

namespace BELDERIX.IM.API.Modules.DynamicLabels
{
	/// <summary>
	/// This class is managing a Ribbon Panel with buttons for the commands
	/// of dynamic labels (set, scale, disable, turn on/off)
	/// </summary>
	public class GbRibbonDynamicLabels : RibbonPanelBasis
	{
		//*---------------------------------------------------------------
		[CommandMethod("GBRIBBON_DYNAMICLABELS")]
		public void AcRibbon_DynamicLabels()             //------------------------------------------ AcRibbon_DynamicLabels
		{
			(bool, string) result = RibbonHelper.AskForRibbonTab();
			// When AskForRibbonTab reports no choice (Item1 false), nothing on the ribbon is
			// changed.
			if (!result.Item1) { return; }

			// The chosen id is the key into ModulesConstants.RIBBON_TABS, which supplies the name
			// and title for that tab.
			string ribbonTab = result.Item2;
			(string tabName, string tabTitle) ribbonTabValues = ModulesConstants.RIBBON_TABS[ribbonTab];

			// The tab values are set before RegisterDefaultEvents and
			// CreateRibbonPanelIfNotExisting run, so those calls see the chosen tab rather than
			// what the parameterless constructor left unset.
			RibbonTabId = ribbonTab;
			RibbonTabName = ribbonTabValues.tabName;
			RibbonTabTitle = ribbonTabValues.tabTitle;
			RegisterDefaultEvents();
			CreateRibbonPanelIfNotExisting(false);
		}               //------------------------------------------------------------------ AcRibbon_DynamicLabels


		/// <summary>
		/// EMPTY constructor for ribbon panel Label management.
		/// DO NOT USE THIS CONSTRUCTOR.
		/// It is required for call by AutoCAD command
		/// <see cref="AcRibbon_DynamicLabels()"/>
		/// </summary>
		[System.Obsolete("Do not use this constructor. This Constructor is required for call by AutoCAD command.")]
		public GbRibbonDynamicLabels() : base()
		{
			// Only panel settings are filled here; the tab fields are set later by
			// AcRibbon_DynamicLabels.
			RibbonPanelId = "PANEL_ID_DynamicLabels";
			RibbonPanelPosition = 10;
			RibbonPanelName = Resources.DynamicLabelsAcRibbonPanel_Name;
			RibbonPanelTitle = Resources.DynamicLabelsAcRibbonPanel_Title;
			ThemeSupport = false;
		}


		//*-------------------------------------------------------------------------------------
		public GbRibbonDynamicLabels(string ribbonTabId, string ribbonTabName, string ribbonTabTitle)
		{
			// Same panel settings as the parameterless constructor plus the tab given by the
			// caller, so no prompt is needed on this path.
			RibbonTabId = ribbonTabId;
			RibbonTabName = ribbonTabName;
			RibbonTabTitle = ribbonTabTitle;
			RibbonPanelId = "PANEL_ID_DynamicLabels";
			RibbonPanelPosition = 10;
			RibbonPanelName = Resources.DynamicLabelsAcRibbonPanel_Name;
			RibbonPanelTitle = Resources.DynamicLabelsAcRibbonPanel_Title;
			ThemeSupport = false;
		}


		/// <summary>
		/// Builds the panel content into an empty source; each button gets a small icon and title,
		/// text and content from the resources, and its command string is passed to
		/// CreateRibbonButton.
		/// </summary>
		protected override RibbonPanelSource CreateRibbonPanelSource()    //----------------------------- CreateRibbonPanelSource
		{
			string ribbonCommand, ribbonButtonText, ribbonButtonTitle, ribbonButtonContent;
			System.Drawing.Image ribbonImageSmall;

			RibbonPanelSource aacRibPanelSource = CreateEmptyRibbonPanelSource();

			// DynamicLabels Commands and Buttons
			//-----------------------------------
			ribbonCommand = "AC_DYNAMICLABELS";
			ribbonImageSmall = Resources.lmchDynLblSet16;
			ribbonButtonTitle = Resources.DynamicLabelsButton1_Title;
			ribbonButtonText = Resources.DynamicLabelsButton1_Text;
			ribbonButtonContent = Resources.DynamicLabelsButton1_Content;
			RibbonButton rbuDynLblSet = CreateRibbonButton(ribbonButtonText, ribbonCommand, ribbonButtonTitle, ribbonButtonContent,
					null, null, ribbonImageSmall);

			ribbonCommand = "AC_DYNAMICLABELS_DISABLE";
			ribbonImageSmall = Resources.lmchDynLblDisable16;
			ribbonButtonTitle = Resources.DynamicLabelsButton2_Title;
			ribbonButtonText = Resources.DynamicLabelsButton2_Text;
			ribbonButtonContent = Resources.DynamicLabelsButton2_Content;
			RibbonButton rbuDynLblDis = CreateRibbonButton(ribbonButtonText, ribbonCommand, ribbonButtonTitle, ribbonButtonContent,
				null, null, ribbonImageSmall);
			// The disable button starts in the checked state.
			rbuDynLblDis.IsChecked = true;

			ribbonCommand = "AC_DYNAMICLABELS_TURNONOFF";
			ribbonImageSmall = Resources.lmchDynLblOnOff16;
			ribbonButtonTitle = Resources.DynamicLabelsButton3_Title;
			ribbonButtonText = Resources.DynamicLabelsButton3_Text;
			ribbonButtonContent = Resources.DynamicLabelsButton3_Content;
			RibbonButton rbuDynLblOnOff = CreateRibbonButton(ribbonButtonText, ribbonCommand, ribbonButtonTitle, ribbonButtonContent,
					null, null, ribbonImageSmall);

			// The scale entries reuse AC_DYNAMICLABELS with a number appended as its input: 0,
			// 250, 500, 1000 and 5000; the space separates the command name from the value.
			ribbonCommand = "AC_DYNAMICLABELS 0";
			ribbonImageSmall = Resources.lmchScaleIconAct_16;
			ribbonButtonTitle = Resources.DynamicLabelsButton4_Title;
			ribbonButtonText = Resources.DynamicLabelsButton4_Text;
			ribbonButtonContent = Resources.DynamicLabelsButton4_Content;
			RibbonButton rbuDynLblS0 = CreateRibbonButton(ribbonButtonText, ribbonCommand, ribbonButtonTitle, ribbonButtonContent,
				null, null, ribbonImageSmall);

			ribbonCommand = "AC_DYNAMICLABELS 250";
			ribbonImageSmall = Resources.lmchScaleIcon250_16;
			ribbonButtonTitle = Resources.DynamicLabelsButton250_Title;
			ribbonButtonText = Resources.DynamicLabelsButton250_Text;
			ribbonButtonContent = Resources.DynamicLabelsButton250_Content;
			RibbonButton rbuDynLblS250 = CreateRibbonButton(ribbonButtonText, ribbonCommand, ribbonButtonTitle, ribbonButtonContent,
				null, null, ribbonImageSmall);

			ribbonCommand = "AC_DYNAMICLABELS 500";
			ribbonImageSmall = Resources.lmchScaleIcon500_16;
			ribbonButtonTitle = Resources.DynamicLabelsButton500_Title;
			ribbonButtonText = Resources.DynamicLabelsButton500_Text;
			ribbonButtonContent = Resources.DynamicLabelsButton500_Content;
			RibbonButton rbuDynLblS500 = CreateRibbonButton(ribbonButtonText, ribbonCommand, ribbonButtonTitle, ribbonButtonContent,
				null, null, ribbonImageSmall);

			ribbonCommand = "AC_DYNAMICLABELS 1000";
			ribbonImageSmall = Resources.lmchScaleIcon1K_16;
			ribbonButtonTitle = Resources.DynamicLabelsButton1000_Title;
			ribbonButtonText = Resources.DynamicLabelsButton1000_Text;
			ribbonButtonContent = Resources.DynamicLabelsButton1000_Content;
			RibbonButton rbuDynLblS1000 = CreateRibbonButton(ribbonButtonText, ribbonCommand, ribbonButtonTitle, ribbonButtonContent,
				null, null, ribbonImageSmall);

			ribbonCommand = "AC_DYNAMICLABELS 5000";
			ribbonImageSmall = Resources.lmchScaleIcon5K_16;
			ribbonButtonTitle = Resources.DynamicLabelsButton5000_Title;
			ribbonButtonText = Resources.DynamicLabelsButton5000_Text;
			ribbonButtonContent = Resources.DynamicLabelsButton5000_Content;
			RibbonButton rbuDynLblS5000 = CreateRibbonButton(ribbonButtonText, ribbonCommand, ribbonButtonTitle, ribbonButtonContent,
				null, null, ribbonImageSmall);

			ribbonImageSmall = Resources.lmchDynLblSet16;
			// The split button carries the set icon and lists the five scale buttons in ascending
			// order of scale.
			RibbonSplitButton rbuDynLblScale = CreateRibbonSplitButton(null, ribbonImageSmall);
			rbuDynLblScale.Items.Add(rbuDynLblS0);
			rbuDynLblScale.Items.Add(rbuDynLblS250);
			rbuDynLblScale.Items.Add(rbuDynLblS500);
			rbuDynLblScale.Items.Add(rbuDynLblS1000);
			rbuDynLblScale.Items.Add(rbuDynLblS5000);

			//  orientation
			//     1: all from left top on panel
			//     2: first three from top, other three behind
			int oriH = 1;
			bool oriV = false;
			RibbonRowPanel aacRow = new RibbonRowPanel();

			// Layout: row one holds the set button, a separator and the scale split button; row
			// breaks then put the disable button and the on/off button on their own rows, giving
			// three rows inside one row panel.
			if (oriH == 1)
			{
				rbuDynLblSet.Orientation = System.Windows.Controls.Orientation.Horizontal;
				aacRow.Items.Add(rbuDynLblSet);
				aacRow.Items.Add(new RibbonSeparator());
				aacRow.Items.Add(rbuDynLblScale);
				aacRow.Items.Add(new RibbonRowBreak());
				aacRow.Items.Add(rbuDynLblDis);
				aacRow.Items.Add(new RibbonRowBreak());
				aacRow.Items.Add(rbuDynLblOnOff);
				aacRibPanelSource.Items.Add(aacRow);
			}
			else if (oriV)
			{
				rbuDynLblSet.Orientation = System.Windows.Controls.Orientation.Vertical;
				aacRow.Items.Add(rbuDynLblSet);
				RibbonRowPanel aacRow2 = new RibbonRowPanel();
				rbuDynLblScale.Items.Add(new RibbonRowBreak());
				rbuDynLblScale.Items.Add(rbuDynLblDis);
				rbuDynLblScale.Items.Add(new RibbonRowBreak());
				rbuDynLblScale.Items.Add(rbuDynLblOnOff);
				aacRow2.Items.Add(rbuDynLblScale);
				aacRibPanelSource.Items.Add(aacRow);
				aacRibPanelSource.Items.Add(aacRow2);
			}

			// The filled source goes back to the base class, which owns placing it on the tab.
			return aacRibPanelSource;
		}               //----------------------------------------------------------- CreateRibbonPanelSource
	}
}
