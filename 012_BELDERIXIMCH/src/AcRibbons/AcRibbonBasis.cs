/*
 * Builds and removes a custom AutoCAD ribbon tab holding one panel of command buttons, and sends
 * button clicks to the active document's command line. A caller finds or adds the tab with
 * createAcRibbonTab, can check for an existing panel with CheckIfPanelExists, then attaches a
 * panel source filled with buttons from CreateRibbonButton through AddPanel. Each button and split
 * button made here gets a new AcRibbonCommandHandler, which reads the clicked item's
 * CommandParameter and runs it as a command string. RemoveAcRibbon takes the panel off first and
 * drops the tab only if no panels remain on it. Icons and images become WPF BitmapImages by
 * writing PNG data into a memory stream.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.IO;
using Autodesk.Windows;
using Autodesk.AutoCAD.Ribbon;

using BELDERIX.IM.CH.AcadUtil;
using System.Drawing;
using System.Drawing.Imaging;

namespace BELDERIX.IM.CH.AcRibbons
{
	public class AcRibbonBasis
	{
		/// <summary>
		/// Tab identity used to look up an existing tab in getAcRibbonTab and RemoveAcRibbon, so
		/// repeated creation reuses one tab instead of adding duplicates.
		/// </summary>
		private const string AC_TAB_ID = "TAB_ID_CH_TOOLS";
		private const string AC_TAB_NAME = "CH Tools";
		protected static string AC_TAB_TITLE = "CH Tools";
		/// <summary>
		/// AddPanel stamps this id on each panel source, and removeRibbonPanel and
		/// CheckIfPanelExists find the panel only by it; being static and writable, a change
		/// affects every instance.
		/// </summary>
		protected static string AC_PANEL_ID = "PANEL_ID_AcRibbons";

		#region Constructor
		public AcRibbonBasis()
		{
		}
		#endregion

		#region General Error function
		/// <summary>
		/// The text starts with the outermost exception type, then one message line per exception
		/// down the inner chain; a wrapper around one inner exception gives a type line plus two
		/// message lines.
		/// </summary>
		protected void DisplayError(Exception ex)
		{
			string s = string.Empty;
			s = s + ex.GetType().ToString() + Environment.NewLine;
			while (ex != null)
			{
				s = s + ex.Message + Environment.NewLine;
				ex = ex.InnerException;
			}//while
			Ac.WriteMessage(s);
		}
		#endregion

		#region Ribbon Tab Functions
		public static void RemoveAcRibbon()
		{
			RibbonControl ribbon = Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet.RibbonControl;
			if (ribbon == null)
			{
				return;
			}
			// The panel goes first so the panel count checked below can reach zero and let the tab
			// be removed.
			removeRibbonPanel();
			// Scans from the end and stops at the first tab with the matching id; a tab that still
			// holds other panels is kept.
			for (int l = ribbon.Tabs.Count - 1; l >= 0; l--)
			{
				if (ribbon.Tabs[l].Id.Equals(AC_TAB_ID))
				{
					if (ribbon.Tabs[l].Panels.Count == 0)
					{
						ribbon.Tabs.Remove(ribbon.Tabs[l]);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Looks in the active tab first and stops there on a match; otherwise searches every tab,
		/// where the break leaves only the inner loop, so one matching panel per tab can be
		/// removed. Returns whether any panel was removed.
		/// </summary>
		private static bool removeRibbonPanel()
		{
			RibbonControl ribbon = Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet.RibbonControl;
			if (ribbon == null)
			{
				return false;
			}
			RibbonTab activeRibbonTab = ribbon.ActiveTab;

			if (activeRibbonTab == null)
			{
				return false;
			}

			bool bUntitledPaletteFound = false;

            for (int j = 0; j < activeRibbonTab.Panels.Count; ++j)
            {
                RibbonPanel p = activeRibbonTab.Panels[j];
                // Panels whose source has no id are skipped rather than compared.
                if ((p != null) && p.Source.Id != null)
                {
                    if (p.Source.Id.Equals(AC_PANEL_ID))
                    {
                        bUntitledPaletteFound = true;
                        activeRibbonTab.Panels.Remove(p);
                        break;
                    }
                }
            }
			if (!bUntitledPaletteFound)
			{
				//if not found in active tab then look in others
				for (int itab = 0; itab < ribbon.Tabs.Count; ++itab)
				{
					RibbonTab rabTab = ribbon.Tabs[itab];
					for (int ipanel = 0; ipanel < rabTab.Panels.Count; ++ipanel)
					{
						RibbonPanel p = rabTab.Panels[ipanel];
						if ((p != null) && p.Source.Id != null)
						{
							if (p.Source.Id.Equals(AC_PANEL_ID))
							{
								bUntitledPaletteFound = true;
								rabTab.Panels.Remove(p);
								break;
							}
						}
					}
				}
			}
			return bUntitledPaletteFound;
		}

		/// <summary>
		/// Returns the first tab whose Id equals AC_TAB_ID, or null when none matches or an
		/// exception is reported.
		/// </summary>
		protected RibbonTab getAcRibbonTab()
		{
			RibbonTab ribTab = null;
			try
			{
				RibbonControl ribCtrl = Autodesk.Windows.ComponentManager.Ribbon;
				for (int j = 0; j < ribCtrl.Tabs.Count; j++)
				{
					if (ribCtrl.Tabs[j].Id.Equals(AC_TAB_ID))
					{
						return (ribCtrl.Tabs[j]);
					}
				}//for
				return null;
			}
			catch (System.Exception ex1)
			{
				DisplayError(ex1);
				return ribTab;
			}
		}

		/// <summary>
		/// Repeat calls return the existing tab; a new one is only built when the lookup gives
		/// null, and it is added to the ribbon before IsAnonymous is set.
		/// </summary>
		protected RibbonTab createAcRibbonTab()
		{
			RibbonTab ribTab = null;
			try
			{
				ribTab = getAcRibbonTab();
				if (ribTab == null)
				{
					ribTab = new RibbonTab();
					ribTab.Id = AC_TAB_ID;
					ribTab.Name = AC_TAB_NAME;
					ribTab.Title = AC_TAB_TITLE;
					ribTab.IsVisible = true;
					Autodesk.Windows.ComponentManager.Ribbon.Tabs.Add(ribTab);
					ribTab.IsAnonymous = true;
				}
				return (ribTab);
			}//try
			catch (System.Exception ex1)
			{
				DisplayError(ex1);
				return ribTab;
			}
		}
		#endregion

		#region Ribbon Panel Functions
		/// <summary>
		/// Any exception, such as from a null tab, is reported and the result stays false.
		/// </summary>
		protected bool CheckIfPanelExists(RibbonTab ribTab)
		{
			bool res = false;
			try
			{
				RibbonControl ribCtrl = Autodesk.Windows.ComponentManager.Ribbon;
				for (int j = 0; j < ribTab.Panels.Count; ++j)
				{
					RibbonPanel p = ribTab.Panels[j];
					if ((p != null) && p.Source.Id != null)
					{
						if (p.Source.Id.Equals(AC_PANEL_ID))
						{
							res = true;
							break;
						}
					}//if
				}
			}
			catch (System.Exception ex1)
			{
				DisplayError(ex1);
			}
			return res;
		}

		/// <summary>
		/// A null source is ignored; otherwise the source's Id is overwritten with AC_PANEL_ID, so
		/// any id the caller set is lost but the panel becomes findable for removal.
		/// </summary>
		protected void AddPanel(RibbonTab ribTab, RibbonPanelSource ribSourcePanel)
		{
			try
			{
				if (ribSourcePanel != null)
				{
					RibbonPanel ribPanel = new RibbonPanel();
					ribPanel.Source = ribSourcePanel;
					ribPanel.Source.Id = AC_PANEL_ID;
					ribPanel.IsAnonymous = true;
					ribTab.Panels.Add(ribPanel);
				}
			}
			catch (System.Exception ex1)
			{
				DisplayError(ex1);
				return;
			}
		}
		#endregion

		#region Button item creation and Command handler
        protected RibbonButton CreateRibbonButton(string text, string command, string title, string content, string expandedContent, Icon icon, Image image)
        {
            return CreateRibbonButton(text, command, title, content, expandedContent, icon, image, RibbonItemSize.Standard);
        }

        /// <summary>
        /// Maps the flag to a size: true gives Large, false gives Standard.
        /// </summary>
        protected RibbonButton CreateRibbonButton(string text, string command, string title, string content, string expandedContent, Icon icon, Image image, bool isLarge)
        {
			RibbonItemSize iSize = RibbonItemSize.Standard;
			if (isLarge)
			{
				iSize = RibbonItemSize.Large;
			}
			return CreateRibbonButton(text, command, title, content, expandedContent, icon, image, iSize);
		}

		protected RibbonButton CreateRibbonButton(string text, string command, string title, string content, string expandedContent, Icon icon, Image image, RibbonItemSize size)
		{
			RibbonButton cmdButton = new RibbonButton();
			// The trailing space acts as Enter on the AutoCAD command line, so "LINE" becomes
			// "LINE " and runs when sent by the handler.
			cmdButton.CommandParameter = command + " ";
			cmdButton.CommandHandler = new AcRibbonCommandHandler();
			if (!string.IsNullOrEmpty(text))
			{
				cmdButton.Text = text;
				cmdButton.ShowText = true;
			}//if


			// An icon takes priority over an image, and the one bitmap serves as both small and
			// large image; with neither, the button shows no image.
			BitmapImage btImage = null;
			if (icon != null)
			{
				btImage = GetBitMapImage(icon);
			}
			else if (image != null)
			{
				btImage = GetBitMapImage(image);
			}

			if (btImage != null)
			{
				cmdButton.Image = btImage;
				cmdButton.LargeImage = btImage;
				cmdButton.ShowImage = true;
			}

			// The tooltip shows the command without the trailing space added above.
			RibbonToolTip tooltip = new RibbonToolTip();
			tooltip.Command = command;
			tooltip.Title = title;
			tooltip.Content = content;
			tooltip.ExpandedContent = expandedContent;

			cmdButton.ToolTip = tooltip;

			cmdButton.ResizeStyle = RibbonItemResizeStyles.ShrinkImage;
			cmdButton.Size = size;

			return cmdButton;
		}

		protected RibbonSplitButton CreateRibbonSplitButton(Icon icon, Image image)
		{
			RibbonSplitButton splitButton = new RibbonSplitButton();
			splitButton.CommandHandler = new AcRibbonCommandHandler();

			splitButton.IsEnabled = true;

			BitmapImage btImage = null;
			if (icon != null)
			{
				btImage = GetBitMapImage(icon);
			}
			else if (image != null)
			{
				btImage = GetBitMapImage(image);
			}

			// Unlike buttons, the image is assigned and ShowImage set even when both inputs were
			// null.
			splitButton.Image = btImage;
			splitButton.LargeImage = btImage;
			splitButton.ShowImage = true;

			splitButton.ResizeStyle = RibbonItemResizeStyles.ShrinkImage;

			return splitButton;
		}

		public BitmapImage GetBitMapImage(Icon icon)
		{
			BitmapImage btImage = null;
			if (icon != null)
			{
				// The icon is re-encoded as PNG in memory; the stream is rewound before being
				// given to BitmapImage, since decoding starts at the stream's current position.
				Bitmap bmImage = icon.ToBitmap();
				MemoryStream ms = new MemoryStream();
				bmImage.Save(ms, ImageFormat.Png);
				btImage = new BitmapImage();
				btImage.BeginInit();
				ms.Seek(0, SeekOrigin.Begin);
				btImage.StreamSource = ms;
				btImage.EndInit();
			}
			return btImage;
		}

		protected BitmapImage GetBitMapImage(Image image)
		{
			BitmapImage btImage = null;
			if (image != null)
			{
				MemoryStream ms = new MemoryStream();
				image.Save(ms, ImageFormat.Png);
				btImage = new BitmapImage();
				btImage.BeginInit();
				ms.Seek(0, SeekOrigin.Begin);
				btImage.StreamSource = ms;
				btImage.EndInit();
			}
			return btImage;
		}

		protected BitmapImage GetBitMapImage(string UriString)
		{
			BitmapImage btImage = null;
			if (!string.IsNullOrEmpty(UriString))
			{
				btImage = new BitmapImage();
				btImage.BeginInit();
				// RelativeOrAbsolute lets both relative paths and full URIs through without
				// throwing on the kind.
				btImage.UriSource = new Uri(UriString, UriKind.RelativeOrAbsolute);
				btImage.EndInit();
			}
			return btImage;
		}

		protected BitmapImage GetBitMapImage(string picsDir, string iconName)
		{
			BitmapImage btImage = null;
			if (!string.IsNullOrEmpty(picsDir))
			{
				// Plain concatenation, so picsDir must end with a separator: "pics/" and
				// "line.png" give "pics/line.png".
				string uri = picsDir + iconName;
				btImage = GetBitMapImage(uri);
			}
			return btImage;
		}

		#endregion

	}//class

	/// <summary>
	/// Command handler bound to ribbon items; CanExecute returns true, so items are always enabled.
	/// </summary>
	public class AcRibbonCommandHandler : ICommand
	{
		public bool CanExecute(object parameter)
		{
			return true;
		}

		public event EventHandler CanExecuteChanged;

		/// <summary>
		/// The parameter is the clicked item; a RibbonButton is tried first, then any
		/// RibbonCommandItem, and an empty or missing CommandParameter sends nothing. The string
		/// goes to the active document with activate true and the command not echoed.
		/// </summary>
		public void Execute(object parameter)
		{
			RibbonButton bt = parameter as RibbonButton;
			if (bt != null)
			{
				if ((bt.CommandParameter != null) && !string.IsNullOrEmpty(bt.CommandParameter.ToString()))
				{
					Ac.Doc().SendStringToExecute(bt.CommandParameter as string, true, false, false);
				}
			}
			else
			{
				RibbonCommandItem cmdItem = parameter as RibbonCommandItem;
				if ((cmdItem != null))
				{
					if ((cmdItem.CommandParameter != null) && !string.IsNullOrEmpty(cmdItem.CommandParameter.ToString()))
					{
						Ac.Doc().SendStringToExecute(cmdItem.CommandParameter as string, true, false, false);
					}
				}
			}//else
		}
	}
}
