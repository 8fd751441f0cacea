/*
 * Builds a custom ribbon tab and panel, fills it with buttons, and removes them again. Both tab
 * and panel are found only by their fixed Id strings, so a later call can find what an earlier one
 * added. A subclass calls createAcRibbonTab, which reuses the tab if it already exists. It checks
 * CheckIfPanelExists, builds buttons with CreateRibbonButton, and adds a panel source with
 * AddPanel. RemoveAcRibbon, which is static and needs no instance, removes the panel first and
 * then removes the tab if no panels are left. Errors inside the helpers are written to the command
 * line by DisplayError, and the helper then returns null or false.
 */
#pragma warning disable
using System;
using System.Collections.Generic;

using BELDERIX.IM.CH.AcadUtil;

using Autodesk.Windows;
using Autodesk.AutoCAD.Ribbon;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;


namespace BELDERIX.IM.CH.AcRibbons
{
    public class AcRibbonBasis
    {
        
        /// <summary>
        /// The title is static and not const, so a subclass can change it before createAcRibbonTab
        /// runs; a tab that already exists keeps its old title.
        /// </summary>
        protected static string AC_TAB_TITLE = "CH Tools";

        /// <summary>
        /// AddPanel gives every panel it adds this Id, and CheckIfPanelExists and removeRibbonPanel
        /// find panels only by this Id.
        /// </summary>
        protected static string AC_PANEL_ID = "PANEL_ID_AcRibbons";

        /// <summary>
        /// Tabs are matched by this Id, never by name or title, in getAcRibbonTab and
        /// RemoveAcRibbon.
        /// </summary>
        private const string AC_TAB_ID = "TAB_ID_CH_TOOLS";
        private const string AC_TAB_NAME = "CH Tools";

        public AcRibbonBasis()
            : base()
        {
            
        }

        /// <summary>
        /// Builds one message: the type of the outermost exception, then the message of each
        /// exception down the InnerException chain, one per line. For example, an
        /// InvalidOperationException "A" wrapping an IOException "B" prints the outer type name,
        /// then "A", then "B".
        /// </summary>
        protected void DisplayError(System.Exception ex)
        {
            string l_sExInfo = string.Empty;

            l_sExInfo = l_sExInfo + ex.GetType().ToString() + System.Environment.NewLine;

            while (ex != null)
            {
                l_sExInfo = l_sExInfo + ex.Message + System.Environment.NewLine;

                ex = ex.InnerException;
            }

            Ac.WriteMessage(l_sExInfo);
        }

        public static void RemoveAcRibbon()
        {
            RibbonControl ribbonControl = RibbonServices.RibbonPaletteSet.RibbonControl;
            if (ribbonControl == null) return;

            // The panel is removed first, so the empty-tab check below sees the tab after the
            // removal.
            bool RemovedRibbonPanel = removeRibbonPanel();

            //If no panel exists on CH Tools, remove it
            for (int i = ribbonControl.Tabs.Count - 1; i >= 0; i--)
            {
                // Only the first tab with the Id, counting from the end, is handled before the
                // method returns. It is removed only if it has no panels left, so a tab that still
                // holds other panels stays.
                if (ribbonControl.Tabs[i].Id.Equals(AC_TAB_ID))
                {
                    RibbonTab ribTab = ribbonControl.Tabs[i];
                    if (ribTab.Panels.Count ==0 )
                    {
                        ribbonControl.Tabs.Remove(ribbonControl.Tabs[i]);
                    }
                    return;
                }
            }    
        }

        /// <summary>
        /// Looks in the active tab first and removes the first panel whose source Id matches. Only
        /// if none is found does it scan all tabs. There the break leaves only the inner loop, so
        /// the first match in each tab is removed; two tabs each holding such a panel both lose it.
        /// Stopping right after Remove avoids indexing the shrunken panel list. Returns true if any
        /// panel was removed.
        /// </summary>
        private static bool removeRibbonPanel()
        {
            RibbonControl ribbonControl = RibbonServices.RibbonPaletteSet.RibbonControl;
            if (ribbonControl == null) return false;

            RibbonTab ribTab = ribbonControl.ActiveTab;
            if (ribTab == null) return false;

            bool bOK = false;
            for (int j = 0; j < ribTab.Panels.Count; j++)
            {
                RibbonPanel ribbonPanel = ribTab.Panels[j];
                if (ribbonPanel != null && ribbonPanel.Source.Id != null)
                {
                    if (ribbonPanel.Source.Id.Equals(AC_PANEL_ID))
                    {
                        bOK = true;
                        ribTab.Panels.Remove(ribbonPanel);
                        break;
                    }
                }
            }

            //Not found in active tab, search in all tabs
            if (!bOK)
            {
                for (int i = 0; i < ribbonControl.Tabs.Count; i++)
                {
                    RibbonTab ribTabAny = ribbonControl.Tabs[i];
                    for (int j = 0; j < ribTabAny.Panels.Count; j++)
                    {
                        RibbonPanel ribbonPanel = ribTabAny.Panels[j];
                        if (ribbonPanel != null && ribbonPanel.Source.Id != null)
                        {
                            if (ribbonPanel.Source.Id.Equals(AC_PANEL_ID))
                            {
                                bOK = true;
                                ribTabAny.Panels.Remove(ribbonPanel);
                                break;
                            }
                        }
                    }
                }

            }


            return bOK;
        }

        /// <summary>
        /// Reads ComponentManager.Ribbon and returns the first tab whose Id equals AC_TAB_ID, or
        /// null if there is none. An exception is reported through DisplayError and also gives
        /// null.
        /// </summary>
        protected RibbonTab getAcRibbonTab()
        {
            RibbonTab ribbonTab = null;

            try
            {

                RibbonControl m_pRibCtrl = ComponentManager.Ribbon;
                for (int i = 0; i < m_pRibCtrl.Tabs.Count; i++)
                {
                    if (m_pRibCtrl.Tabs[i].Id.Equals(AC_TAB_ID))
                    {
                        return m_pRibCtrl.Tabs[i];
                    }
                }

                return null;

            }
            catch (System.Exception ex)
            {
                DisplayError(ex);

                return ribbonTab;
            }
        }


        /// <summary>
        /// createRibbonTab
        /// </summary>
        /// <returns></returns>
        protected RibbonTab createAcRibbonTab()
        {
            RibbonTab ribbonTab = null;

            try
            {
                // Reusing an existing tab keeps repeated calls from adding a second tab with the
                // same Id. The result is null only if an exception occurred.
                ribbonTab = getAcRibbonTab();
                if (ribbonTab == null)
                {
                    ribbonTab = new RibbonTab();
                    ribbonTab.Id = AC_TAB_ID;
                    ribbonTab.Name = AC_TAB_NAME;
                    ribbonTab.Title = AC_TAB_TITLE;
                    ribbonTab.IsVisible = true;
                    RibbonControl m_pRibCtrl = ComponentManager.Ribbon;
                    m_pRibCtrl.Tabs.Add(ribbonTab);
                    ribbonTab.IsAnonymous = true;
                }

                return ribbonTab;

            }
            catch (System.Exception ex)
            {
                DisplayError(ex);

                return ribbonTab;
            }

        }

        /// <summary>
        /// Returns true if ribTab holds a panel whose source Id equals AC_PANEL_ID. Null panels and
        /// sources without an Id are skipped, and an exception gives false after it is reported.
        /// </summary>
        protected bool CheckIfPanelExists(RibbonTab ribTab)
        {
            bool panelExists =false;

            try
            { 
                RibbonControl m_pRibCtrl = ComponentManager.Ribbon;
                for (int j = 0; j < ribTab.Panels.Count; j++)
                {
                    RibbonPanel ribbonPanel = ribTab.Panels[j];
                    if (ribbonPanel != null && ribbonPanel.Source.Id != null)
                    {
                        if (ribbonPanel.Source.Id.Equals(AC_PANEL_ID))
                        {
                            panelExists = true;
                            break;
                        }
                    }
                }

                return panelExists;

            }
            catch (System.Exception ex)
            {
                DisplayError(ex);

                return panelExists;
            }
        }

        /// <summary>
        /// Wraps the source in a new panel and overwrites the source's Id with AC_PANEL_ID, so
        /// RemoveAcRibbon can find the panel later. A null source adds nothing. AddPanel does not
        /// check for duplicates, so calling CheckIfPanelExists first keeps a second panel from
        /// being added.
        /// </summary>
        protected void AddPanel(RibbonTab ribTab, RibbonPanelSource ribSourcePanel)
        {
            try
            {
                if (ribSourcePanel != null)
                {
                    RibbonPanel ribbonPanel = new RibbonPanel();
                    ribbonPanel.Source = ribSourcePanel;
                    ribbonPanel.Source.Id = AC_PANEL_ID;
                    ribbonPanel.IsAnonymous = true;
                    ribTab.Panels.Add(ribbonPanel);
                }

            }
            catch (System.Exception ex)
            {
                DisplayError(ex);

            }
        }

        protected RibbonButton CreateRibbonButton(string text,
                                        string command, 
                                        string title,
                                        string content,
                                        string expandedContent, 
                                        Icon icon,
                                        Image image)
        {
            // This overload passes RibbonItemSize.Standard; the bool overload maps true to Large
            // and false to Standard.
            return CreateRibbonButton(text, command, title, content, expandedContent, icon, image, RibbonItemSize.Standard);

        }

        protected RibbonButton CreateRibbonButton( string text, 
                                        string command, 
                                        string title,
                                        string content,
                                        string expandedContent, 
                                        Icon icon,
                                        Image image,
                                        bool isLarge)
        {
            RibbonItemSize ribSize = RibbonItemSize.Standard;
            if (isLarge)
            {
                ribSize = RibbonItemSize.Large;
            }

            return CreateRibbonButton(text, command, title, content, expandedContent, icon, image, ribSize);

        }

        protected RibbonButton CreateRibbonButton(string text, 
                                        string command, 
                                        string title,
                                        string content,
                                        string expandedContent, 
                                        Icon icon,
                                        Image image,
                                        RibbonItemSize size)
        {
            RibbonButton ribbonButton = new RibbonButton();
            // A space follows the command name; on the AutoCAD command line a space ends a command
            // as Enter does.
            ribbonButton.CommandParameter = command + " ";
          
            // Each button gets its own handler instance.
            ribbonButton.CommandHandler = new AcRibbonCommandHandler();

            if (!string.IsNullOrEmpty(text))
            {
                ribbonButton.Text = text;
                ribbonButton.ShowText = true;
            }

            //Add Icon to button
            BitmapImage bitMapImage = null;
            // An icon takes priority over an image when both are given. With neither, no image is
            // set and the button shows only its text.
            if (icon != null)
            {
                 bitMapImage = GetBitMapImage(icon);
            }
            else if (image != null)
            {
                bitMapImage = GetBitMapImage(image);
            }

             if (bitMapImage != null)
             {
                 ribbonButton.Image = bitMapImage;
                 // The same bitmap serves as both the small and the large image, whatever size is
                 // chosen.
                 ribbonButton.LargeImage = bitMapImage;
                 ribbonButton.ShowImage = true;
             }


            //Add Tooltip
            RibbonToolTip ribbonTipTitle = new RibbonToolTip();
            // The tooltip shows the command name without the trailing space that was added to
            // CommandParameter.
            ribbonTipTitle.Command = command;
            ribbonTipTitle.Title = title;
            ribbonTipTitle.Content = content;
            ribbonTipTitle.ExpandedContent = expandedContent;
            ribbonButton.ToolTip = ribbonTipTitle;

            // NoResize keeps the ribbon from changing the button's size when the panel runs short
            // of space.
            ribbonButton.ResizeStyle = RibbonItemResizeStyles.NoResize;
            ribbonButton.Size = size; 

            return ribbonButton;

        }

        /// <summary>
        /// Unlike CreateRibbonButton, this sets the image and ShowImage even when the bitmap is
        /// null, and sets no command parameter or tooltip.
        /// </summary>
        protected RibbonSplitButton CreateRibbonSplitButton(Icon icon, System.Drawing.Image image)
        {
            RibbonSplitButton ribbonButton = new RibbonSplitButton();
            ribbonButton.CommandHandler = new AcRibbonCommandHandler();

            ribbonButton.IsEnabled = true;

            BitmapImage bitMapImage = null;
            if (icon != null)
            {
                bitMapImage = GetBitMapImage(icon);
            }
            else if (image != null)
            {
                bitMapImage = GetBitMapImage(image);
            }
            ribbonButton.Image = bitMapImage;
            ribbonButton.LargeImage = bitMapImage;
            ribbonButton.ShowImage = true;

            ribbonButton.ResizeStyle = RibbonItemResizeStyles.NoResize;
           
            return ribbonButton;

        }

        /// <summary>
        /// Converts the icon to a Bitmap, encodes it as PNG into a memory stream and rewinds the
        /// stream to 0. BitmapImage reads StreamSource from the current position, and after Save
        /// that position is at the end, so without the Seek no data would be decoded. The stream is
        /// left open as the image's source.
        /// </summary>
        public  BitmapImage GetBitMapImage(Icon icon)
        {
            BitmapImage bitMapImage = null;

            if (icon != null)
            {
                Bitmap bitMap = icon.ToBitmap();
                MemoryStream ms = new MemoryStream();
                bitMap.Save(ms, ImageFormat.Png);
                bitMapImage = new BitmapImage();
                bitMapImage.BeginInit();
                ms.Seek(0, SeekOrigin.Begin);
                bitMapImage.StreamSource = ms;
                bitMapImage.EndInit();
            }
            return bitMapImage;
        }

        /// <summary>
        /// Same PNG round trip as the Icon overload, but the Image is saved directly with no
        /// conversion. A null image gives null.
        /// </summary>
        protected BitmapImage GetBitMapImage(Image image)
        {
            BitmapImage bitMapImage = null;

            if (image != null)
            {
                MemoryStream ms = new MemoryStream();
                image.Save(ms, ImageFormat.Png);
                bitMapImage = new BitmapImage();
                bitMapImage.BeginInit();
                ms.Seek(0, SeekOrigin.Begin);
                bitMapImage.StreamSource = ms;
                bitMapImage.EndInit();
            }
            return bitMapImage;
        }

        /// <summary>
        /// A null or empty string gives null. RelativeOrAbsolute accepts both full file paths and
        /// relative URIs.
        /// </summary>
        protected BitmapImage GetBitMapImage(String UriString)
        {
            BitmapImage bitMapImage = null;

            if (!string.IsNullOrEmpty(UriString))
            {
                bitMapImage = new BitmapImage();
                bitMapImage.BeginInit();
                bitMapImage.UriSource = new Uri(UriString, UriKind.RelativeOrAbsolute);
                bitMapImage.EndInit();
            }
            return bitMapImage;
        }


       /// <summary>
       /// The two parts are joined as plain strings, so picsDir must end with a separator.
       /// "C:\pics\" plus "run.png" gives "C:\pics\run.png", but "C:\pics" gives "C:\picsrun.png".
       /// An empty picsDir gives null.
       /// </summary>
       protected BitmapImage GetBitMapImage(string picsDir, String iconName)
        {
            BitmapImage bitMapImage = null;

            if (!string.IsNullOrEmpty(picsDir))
            {
                String UriString = picsDir + iconName;
                bitMapImage = GetBitMapImage(UriString);
            }
            return bitMapImage;
        }
    }
}
