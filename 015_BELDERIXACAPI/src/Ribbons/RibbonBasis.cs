using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Windows;
using BELDERIX.AC.API.AcUtils;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace BELDERIX.AC.API.Ribbons;

/// <summary>
/// Ribbon Basis for Ribbon Tab and Ribbon Panels
/// </summary>
public abstract class RibbonBasis
{
   /// <summary>
   /// Gets or sets the Ribbon Tab ID.
   /// </summary>
   protected string RibbonTabId { get; set; } = "TAB_ID_DEFAULT";

   /// <summary>
   /// Gets or sets the Ribbon Tab name.
   /// </summary>
   protected string RibbonTabName { get; set; } = "Default Tab";

   /// <summary>
   /// Gets or sets the Ribbon Tab title.
   /// </summary>
   protected string RibbonTabTitle { get; set; } = "Default Tab";

   /// <summary>
   /// Initializes a new instance of the <see cref="RibbonBasis"/> class.
   /// </summary>
   public RibbonBasis()
   {
   }

   /// <summary>
   /// Gets the Ribbon Tab.
   /// </summary>
   /// <returns><see cref="RibbonTab"/>.</returns>
   protected RibbonTab GetRibbonTab()
   {
      // The ribbon is not built yet while the application is still starting, so callers must
      // handle a null tab.
      if (ComponentManager.Ribbon == null)
         return null;

      // Tabs are matched by Id only; name and title play no part, so two instances sharing
      // RibbonTabId share one tab.
      foreach (RibbonTab ribbonTab in ComponentManager.Ribbon.Tabs)
      {
         if (ribbonTab.Id.Equals(RibbonTabId))
            return ribbonTab;
      }

      return null;
   }

   /// <summary>
   /// Create the the ribbon tab.
   /// </summary>
   /// <returns><see cref="RibbonTab"/> or Null.</returns>
   protected RibbonTab CreateRibbonTab()
   {
      RibbonTab ribbonTab = null;

      try
      {
         ribbonTab = GetRibbonTab();

         if (ribbonTab == null)
         {
            ribbonTab = new RibbonTab();
            ribbonTab.Id = RibbonTabId;
            ribbonTab.Name = RibbonTabName;
            ribbonTab.Title = RibbonTabTitle;
            ribbonTab.IsVisible = true;

            ComponentManager.Ribbon.Tabs.Add(ribbonTab);
            // IsAnonymous is set only after the tab is in the collection; the existing tab found
            // by GetRibbonTab keeps whatever flags it already had.
            ribbonTab.IsAnonymous = true;
         }

         return ribbonTab;
      }
      catch (Exception ex)
      {
         // Errors are shown in a message box and the partly built tab, or null, is returned
         // instead of throwing.
         this.DisplayError(ex);
         return ribbonTab;
      }
   }

   /// <summary>
   /// Checks if the existing Ribbon tab exists.
   /// </summary>
   /// <returns>Bool.</returns>
   protected bool CheckIfRibbonTabExists()
   {
      if (this.GetRibbonTab() != null)
         return true;
      return false;
   }

   /// <summary>
   /// Removes the ribbon tab.
   /// </summary>
   public void RemoveRibbonTab()
   {
      var ribbon = ComponentManager.Ribbon;

      if (ribbon == null)
         return;

      var ribTab = this.GetRibbonTab();
      if (ribTab != null)
         ribbon.Tabs.Remove(ribTab);
   }

   /// <summary>
   /// Get the existing ribbon panel.
   /// </summary>
   /// <param name="panelId">Id of the Ribbon Panel.</param>
   /// <returns><see cref="RibbonPanel"/> or Null.</returns>
   protected RibbonPanel GetRibbonPanel(string panelId)
   {
      try
      {
         var ribbonTab = GetRibbonTab();

         if (ribbonTab == null)
            return null;

         foreach (RibbonPanel panel in ribbonTab.Panels)
         {
            // Panels are matched on the id with any leading "N_" position removed, so "3_DRAW"
            // matches a panelId of "DRAW".
            if (panel != null && panel.Source.Id != null && GetRibbonPanelIdWithoutPosition(panel.Source.Id) == panelId)
               return panel;
         }
      }
      catch (Exception ex)
      {
         this.DisplayError(ex);
      }

      return null;
   }

   /// <summary>
   /// Checks if the Ribbon Panel exists.
   /// </summary>
   /// <param name="panelId">Id of the Ribbon Panel.</param>
   /// <returns>Bool.</returns>
   protected bool CheckIfRibbonPanelExists(string panelId)
   {
      if (this.GetRibbonPanel(panelId) != null)
         return true;
      else
         return false;
   }

   /// <summary>
   /// Adds the Ribbon Panel to the Ribbon Tab.
   /// </summary>
   /// <param name="ribSourcePanel">Ribbon Source Panel.</param>
   /// <param name="position">Position of the Ribbon Panel.</param>
   protected void AddRibbonPanel(RibbonPanelSource ribSourcePanel, int? position = null)
   {
      try
      {
         var ribbonTab = GetRibbonTab();

         if (ribbonTab == null)
         {
            return;
         }
         else
         {
            if (ribSourcePanel != null)
            {
               RibbonPanel ribPanel = new RibbonPanel();
               ribPanel.Source = ribSourcePanel;
               // Anonymous panels are not stored in the user's CUI customisation and vanish when
               // the workspace is reloaded.
               ribPanel.IsAnonymous = true;

               if (position == null)
               {
                  ribbonTab.Panels.Add(ribPanel);
               }
               else
               {
                  this.InsertRibbonPanelAtPosition(ribPanel, ribbonTab, position.Value);
               }
            }
         }
      }
      catch (Exception ex)
      {
         this.DisplayError(ex);
      }
   }

   /// <summary>
   /// Inserts the Ribbon Panel at the given position.
   /// </summary>
   /// <param name="ribPanel">Ribbon Panel.</param>
   /// <param name="ribbonTab">Ribbon Tab.</param>
   /// <param name="position">Position.</param>
   private void InsertRibbonPanelAtPosition(RibbonPanel ribPanel, RibbonTab ribbonTab, int position)
   {
      // Define index for new panel.
      var indexNewPanel = 0;
      // Insert index is one past the last positioned panel whose position is less than or equal to
      // the requested one. With panels "1_A", "B", "5_C" and position 3, the loop stops at "5_C"
      // and the new panel goes to index 2, right after "B".
      var indexOldPanel = 1;

      foreach (RibbonPanel panel in ribbonTab.Panels)
      {
         var panelPosition = this.GetRibbonPanelPositionIndex(panel.Source.Id);
         if (panelPosition != null)
         {
            // Panels without a position never move the insert index, but they still count towards
            // it through indexOldPanel.
            if (panelPosition <= position)
               indexNewPanel = indexOldPanel;
            else
               break;
         }

         indexOldPanel++;
      }

      // If no positioned panel is at or below the requested position, the panel goes first at
      // index 0.
      ribbonTab.Panels.Insert(indexNewPanel, ribPanel);
   }

   /// <summary>
   /// Gets the position of a Ribbon Panel from Panel ID containing the position.
   /// </summary>
   /// <param name="panelIdWithPosition">Panel ID containing the position.</param>
   /// <returns>Returns the position or null.</returns>
   protected int? GetRibbonPanelPositionIndex(string panelIdWithPosition)
   {
      if (string.IsNullOrEmpty(panelIdWithPosition))
         return null;

      // Only the text before the first underscore is read as the position: "12_Tools_X" gives 12,
      // "Tools_12" gives null.
      var splitPanelId = panelIdWithPosition.Split('_');

      // Split never returns an empty array, so the length check always passes; int.TryParse
      // accepts a leading sign, so "-1_X" gives -1.
      if (splitPanelId.Length >= 1 && int.TryParse(splitPanelId[0], out int position))
      {
         return position;
      }
      else
      {
         return null;
      }
   }

   /// <summary>
   /// Gets the panel ID without the position value.
   /// </summary>
   /// <param name="panelIdWithPosition">Panel ID containing the position.</param>
   /// <returns>Returns panel ID without position.</returns>
   protected string GetRibbonPanelIdWithoutPosition(string panelIdWithPosition)
   {
      if (string.IsNullOrEmpty(panelIdWithPosition))
         return string.Empty;

      var splitPanelId = panelIdWithPosition.Split('_');

      // This must use the same rule as GetRibbonPanelPositionIndex, or ids that were stored with a
      // position would no longer match.
      if (splitPanelId.Length >= 1 && int.TryParse(splitPanelId[0], out int _))
      {
         // The +1 skips the underscore. For "12_Tools" this is 2 + 1 = 3, which gives "Tools". An
         // id made only of digits has no underscore and is returned unchanged.
         var panelIdWithoutPosition = splitPanelId.Length > 1 ? panelIdWithPosition.Substring(splitPanelId[0].Length + 1) : panelIdWithPosition;
         return panelIdWithoutPosition;
      }
      else
      {
         return panelIdWithPosition;
      }
   }

   /// <summary>
   /// Removes the ribbon panel with the given ID.
   /// </summary>
   /// <param name="panelId">Id of the Ribbon Panel.</param>
   /// <returns>Removed.</returns>
   protected bool RemoveRibbonPanel(string panelId)
   {
      if (ComponentManager.Ribbon == null)
         return false;

      var ribbonTab = this.GetRibbonTab();

      if (ribbonTab == null)
         return false;

      var isRemoved = false;
      // ToList takes a snapshot so the collection can be changed during the loop; only the first
      // matching panel is removed.
      foreach (RibbonPanel panel in ribbonTab.Panels.ToList())
      {
         if (panel != null && panel.Source.Id != null && GetRibbonPanelIdWithoutPosition(panel.Source.Id) == panelId)
         {
            isRemoved = ribbonTab.Panels.Remove(panel);
            break;
         }
      }

      return isRemoved;
   }

   /// <summary>
   /// Check if the theme is dark or light.
   /// </summary>
   /// <returns>Is dark theme or not.</returns>
   public bool IsDarkTheme()
   {
      // COLORTHEME 0 is the dark theme. The cast to short assumes the variable is returned as a
      // short.
      return (short)Autodesk.AutoCAD.ApplicationServices.Core.Application.GetSystemVariable("COLORTHEME") == 0;
   }

   /// <summary>
   /// Create a button.
   /// </summary>
   /// <param name="text">Toolbar Button Text.</param>
   /// <param name="command">Command that is executed.</param>
   /// <param name="title">Toolbar Title.</param>
   /// <param name="content">Toolbar Content.</param>
   /// <param name="expandedContent">Toolbar extended Content.</param>
   /// <param name="icon">Ribbon Button Icon.</param>
   /// <param name="image">Ribbon Button Image.</param>
   /// <param name="size">Ribbon Button size.</param>
   /// <returns>Returns Ribbon Button.</returns>
   protected RibbonButton CreateRibbonButton(string text, string command, string title, string content, string expandedContent, Icon icon, Image image, RibbonItemSize size = RibbonItemSize.Standard)
   {
      RibbonButton btn = new RibbonButton();
      RibbonItem rItem = new RibbonItem();
      // The trailing space ends the command at the command line, just as pressing Enter would.
      btn.CommandParameter = command + " ";
      btn.CommandHandler = new AcRibbonCommandHandler();
      btn.Size = size;

      if (!string.IsNullOrEmpty(text))
      {
         btn.Text = text;
         btn.ShowText = true;
      }

      BitmapImage bitMap = default;

      // The icon takes precedence over the image when both are given; with neither, the button
      // shows text only.
      if (icon != default)
         bitMap = this.GetBitMapImage(icon);
      else if (image != default)
         bitMap = this.GetBitMapImage(image);

      if (bitMap != default)
      {
         btn.Image = bitMap;
         btn.LargeImage = bitMap;
         btn.ShowImage = true;
      }

      var tooltip = new RibbonToolTip();
      tooltip.Command = command;
      tooltip.Title = title;
      tooltip.Content = content;
      tooltip.ExpandedContent = expandedContent;
      btn.ToolTip = tooltip;
      btn.ResizeStyle = RibbonItemResizeStyles.NoText;

      return btn;
   }

   /// <summary>
   /// Create a Ribbon Split Button.
   /// </summary>
   /// <param name="icon">Ribbon Button Icon.</param>
   /// <param name="image">Ribbon Button Image.</param>
   /// <returns>Returns a Ribbon Split Button.</returns>
   protected RibbonSplitButton CreateRibbonSplitButton(Icon icon = null, Image image = null)
   {
      RibbonSplitButton btn = new RibbonSplitButton();
      btn.CommandHandler = new AcRibbonCommandHandler();
      btn.IsEnabled = true;

      BitmapImage bitMap = default;

      if (icon != default)
         bitMap = this.GetBitMapImage(icon);
      else if (image != null)
         bitMap = this.GetBitMapImage(image);

      // Unlike CreateRibbonButton, ShowImage is set even when no bitmap was created.
      btn.Image = bitMap;
      btn.LargeImage = bitMap;
      btn.ShowImage = true;
      btn.ResizeStyle = RibbonItemResizeStyles.NoText;

      return btn;
   }

   /// <summary>
   /// Converts a given <see cref="Icon"/> to a <see cref="BitmapImage"/>.
   /// </summary>
   /// <param name="icon">The <see cref="Icon"/> to be converted.</param>
   /// <returns>The created <see cref="BitmapImage"/>-Object.</returns>
   public BitmapImage GetBitMapImage(Icon icon)
   {
      BitmapImage bitMap = null;

      if (icon != null)
      {
         Bitmap bitM = icon.ToBitmap();

         // The stream stays open because the BitmapImage reads from it through StreamSource.
         MemoryStream stream = new MemoryStream();
         // The bitmap is saved as PNG so the icon's transparency is kept in the WPF image.
         bitM.Save(stream, System.Drawing.Imaging.ImageFormat.Png);

         bitMap = new BitmapImage();
         bitMap.BeginInit();
         // Rewinding is required because Save leaves the position at the end and the decoder would
         // otherwise read nothing.
         stream.Seek(0, SeekOrigin.Begin);
         bitMap.StreamSource = stream;
         bitMap.EndInit();
      }

      return bitMap;
   }

   /// <summary>
   /// Converts a given <see cref="Image"/> to a <see cref="BitmapImage"/>.
   /// </summary>
   /// <param name="image">The <see cref="Image"/> to be converted.</param>
   /// <returns>The created <see cref="BitmapImage"/>-Object.</returns>
   protected BitmapImage GetBitMapImage(Image image)
   {
      BitmapImage bitMap = null;

      if (image != null)
      {
         MemoryStream stream = new MemoryStream();
         image.Save(stream, System.Drawing.Imaging.ImageFormat.Png);

         bitMap = new BitmapImage();
         bitMap.BeginInit();
         stream.Seek(0, SeekOrigin.Begin);
         bitMap.StreamSource = stream;
         bitMap.EndInit();
      }

      return bitMap;
   }

   /// <summary>
   /// Converts an image referenced by a URI to a <see cref="BitmapImage"/>-Object.
   /// </summary>
   /// <param name="uriString">The URI of the image.</param>
   /// <returns>The resulting <see cref="BitmapImage"/>-object.</returns>
   protected BitmapImage GetBitMapImage(string uriString)
   {
      BitmapImage bitMap = null;

      if (!string.IsNullOrEmpty(uriString))
      {
         bitMap = new BitmapImage();
         bitMap.BeginInit();
         // RelativeOrAbsolute accepts both pack URIs and file paths; a malformed string throws
         // UriFormatException.
         bitMap.UriSource = new Uri(uriString, UriKind.RelativeOrAbsolute);
         bitMap.EndInit();
      }

      return bitMap;
   }

   /// <summary>
   /// Loads an embedded image and converts it to a <see cref="BitmapImage"/>.
   /// </summary>
   /// <param name="picsDir">The directory containing the image.</param>
   /// <param name="iconName">The name of the image to be converted.</param>
   /// <returns>The resulting <see cref="BitmapImage"/>-object.</returns>
   protected BitmapImage GetBitMapImage(string picsDir, string iconName)
   {
      BitmapImage bitMap = null;

      if (!string.IsNullOrEmpty(picsDir))
      {
         // Plain concatenation is used, so picsDir must end with its own separator. An empty
         // iconName still builds a URI from the directory alone.
         string uriString = picsDir + iconName;
         bitMap = GetBitMapImage(uriString);
      }

      return bitMap;
   }

   /// <summary>
   /// Display the error to the user.
   /// </summary>
   /// <param name="ex">An exception.</param>
   protected void DisplayError(Exception? ex)
   {
      if (ex == null)
         return;

      string error = string.Empty;
      // The outer type is listed once, followed by every message down the InnerException chain,
      // one per line.
      error += ex.GetType().ToString() + Environment.NewLine;

      while (ex != null)
      {
         error += ex.Message + Environment.NewLine;
         ex = ex.InnerException;
      }

      MessageBox.Show(error);
   }
}
