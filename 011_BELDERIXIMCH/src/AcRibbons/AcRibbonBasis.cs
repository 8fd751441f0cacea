/*
 * Provides the shared ribbon plumbing: it finds or creates the CH Tools tab by a fixed id, checks
 * for, adds and removes a panel by the static AC_PANEL_ID, and builds buttons whose images are
 * converted from System.Drawing to WPF bitmaps. A subclass sets AC_PANEL_ID and then calls
 * createAcRibbonTab, CheckIfPanelExists and AddPanel in that order. AddPanel stamps the id that
 * later lookups and RemoveAcRibbon match on. Each button gets its own AcRibbonCommandHandler and
 * stores its command string in CommandParameter. The instance tab and panel helpers report
 * exceptions through DisplayError instead of throwing.
 */
using Autodesk.Windows;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace BELDERIX.IM.CH.AcRibbons
{
    public class AcRibbonBasis
    {

        /// <summary>
        /// These fields are static, so a value a subclass assigns to them applies to every instance
        /// and to the static removal methods; with several subclasses, the last one constructed
        /// wins.
        /// </summary>
        protected static string AC_TAB_TITLE = "CH Tools";

        protected static string AC_PANEL_ID = "PANEL_ID_AcRibbons";

        /// <summary>
        /// The tab id is the only key used to find the tab. The name and title are for display.
        /// </summary>
        private const string AC_TAB_ID = "TAB_ID_CH_TOOLS";

        private const string AC_TAB_NAME = "CH Tools";

        public AcRibbonBasis()
        {
        }

        /// <summary>
        /// Writes the outermost exception's type, then the messages of the whole chain from outer
        /// to inner. For example, a wrapper with one inner exception produces three lines: type,
        /// outer message, inner message.
        /// </summary>
        protected void DisplayError(Exception ex)
        {
            string excep = string.Empty;

            excep += ex.GetType().ToString() + Environment.NewLine;

            while (ex != null)
            {
                excep += ex.Message + Environment.NewLine;

                ex = ex.InnerException;
            }

            BELDERIX.IM.CH.AcadUtil.Ac.WriteMessage(excep);
        }

        /// <summary>
        /// Removes this program's panel and then drops the CH Tools tab only if no panels remain,
        /// so a tab shared with other panels survives. It does nothing when no ribbon palette
        /// exists.
        /// </summary>
        public static void RemoveAcRibbon()
        {
            Autodesk.Windows.RibbonControl ribbonControl = Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet.RibbonControl;

            if (ribbonControl == null)
            {
                return;
            }

            // Remove the Panel from any Ribbon Tab
            removeRibbonPanel();

            //Then remove Tab only if contains no other 
            for (int i = ribbonControl.Tabs.Count - 1; i >= 0; i--)
            {
                // The loop runs from the end and stops at the first tab with the id, whether or
                // not that tab was removed.
                if (ribbonControl.Tabs[i].Id.Equals(AC_TAB_ID))
                {
                    if (ribbonControl.Tabs[i].Panels.Count == 0)
                    {
                        ribbonControl.Tabs.Remove(ribbonControl.Tabs[i]);
                        break;
                    }
                    else break;
                }
            }
        }

        /// <summary>
        /// Looks on the active tab first and falls back to scanning every tab. It returns true if
        /// any panel whose source id equals AC_PANEL_ID was removed.
        /// </summary>
        private static bool removeRibbonPanel()
        {
            Autodesk.Windows.RibbonControl ribbonControl = Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet.RibbonControl;

            if (ribbonControl == null)
            {
                return false;
            }

            Autodesk.Windows.RibbonTab activeTab = ribbonControl.ActiveTab;
            if (activeTab == null)
            {
                return false;
            }

            // iterate over ribbon panels of active ribbon tab, maybe faster
            bool removed = false;
            // After Remove the loop breaks at once, so the shifted indexes are never read.
            for (int i = 0; i < activeTab.Panels.Count; i++)
            {
                Autodesk.Windows.RibbonPanel ribbonPanel = activeTab.Panels[i];
                if (ribbonPanel != null && ribbonPanel.Source.Id != null && ribbonPanel.Source.Id.Equals(AC_PANEL_ID))
                {
                    removed = true;
                    activeTab.Panels.Remove(ribbonPanel);
                    break;
                }
            }

            // iterate over all available ribbon panels. maybe they are not on the active tab now.
            if (!removed)
            {
                // The inner break only leaves the current tab's loop, so each tab loses at most
                // one matching panel and the scan continues through the rest.
                for (int i = 0; i < ribbonControl.Tabs.Count; i++)
                {
                    Autodesk.Windows.RibbonTab ribbonTab = ribbonControl.Tabs[i];
                    for (int j = 0; j < ribbonTab.Panels.Count; j++)
                    {
                        Autodesk.Windows.RibbonPanel ribbonPanel = ribbonTab.Panels[j];
                        if (ribbonPanel != null && ribbonPanel.Source.Id != null && ribbonPanel.Source.Id.Equals(AC_PANEL_ID))
                        {
                            removed = true;
                            ribbonTab.Panels.Remove(ribbonPanel);
                            break;
                        }
                    }
                }
            }
            return removed;
        }

        /// <summary>
        /// Returns the first tab whose Id equals AC_TAB_ID, or null if there is none. When
        /// ComponentManager.Ribbon is null, the exception is reported and null is returned.
        /// </summary>
        protected RibbonTab getAcRibbonTab()
        {
            RibbonTab ribTab = null;

            try
            {
                RibbonControl acRibControl = ComponentManager.Ribbon;

                for (int i = 0; i < acRibControl.Tabs.Count; i++)
                {
                    if (acRibControl.Tabs[i].Id.Equals(AC_TAB_ID))
                    {
                        return acRibControl.Tabs[i];
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                DisplayError(ex);
            }
            return ribTab;
        }

        /// <summary>
        /// Reuses the tab if it already exists. Otherwise it creates one, adds it to the ribbon and
        /// returns it. On failure it returns whatever was assigned before the error, which may be
        /// null.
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

                    ComponentManager.Ribbon.Tabs.Add(ribTab);
                    ribTab.IsAnonymous = true;
                }

                return ribTab;
            }
            catch (Exception ex)
            {
                DisplayError(ex);
            }
            return ribTab;
        }

        /// <summary>
        /// Returns true only if a panel on this tab has a source id equal to AC_PANEL_ID. A null
        /// tab raises an exception, which is reported, and the method then returns false.
        /// </summary>
        protected bool CheckIfPanelExists(RibbonTab ribTab)
        {
            bool exists = false;
            try
            {
                RibbonControl ribctrl = ComponentManager.Ribbon;

                for (int i = 0; i < ribTab.Panels.Count; i++)
                {
                    Autodesk.Windows.RibbonPanel ribbonPanel = ribTab.Panels[i];
                    if (ribbonPanel != null && ribbonPanel.Source.Id != null && ribbonPanel.Source.Id.Equals(AC_PANEL_ID))
                    {
                        exists = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayError(ex);
            }
            return exists;
        }

        /// <summary>
        /// Wraps the source in a RibbonPanel and stamps AC_PANEL_ID on it, which is what
        /// CheckIfPanelExists and removeRibbonPanel match on. A null source adds nothing.
        /// </summary>
        protected void AddPanel(RibbonTab ribTab, RibbonPanelSource ribSourcePanel)
        {
            try
            {
                if (ribSourcePanel != null)
                {
                    RibbonPanel power_panel = new RibbonPanel();
                    power_panel.Source = ribSourcePanel;
                    power_panel.Source.Id = AC_PANEL_ID;

                    power_panel.IsAnonymous = true;

                    ribTab.Panels.Add(power_panel);
                }
            }
            catch (Exception ex)
            {
                DisplayError(ex);
            }
        }

        /// <summary>
        /// The overloads differ only in how the size is given; both shorter forms resolve to the
        /// RibbonItemSize version below, and isLarge false means Standard.
        /// </summary>
        protected RibbonButton CreateRibbonButton(string text, string command, string title, string content, string expandedContent, Icon icon, Image image)
        {
            return CreateRibbonButton(text, command, title, content, expandedContent, icon, image, RibbonItemSize.Standard);
        }
        protected RibbonButton CreateRibbonButton(string text, string command, string title, string content, string expandedContent, Icon icon, Image image, bool isLarge)
        {
            RibbonItemSize riSize = RibbonItemSize.Standard;
            if (isLarge)
            {
                riSize = RibbonItemSize.Large;
            }
            return CreateRibbonButton(text, command, title, content, expandedContent, icon, image, riSize);
        }

        protected RibbonButton CreateRibbonButton(string text, string command, string title, string content, string expandedContent, Icon icon, Image image, RibbonItemSize size)
        {
            RibbonButton rbutton = new RibbonButton();
            // The trailing space works as Enter on the command line when AcRibbonCommandHandler
            // sends this string.
            rbutton.CommandParameter = command + " ";
            rbutton.CommandHandler = new AcRibbonCommandHandler();
            // Text is set and shown only when non-empty; otherwise the button shows just its
            // image.
            if (!string.IsNullOrEmpty(text))
            {
                rbutton.Text = text;
                rbutton.ShowText = true;
            }
            System.Windows.Media.Imaging.BitmapImage bmpImage = null;
            // An icon takes precedence over an image. If neither is given, no image is set and
            // ShowImage stays at its default.
            if (icon != null)
            {
                bmpImage = GetBitMapImage(icon);
            }
            else if (image != null)
            {
                bmpImage = GetBitMapImage(image);
            }

            if (bmpImage != null)
            {
                rbutton.Image = bmpImage;
                // The same bitmap serves both the small and the large slot.
                rbutton.LargeImage = bmpImage;
                rbutton.ShowImage = true;
            }

            // Create the tooltip
            var tooltip = new RibbonToolTip();
            tooltip.Command = command;
            tooltip.Title = title;
            tooltip.Content = content;
            tooltip.ExpandedContent = expandedContent; // Display text when an extended tooltip is shown         

            rbutton.ToolTip = tooltip;

            // When the ribbon shrinks, text is dropped first and the image stays.
            rbutton.ResizeStyle = RibbonItemResizeStyles.HideText;
            rbutton.Size = size;
            return rbutton;
        }

        /// <summary>
        /// Builds a split button without text. The caller adds its items. The image may end up
        /// null, yet ShowImage is still set.
        /// </summary>
        protected RibbonSplitButton CreateRibbonSplitButton(Icon icon, Image image)
        {
            RibbonSplitButton rserviceSplitButton = new RibbonSplitButton();
            rserviceSplitButton.CommandHandler = new AcRibbonCommandHandler();
            rserviceSplitButton.IsEnabled = true;

            System.Windows.Media.Imaging.BitmapImage bmpImage = null;
            if (icon != null)
            {
                bmpImage = GetBitMapImage(icon);
            }
            else if (image != null)
            {
                bmpImage = GetBitMapImage(image);
            }
            rserviceSplitButton.Image = bmpImage;
            rserviceSplitButton.LargeImage = bmpImage;
            rserviceSplitButton.ShowImage = true;
            rserviceSplitButton.ResizeStyle = RibbonItemResizeStyles.HideText;
            return rserviceSplitButton;
        }

        public System.Windows.Media.Imaging.BitmapImage GetBitMapImage(Icon icon)
        {
            System.Windows.Media.Imaging.BitmapImage aBitMap = null;

            if (icon != null)
            {
                Bitmap bmp = icon.ToBitmap();

                // The icon is encoded as PNG into memory so WPF can decode it.
                MemoryStream strm = new MemoryStream();
                bmp.Save(strm, System.Drawing.Imaging.ImageFormat.Png);

                aBitMap = new System.Windows.Media.Imaging.BitmapImage();
                aBitMap.BeginInit();
                // Save leaves the stream position at its end, so it is rewound before WPF reads
                // it.
                strm.Seek(0, SeekOrigin.Begin);
                aBitMap.StreamSource = strm;
                aBitMap.EndInit();
            }
            return aBitMap;
        }

        protected System.Windows.Media.Imaging.BitmapImage GetBitMapImage(Image image)
        {
            System.Windows.Media.Imaging.BitmapImage aBitMap = null;

            if (image != null)
            {
                MemoryStream strm = new MemoryStream();
                image.Save(strm, System.Drawing.Imaging.ImageFormat.Png);

                aBitMap = new System.Windows.Media.Imaging.BitmapImage();
                aBitMap.BeginInit();
                strm.Seek(0, SeekOrigin.Begin);
                aBitMap.StreamSource = strm;
                aBitMap.EndInit();
            }
            return aBitMap;
        }

        /// <summary>
        /// Returns null for a null or empty string. A relative string is accepted because of
        /// UriKind.RelativeOrAbsolute.
        /// </summary>
        protected System.Windows.Media.Imaging.BitmapImage GetBitMapImage(string UriString)
        {
            System.Windows.Media.Imaging.BitmapImage aBitMap = null;

            if (!string.IsNullOrEmpty(UriString))
            {
                aBitMap = new System.Windows.Media.Imaging.BitmapImage();
                aBitMap.BeginInit();
                aBitMap.UriSource = new Uri(UriString, UriKind.RelativeOrAbsolute);
                aBitMap.EndInit();
            }

            return aBitMap;
        }

        /// <summary>
        /// The directory and name are joined by plain concatenation, so picsDir must already end
        /// with a separator. An empty picsDir yields null even when iconName is given.
        /// </summary>
        protected System.Windows.Media.Imaging.BitmapImage GetBitMapImage(string picsDir, string iconName)
        {
            System.Windows.Media.Imaging.BitmapImage aBitMap = null;

            if (!string.IsNullOrEmpty(picsDir))
            {
                string UriString = picsDir + iconName;
                aBitMap = GetBitMapImage(UriString);
            }
            return aBitMap;
        }
    }
}
