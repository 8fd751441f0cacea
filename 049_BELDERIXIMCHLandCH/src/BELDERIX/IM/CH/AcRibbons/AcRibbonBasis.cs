using Autodesk.Windows;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Media.Imaging;
using System.IO;
using Autodesk.AutoCAD.Windows;
using System.Windows.Controls;
using System.Windows;
using Autodesk.Map.IM.Config;
using System.Drawing.Imaging;

using Bitmap = System.Drawing.Bitmap;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Autodesk.Map.IM.Exceptions;
using Autodesk.AutoCAD.Windows.Data;

namespace BELDERIX.IM.CH.AcRibbons
{
    /// <summary>
    /// This Class holds all important methotds to create a ribbontab in the acad ribbon
    /// </summary>
    public class AcRibbonBasis 
    {
        protected static string AC_TAB_TITLE = "CH Tools";
        /// <summary>
        /// TabId of the optiosnal ribbontab with actions, that are not depending on the datamodel or to be corect depending on State of the datamodel.
        /// </summary>
        private const string AC_TAB_ID = "TAB_ID_" + "CH_TOOLS";
        /// <summary>
        /// TabName of the optiosnal ribbontab with actions, that are not depending on the datamodel or to be corect depending on State of the datamodel.
        /// </summary>       
        private const string AC_TAB_NAME = "CH Tools";
        /// <summary>
        /// ID with which the panel searchs for the corrct Tab where the panel should be inseted
        /// </summary>
        protected static string AC_PANEL_ID = "PANEL_ID_" + "AcRibbons";
        /// <summary>
        /// Standard Einstellungen
        /// </summary>
        public AcRibbonBasis()
        {
      
        }        
        /// <summary>
        /// Displays an error message.
        /// </summary>
        protected void DisplayError(Exception ex)
        {
            // Builds the exception type followed by each message down the inner-exception chain,
            // one per line.
            string sExMessage = string.Empty;
            
            sExMessage += ex.GetType().ToString() + Environment.NewLine;

            while (ex != null)
            {
                sExMessage += ex.Message + Environment.NewLine;
                ex = ex.InnerException;
            }
            
            AcadUtil.Ac.WriteMessage(sExMessage);
        }

        /// <summary>
        /// Diese Methode entfernt das Ribbon-Tab
        /// </summary>
        public static void RemoveAcRibbon()
        {
            // Das Ribbon ermitteln
            var ribControl = Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet.RibbonControl;
            if (ribControl == null)
            {
                return;
            }

            // Only the first panel found with AC_PANEL_ID is removed from each tab that is
            // searched.
            removeRibbonPanel();
            for (int i = ribControl.Tabs.Count - 1; i >= 0; i--)
            {
                // The tab is only removed when it has no panels left, so panels that other add-ins
                // placed on the shared tab keep it alive.
                if (ribControl.Tabs[i].Id.Equals(AC_TAB_ID))
                {
                    if(ribControl.Tabs[i].Panels.Count == 0)
                    {
                        ribControl.Tabs.Remove(ribControl.Tabs[i]);
                    }                   
                    break;
                }
            }
        }
        
        private static bool removeRibbonPanel()
        {      
            // Das Ribbon ermitteln
            var ribControl = Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet.RibbonControl;
            if (ribControl == null)
            {
                return false;
            }
                 
            // The active tab is searched first; every tab is searched only when the panel is not
            // found there.
            var ribTab = ribControl.ActiveTab;
            if (ribTab == null)
            {
                return false;
            }

            bool panelRemoved = false;
            for (int i = 0; i < ribTab.Panels.Count; i++)
            {
                var ribPanel = ribTab.Panels[i];

                if (ribPanel != null &&
                    ribPanel.Source.Id != null &&
                     ribPanel.Source.Id.Equals(AC_PANEL_ID))
                {
                    panelRemoved = true;
                    ribTab.Panels.Remove(ribPanel);
                    break;
                }
            }

            if (!panelRemoved)
            {
                // The inner break only ends the search of the current tab, so a matching panel is
                // removed from each tab that has one.
                for (int iTab = 0; iTab < ribControl.Tabs.Count; iTab++)
                {
                    var ribTabLocal = ribControl.Tabs[iTab];
                    for (int i = 0; i < ribTabLocal.Panels.Count; i++)
                    {
                        var ribPanel = ribTabLocal.Panels[i];
                        if (ribPanel != null &&
                            ribPanel.Source.Id != null &&
                             ribPanel.Source.Id.Equals(AC_PANEL_ID))
                        {
                            panelRemoved = true;
                            ribTabLocal.Panels.Remove(ribPanel);
                            break;
                        }
                    }
                }
            }

            return panelRemoved;
        }

        /// <summary>
        /// Add or Create the ribbontab for a acrion or actions, that are not depending on the datamodel, or are depending on a certein state of a functionality.
        /// </summary>
        protected RibbonTab getAcRibbonTab()
        {
            RibbonTab ribTab = null;

            
            try
            {
                // Das RibbonControl ermitteln
                var ribControl = Autodesk.Windows.ComponentManager.Ribbon;
                // ComponentManager.Ribbon is null until the ribbon has loaded; the resulting
                // exception is caught and reported, and null is returned.
                for (int i = 0; i < ribControl.Tabs.Count; i++)
                {
                    if (ribControl.Tabs[i].Id.Equals(AC_TAB_ID))
                    {
                        return ribControl.Tabs[i];
                    }
                }
                
                // The tab is matched by Id alone, so any add-in that uses the same id shares this
                // tab.
                return null;
            }
            catch (Exception ex)
            {
                DisplayError(ex);
            }

            return ribTab;
        }

        /// <summary>
        /// Add or Create the ribbontab for a acrion or actions, that are not depending on the datamodel, or are depending on a certein state of a functionality.
        /// </summary>
        protected RibbonTab createAcRibbonTab()
        {
            RibbonTab ribTab = null;

            try
            {
                ribTab = getAcRibbonTab();
                if (ribTab == null)
                {
                    // Das TabControl erstellen
                    ribTab = new RibbonTab();
                    ribTab.Id = AC_TAB_ID;
                    ribTab.Name = AC_TAB_NAME;
                    ribTab.Title = AC_TAB_TITLE;
                    ribTab.IsVisible = true;

                    // Das Tab zum Ribbon hinzufügen
                    Autodesk.Windows.ComponentManager.Ribbon.Tabs.Add(ribTab);
                    // Set after the tab is added to the ribbon, so the tab is not stored in the
                    // user's CUI customisation and has to be rebuilt after a workspace change.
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
        /// Check if the panel exists
        /// </summary>
        protected bool CheckIfPanelExists(RibbonTab ribTab)
        {
            bool panelFound = false;
            try
            {
                // Das Ribbon ermitteln
                var ribControl = Autodesk.Windows.ComponentManager.Ribbon;
                for (int i = 0; i < ribTab.Panels.Count; i++)
                {
                    var ribPanel = ribTab.Panels[i];

                    // A panel whose Source is null would throw here; the exception is caught and
                    // the method then returns false.
                    if (ribPanel != null &&
                        ribPanel.Source.Id != null &&
                         ribPanel.Source.Id.Equals(AC_PANEL_ID))
                    {
                        panelFound = true;
                        break;
                    }
                }
            }
            catch(Exception ex)
            {
                DisplayError(ex);
            }

            return panelFound;
        }
        /// <summary>
        /// Add the panels with there contains to the tab in the acrion or actions, that are not depending on the datamodel, or are depending on a certein state of a functionality.
        /// </summary>
        protected void AddPanel(RibbonTab ribTab, RibbonPanelSource ribSourcePanel)
        {
            try
            {                
                if (ribSourcePanel != null)
                {
                    // Das Panel erstellen
                    var ribPanelS = new RibbonPanel();
                    ribPanelS.Source = ribSourcePanel;

                    // Das Panel zum Tab hinzufügen
                    ribPanelS.Source.Id = AC_PANEL_ID;
                    ribPanelS.IsAnonymous = true;
                    ribTab.Panels.Add(ribPanelS);

                }
              

            }
            catch (Exception ex)
            {
                DisplayError(ex);
            }

        }

        /// <summary>
        /// Erstellt einen normalen Ribbon-Button text, icon, iamge, largeImage
        /// </summary>
        protected RibbonButton CreateRibbonButton(string text, string command, string title, string content, string expandedContent, System.Drawing.Icon icon, System.Drawing.Image image )
        {
            // The overload without a size always produces a standard-size button.
            return CreateRibbonButton(text, command, title, content, expandedContent, icon,  image, RibbonItemSize.Standard);
        }

        protected RibbonButton CreateRibbonButton(string text, string command, string title, string content, string expandedContent, System.Drawing.Icon icon, System.Drawing.Image image, bool isLarge)
        {
            RibbonItemSize itemSize = RibbonItemSize.Standard;
            if (isLarge)
            {
                itemSize = RibbonItemSize.Large;
            }
            return CreateRibbonButton(text, command, title, content, expandedContent, icon, image, itemSize);
        }

        /// <summary>
        /// Erstellt einen normalen Ribbon-Button
        /// </summary>
        protected RibbonButton CreateRibbonButton(string text, string command, string title, string content, string expandedContent, System.Drawing.Icon icon, System.Drawing.Image image, RibbonItemSize size)
        {
            // Den Button erstellen
            RibbonButton ribButton = new RibbonButton();

            // Den Befehl zuweisen
            ribButton.CommandParameter = command + " ";
            ribButton.CommandHandler = new AcRibbonCommandHandler();

            // Den Text einstellen (nur in Details-Ansicht sichtbar)
            if (!string.IsNullOrEmpty(text))
            {
                ribButton.Text = text;
                ribButton.ShowText = true;
            }
            // Das Icon einstellen

            BitmapImage bmpImg = null;

            // An icon takes precedence over an image; the same picture is used for both the small
            // and the large image.
            if (icon != null)
            {
                bmpImg = GetBitMapImage(icon);
            }
            else if (image != null)
            {
                bmpImg = GetBitMapImage(image);
            }

            if (bmpImg != null)
            {
                ribButton.Image = bmpImg;
                ribButton.LargeImage = bmpImg;
                ribButton.ShowImage = true;
            }

            // QuickHelptext einstellen
            RibbonToolTip tip = new RibbonToolTip();
            // Quick Help benötigt die Kommandomaske
            // could be CommandName -> string.Empty or a global commadn strinng.
            tip.Command = command;
            tip.Title = title;
            // Custom tool tip 
            tip.Content = content;
            tip.ExpandedContent = expandedContent;
            ribButton.ToolTip = tip;

            // When the ribbon runs short of space, the image is hidden before the text.
            ribButton.ResizeStyle = RibbonItemResizeStyles.HideImage;
            ribButton.Size = size;

            return ribButton;
        }

        protected RibbonSplitButton CreateRibbonSplitButton(System.Drawing.Icon icon, System.Drawing.Image image)
        {

            // Den Button erstellen
            var button = new Autodesk.Windows.RibbonSplitButton();
            button.CommandHandler = new AcRibbonCommandHandler();
            // elements are off by default, so this reactiveattribute is important
            button.IsEnabled = true;

            BitmapImage bmpImg = null;

            if (icon != null)
            {
                bmpImg = GetBitMapImage(icon);
            }
            else if (image != null)
            {
                bmpImg = GetBitMapImage(image);
            }

            button.Image = bmpImg;
            button.LargeImage = bmpImg;
            button.ShowImage = true;
            button.ResizeStyle = RibbonItemResizeStyles.HideImage;
            return button;
        }

        /// <summary>
        /// Return a bitmapimage out of an Bitmap / drawing.icon / system.icon
        /// </summary>
        /// <param name="icon"></param>
        /// <returns></returns>
        public BitmapImage GetBitMapImage(System.Drawing.Icon icon)
        {
            BitmapImage bitMap = null;

            // Theme-Icon laden
            if (icon != null)
            {

                // The icon is stored as PNG in memory because a WPF BitmapImage cannot use a
                // System.Drawing icon directly.
                Bitmap bitmap = icon.ToBitmap();

                // Bitmap des Icons in ein MemoryStream konvertieren und laden
                System.IO.MemoryStream stream = new System.IO.MemoryStream();
                bitmap.Save(stream, ImageFormat.Png);

                bitMap = new BitmapImage();
                bitMap.BeginInit();
                // The stream has to be rewound after Save, or the BitmapImage would read from the
                // end and get no data.
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                bitMap.StreamSource = stream;
                bitMap.EndInit();
            }

            return bitMap;
        }
        /// <summary>
        /// Return a bitmapimage out of an Bitmap / drawing.icon / system.icon
        /// </summary>
        protected BitmapImage GetBitMapImage(System.Drawing.Image image)
        {
            BitmapImage bitMap = null;

            // Theme-Icon laden
            if (image != null)
            {
                // Bitmap des Icons in ein MemoryStream konvertieren und laden
                System.IO.MemoryStream stream = new System.IO.MemoryStream();
                image.Save(stream, ImageFormat.Png);

                bitMap = new BitmapImage();
                bitMap.BeginInit();
                stream.Seek(0, System.IO.SeekOrigin.Begin);
                bitMap.StreamSource = stream;
                bitMap.EndInit();
            }

            return bitMap;
        }

        /// <summary>
        /// Return a bitmapimage out of an uri string
        /// </summary>
        protected BitmapImage GetBitMapImage(string UriString)
        {
            BitmapImage bitMap = null;


            if (!string.IsNullOrEmpty(UriString))
            {
                bitMap = new BitmapImage();
                bitMap.BeginInit();
                // A relative string is accepted; it is resolved against the base of the calling
                // context.
                bitMap.UriSource = new Uri(UriString, UriKind.RelativeOrAbsolute);
                bitMap.EndInit();
            }

            return bitMap;
        }

        /// <summary>
        /// Return a bitmapimage out of an path and name of a saved icon
        /// </summary>
        protected BitmapImage GetBitMapImage(string picsDir, string iconName)
        {
            BitmapImage bitMap = null;

            if (!string.IsNullOrEmpty(picsDir))
            {
                // The strings are joined as they are, so picsDir must already end with a path
                // separator.
                var UriString = picsDir + iconName;
                bitMap = GetBitMapImage(UriString);
            }

            return bitMap;
        }

    }
}
