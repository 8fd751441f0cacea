/*
 * Provides the shared ribbon plumbing for panels on one tab found by AC_TAB_ID: finding or
 * creating that tab, testing for and adding a panel, and removing the panel and then the tab once
 * it is empty. It also builds buttons from GDI+ icons, images or URIs. A panel is known only by
 * its source Id, which AddPanel sets from the static AC_PANEL_ID, and CheckIfPanelExists and
 * removeRibbonPanel match on that value. Buttons carry their command text in CommandParameter
 * together with an AcRibbonCommandHandler, which sends that text for execution. getAcRibbonTab,
 * createAcRibbonTab, CheckIfPanelExists and AddPanel report exceptions through DisplayError
 * instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Windows;

using Autodesk.AutoCAD.Ribbon;
using BELDERIX.IM.CH.AcadUtil;


namespace BELDERIX.IM.CH.AcRibbons
{
    public class AcRibbonBasis
    {
        private const string AC_TAB_ID = "TAB_ID_CH_TOOLS";

        private const string AC_TAB_NAME = "CH Tools";

        protected static string AC_TAB_TITLE = "CH Tools";

        /// <summary>
        /// Static and writable, so a subclass constructor that assigns it changes the id for all
        /// instances; the last assignment decides every later panel lookup and removal.
        /// </summary>
        protected static string AC_PANEL_ID = "PANEL_ID_AcRibbons";


        public AcRibbonBasis()
        {
        }

        /// <summary>
        /// Builds the outermost exception type, then every message down the InnerException chain;
        /// one outer exception wrapping one inner exception gives three lines: outer type, outer
        /// message, inner message.
        /// </summary>
        protected void DisplayError(Exception ex)
        {
            string err = string.Empty;

            err += ex.GetType().ToString() + Environment.NewLine;

            //add all exception messages to error message string
            while (ex != null)
            {
                err += ex.Message + Environment.NewLine;
                ex = ex.InnerException;
            }

            Ac.WriteMessage(err);
        }

        /// <summary>
        /// Remove the AcRibbon button from the ribbon tab
        /// </summary>
        public static void RemoveAcRibbon()
        {
            RibbonControl ribCon;

            ribCon = RibbonServices.RibbonPaletteSet.RibbonControl;

            if (ribCon == null)
            {
                return;
            }


            // The panel is removed first so the tab can be tested for emptiness; a tab that still
            // holds panels of other tools is kept, and only an empty one is removed.
            removeRibbonPanel();



            // Walking backwards keeps the indexes of unvisited tabs valid across a removal; the
            // method stops after the first tab with AC_TAB_ID.
            for (int i = ribCon.Tabs.Count - 1; i >= 0; i--)
            {
                if (ribCon.Tabs[i].Id.Equals(AC_TAB_ID)) // 'CH-Tools'
                {
                    // we have it

                    if (ribCon.Tabs[i].Panels.Count != 0)
                    {
                        break;
                    }

                    ribCon.Tabs.Remove(ribCon.Tabs[i]);

                    return;
                }
            }
        }



        /// <summary>
        /// Searches the active tab first and stops at its first match. Only if none is found there
        /// does it scan every tab, where break leaves just the inner loop, so at most one panel per
        /// tab is removed. Returns false also when the ribbon or active tab is missing.
        /// </summary>
        private static bool removeRibbonPanel()
        {
            RibbonControl ribCon;

            ribCon = RibbonServices.RibbonPaletteSet.RibbonControl;

            if (ribCon == null)
            {
                return false;
            }


            RibbonTab ribTabActive;

            ribTabActive = ribCon.ActiveTab;

            if (ribTabActive == null)
            {
                return false;
            }


            bool found = false;

            for (int i = 0; i < ribTabActive.Panels.Count; i++)
            {
                RibbonPanel ribPanel = ribTabActive.Panels[i];

                if (ribPanel != null && ribPanel.Source.Id != null && ribPanel.Source.Id.Equals(AC_PANEL_ID))
                {
                    found = true;
                    ribTabActive.Panels.Remove(ribPanel);
                    break;
                }
            }

            // the panel may sit on any other ribbon tab

            if (!found)
            {
                for (int i = 0; i < ribCon.Tabs.Count; i++)
                {
                    RibbonTab ribTab = ribCon.Tabs[i];

                    for (int j = 0; j < ribTab.Panels.Count; j++)
                    {
                        RibbonPanel ribPanel = ribTab.Panels[j];

                        if (ribPanel != null && ribPanel.Source.Id != null && ribPanel.Source.Id.Equals(AC_PANEL_ID))
                        {
                            found = true;
                            ribTab.Panels.Remove(ribPanel);
                            break;
                        }
                    }
                }
            }


            return found;
        }



        /// <summary>
        /// This is a linear search by Id; if ComponentManager.Ribbon is null, reading Tabs throws,
        /// the error is reported and null comes back.
        /// </summary>
        protected RibbonTab getAcRibbonTab()
        {
            RibbonTab tab = null;

            try
            {
                RibbonControl ribCon;

                ribCon = ComponentManager.Ribbon;

                for (int i = 0; i < ribCon.Tabs.Count; i++)
                {
                    if (ribCon.Tabs[i].Id.Equals(AC_TAB_ID))
                    {
                        return ribCon.Tabs[i];
                    }
                }

                return null;
            }
            catch (Exception ex)
            {
                DisplayError(ex);

                return tab;
            }
        }

        /// <summary>
        /// Reuses an existing tab with AC_TAB_ID, so several panel classes land on one shared tab;
        /// a new tab is added to the ribbon before IsAnonymous is set.
        /// </summary>
        protected RibbonTab createAcRibbonTab()
        {
            RibbonTab tab = null;

            try
            {
                tab = getAcRibbonTab();

                /* Create the tab if necessary. */
                if (tab == null)
                {
                    tab = new RibbonTab();
                    tab.Id = AC_TAB_ID;
                    tab.Name = AC_TAB_NAME;
                    tab.Title = AC_TAB_TITLE;
                    tab.IsVisible = true;

                  ComponentManager.Ribbon.Tabs.Add(tab);

                    tab.IsAnonymous = true;
                }

                return tab;
            }
            catch (Exception ex)
            {
                DisplayError(ex);

                return tab;
            }
        }


        /// <summary>
        /// Any exception is reported and the result stays false, so a failed check reads as "panel
        /// not present".
        /// </summary>
        protected bool CheckIfPanelExists(RibbonTab ribTab)
        {
            bool found = false;

            try
            {
                RibbonControl ribCon;

                ribCon = ComponentManager.Ribbon;

                foreach (RibbonPanel panel in ribTab.Panels)
                {
                    if (panel != null && panel.Source.Id != null && panel.Source.Id.Equals(AC_PANEL_ID))
                    {
                        found = true;

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                DisplayError(ex);
            }

            return found;
        }

        /// <summary>
        /// A null source is ignored. The Id is written onto the source object itself, so the
        /// caller's RibbonPanelSource carries AC_PANEL_ID afterwards.
        /// </summary>
        protected void AddPanel(RibbonTab ribTab, RibbonPanelSource ribSourcePanel)
        {
            try
            {
                if (ribSourcePanel != null)
                {
                    RibbonPanel panel = new RibbonPanel();
                    panel.Source = ribSourcePanel;

                    panel.Source.Id = AC_PANEL_ID;

                    panel.IsAnonymous = true;

                    ribTab.Panels.Add(panel);
                }
            }
            catch (Exception ex)
            {
                DisplayError(ex);
            }
        }


        protected RibbonButton CreateRibbonButton(string text, string command, string title, string content, string expandedContent, Icon icon, Image image)
        {
            return CreateRibbonButton(text, command, title, content, expandedContent, icon, image, RibbonItemSize.Standard);
        }

        /// <summary>
        /// A true flag gives RibbonItemSize.Large and a false flag gives RibbonItemSize.Standard.
        /// </summary>
        protected RibbonButton CreateRibbonButton(string text, string command, string title, string content, string expandedContent, Icon icon, Image image, bool isLarge)
        {
            var size = RibbonItemSize.Standard;

            if (isLarge)
            {
                size = RibbonItemSize.Large;
            }

            return CreateRibbonButton(text, command, title, content, expandedContent, icon, image, size);
        }

        protected RibbonButton CreateRibbonButton(string text, string command, string title, string content, string expandedContent, Icon icon, Image image, RibbonItemSize size)
        {
            RibbonButton ribBut = new RibbonButton();
            // The trailing space ends the command once the text is sent, as a space does at the
            // command line; for AC_MAPTOACAD the text sent is "AC_MAPTOACAD ".
            ribBut.CommandParameter = command + " ";
            ribBut.CommandHandler = new AcRibbonCommandHandler();

            if (!string.IsNullOrEmpty(text))
            {
                ribBut.Text = text;
                ribBut.ShowText = true;
            }

            BitmapImage bufBitmap = null;

            // An icon wins over an image; with neither, no picture is set and ShowImage keeps its
            // default.
            if (icon != null)
            {
                bufBitmap = GetBitMapImage(icon);
            }
            else if (image != null)
            {
                bufBitmap = GetBitMapImage(image);
            }

            if (bufBitmap != null)
            {
                ribBut.Image = bufBitmap;
                ribBut.LargeImage = bufBitmap;
                ribBut.ShowImage = true;
            }

            RibbonToolTip ribTT = new RibbonToolTip();
            // The tooltip shows the command without the trailing space.
            ribTT.Command = command;
            ribTT.Title = title;
            ribTT.Content = content;
            ribTT.ExpandedContent = expandedContent;
            ribBut.ToolTip = ribTT;

            ribBut.ResizeStyle = RibbonItemResizeStyles.HideText;
            ribBut.Size = size;

            return ribBut;
        }

        protected RibbonSplitButton CreateRibbonSplitButton(Icon icon, Image image)
        {
            RibbonSplitButton ribSplitBut = new RibbonSplitButton();
            ribSplitBut.CommandHandler = new AcRibbonCommandHandler();
            ribSplitBut.IsEnabled = true;

            BitmapImage bufBitmap = null;

            if (icon != null)
            {
                bufBitmap = GetBitMapImage(icon);
            }
            else if (image != null)
            {
                bufBitmap = GetBitMapImage(image);
            }

            // Unlike CreateRibbonButton, this sets ShowImage to true even when both icon and image
            // are null and the bitmap is null.
            ribSplitBut.Image = bufBitmap;
            ribSplitBut.LargeImage = bufBitmap;
            ribSplitBut.ShowImage = true;
            ribSplitBut.ResizeStyle = RibbonItemResizeStyles.HideText;

            return ribSplitBut;
        }


        /// <summary>
        /// Converts the icon through a PNG-encoded MemoryStream. The stream is rewound before it is
        /// assigned because after Save its position is at the end, and BitmapImage reads from the
        /// current position. The stream is never disposed and remains the bitmap's source.
        /// </summary>
        public BitmapImage GetBitMapImage(Icon icon)
        {
            BitmapImage bitmapImage = null;

            if (icon != null)
            {
                Bitmap bmp = icon.ToBitmap();

                MemoryStream mstream = new MemoryStream();

                bmp.Save(mstream, System.Drawing.Imaging.ImageFormat.Png);

                bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                mstream.Seek(0, System.IO.SeekOrigin.Begin);
                bitmapImage.StreamSource = mstream;
                bitmapImage.EndInit();
            }

            return bitmapImage;
        }

        protected BitmapImage GetBitMapImage(Image image)
        {
            BitmapImage bitmapImage = null;

            if (image != null)
            {
                MemoryStream mstream = new MemoryStream();

                image.Save(mstream, System.Drawing.Imaging.ImageFormat.Png);

                bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                mstream.Seek(0, System.IO.SeekOrigin.Begin);
                bitmapImage.StreamSource = mstream;
                bitmapImage.EndInit();
            }

            return bitmapImage;
        }

        /// <summary>
        /// UriKind.RelativeOrAbsolute accepts both forms; a null or empty string yields null, and a
        /// malformed one makes the Uri constructor throw.
        /// </summary>
        protected BitmapImage GetBitMapImage(string UriString)
        {
            BitmapImage bitmapImage = null;

            if (!string.IsNullOrEmpty(UriString))
            {
                bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.UriSource = new Uri(UriString, UriKind.RelativeOrAbsolute);
                bitmapImage.EndInit();
            }

            return bitmapImage;
        }

        protected BitmapImage GetBitMapImage(string picsDir, string iconName)
        {
            BitmapImage bitmapImage = null;

            if (!string.IsNullOrEmpty(picsDir))
            {
                // Plain concatenation, so picsDir must end with a separator: "C:\pics\" and
                // "open.png" give "C:\pics\open.png", while "C:\pics" gives "C:\picsopen.png".
                var UriString = picsDir + iconName;

                bitmapImage = GetBitMapImage(UriString);
            }

            return bitmapImage;
        }

    }


    /// <summary>
    /// CanExecute is always true and CanExecuteChanged is never raised, so this handler never
    /// disables an item.
    /// </summary>
    public class AcRibbonCommandHandler : System.Windows.Input.ICommand
    {
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// RibbonButton is tested first, and RibbonCommandItem covers the other command items; any
        /// other parameter does nothing. CommandParameter must be a string because the cast throws
        /// otherwise, and an empty value sends nothing.
        /// </summary>
        public void Execute(object parameter)
        {
            RibbonButton rb = parameter as RibbonButton;

            if (rb != null)
            {
                if (rb.CommandParameter != null && !string.IsNullOrEmpty(rb.CommandParameter.ToString()))
                {
                    // The flags mean activate the document, don't wrap up an inactive one, and
                    // don't echo; the text is queued rather than run synchronously.
                    Ac.Doc().SendStringToExecute((string)rb.CommandParameter, true, false, false);
                }

                return;
            }


            RibbonCommandItem comItem = parameter as RibbonCommandItem;

            if (comItem != null)
            {
                if (comItem.CommandParameter != null && !string.IsNullOrEmpty(comItem.CommandParameter.ToString()))
                {
                    Ac.Doc().SendStringToExecute((string)comItem.CommandParameter, true, false, false);
                }

                return;
            }
        }
    }
}
