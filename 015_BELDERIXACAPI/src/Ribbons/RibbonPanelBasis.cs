using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Windows;
using BELDERIX.AC.API.AcUtils;
using System;

namespace BELDERIX.AC.API.Ribbons;

/// <summary>
/// Basis class for a Ribbon Panel with Events.
/// </summary>
/// <remarks>Initializes a new instance of the <see cref="RibbonPanelBasis"/> class.</remarks>
public abstract class RibbonPanelBasis : RibbonBasis
{
   #region Abstract Methods

   /// <summary>
   /// Create a Ribbon Panel with its own Ribbon Items.
   /// </summary>
   /// <returns>Returns a Ribbon Panel Source.</returns>
   protected abstract RibbonPanelSource CreateRibbonPanelSource();

   #endregion

   #region Members

   private string ribbonPanelId = "PANEL_ID_DEFAULT";

   /// <summary>
   /// Gets and sets the Ribbon Panel Name.
   /// </summary>
   protected string RibbonPanelName { get; set; } = "Default Panel";

   /// <summary>
   /// Gets and sets the Ribbon Panel Title.
   /// </summary>
   protected string RibbonPanelTitle { get; set; } = "Default Panel";

   /// <summary>
   /// Gets or sets the Ribbon Panel ID.
   /// </summary>
   protected string RibbonPanelId
   {
      get
      {
         return this.ribbonPanelId;
      }

      set
      {
         // This rejects ids that look positioned, such as "3_X", because their prefix would be
         // stripped on lookup and the ids would stop matching.
         var ribbonPanelPosition = this.GetRibbonPanelPositionIndex(value);

         if (ribbonPanelPosition != null)
            throw new ArgumentException("The RibbonPanelId can not start with a integer followed by a underscore ([int]_) because this is used for the position of the panel in the tab and leads to malfunction of BELDERIX.AC.API.Ribbons.RibbonPanelBasis and BELDERIX.AC.API.Ribbons.RibbonBasis.");

         this.ribbonPanelId = value;
      }
   }

   /// <summary>
   /// Gets the Ribbon Panel Id with the position value.
   /// </summary>
   protected string RibbonPanelIdWithPosition
   {
      get
      {
         // For position 4 and id "DRAW" this gives "4_DRAW", which InsertRibbonPanelAtPosition
         // reads for ordering.
         if (this.RibbonPanelPosition != null)
            return $"{this.RibbonPanelPosition}_{this.RibbonPanelId}";

         return this.RibbonPanelId;
      }
   }

   /// <summary>
   /// Gets and sets the Ribbon Panel position in the Ribbon Tab.
   /// </summary>
   protected int? RibbonPanelPosition { get; set; }

   /// <summary>
   /// Gets Sets if the Ribbon Panel supports different themes.
   /// </summary>
   public bool ThemeSupport { get; protected set; }

   #endregion

   #region Public Methods

   /// <summary>
   /// Assigns default events to the Ribbon Panel.
   /// </summary>
   protected void RegisterDefaultEvents()
   {
      Application.SystemVariableChanged += new SystemVariableChangedEventHandler(Application_SystemVariableChanged);
      // This is attached to every open document and to each document that is opened later.
      foreach (Document doc in Application.DocumentManager)
         doc.CommandEnded += MdiActiveDocument_CommandEnded;
      Application.DocumentManager.DocumentCreated += (s, e) => e.Document.CommandEnded += MdiActiveDocument_CommandEnded;
   }

   /// <summary>
   /// Register an Idle Event after a Command Ended Event if MenueLoader is executed.
   /// </summary>
   /// <param name="sender">Sender.</param>
   /// <param name="e"><see cref="CommandEventArgs"/>.</param>
   public void MdiActiveDocument_CommandEnded(object sender, CommandEventArgs e)
   {
      // After CUI or QUICKCUI the ribbon is rebuilt, so the panel is re-added on the next idle
      // once the ribbon exists again.
      if (e.GlobalCommandName == "QUICKCUI" || e.GlobalCommandName == "CUI")
         Application.Idle += new EventHandler(Application_Idle);
   }

   /// <summary>
   /// Create Ribbon Panel if not existing.
   /// </summary>
   /// <param name="sender"></param>
   /// <param name="e"></param>
   public void Application_Idle(object sender, EventArgs e)
   {
      if (ComponentManager.Ribbon != null)
      {
         // Deactivate Idle Event
         Application.Idle -= new EventHandler(Application_Idle);

         // Check if Ribbon Tab and Ribbon Panel is loaded, if not then load it.
         this.CreateRibbonPanelIfNotExisting();
      }
   }

   /// <summary>
   /// Assign events to workspace switch and workspace refresh event.
   /// </summary>
   /// <param name="sender">Sender.</param>
   /// <param name="e">Arguments.</param>
   public virtual void Application_SystemVariableChanged(object sender, SystemVariableChangedEventArgs e)
   {
      if (e.Name == "WSCURRENT")
      {
         // CMDNAMES lists the commands that are currently running. The "CUI" substring check also
         // covers QUICKCUI and any other command whose name contains CUI.
         var cmdName = (string)Application.GetSystemVariable("CMDNAMES");

         // Avoid double loading of shortcut menu, when workspace changes while executing the shortcutmenu loader (MenuLoader)
         if (cmdName.ToUpper().IndexOf("QUICKCUI") >= 0 || cmdName.ToUpper().IndexOf("CUI") >= 0)
            return;

         // Check if Ribbon Tab and Ribbon Panel is loaded; then re-crate panel.
         this.CreateRibbonPanelIfNotExisting();
      }
      else if (e.Name == "COLORTHEME" && e.Changed == true)
      {
         this.UpdateTheme();
      }
   }

   /// <summary>
   /// Gets the existing Ribbon Panel.
   /// </summary>
   /// <returns>Returns a Ribbon Panel with the given ID or Null.</returns>
   protected RibbonPanel GetRibbonPanel()
   {
      return this.GetRibbonPanel(this.RibbonPanelId);
   }

   /// <summary>
   /// Removes the given ribbon panel.
   /// </summary>
   /// <returns>Returns if ribbon panel is removed.</returns>
   protected bool RemoveRibbonPanel()
   {
      return this.RemoveRibbonPanel(this.RibbonPanelId);
   }

   /// <summary>
   /// Checks if the Ribbon Panel with the given ID exists.
   /// </summary>
   /// <returns>Returns Bool.</returns>
   protected bool CheckIfRibbonPanelExists()
   {
      return this.CheckIfRibbonPanelExists(this.RibbonPanelId);
   }

   #endregion

   /// <summary>
   /// Updates the color theme of the ribbon panel (if it supports theming).
   /// </summary>
   protected virtual void UpdateTheme()
   {
      // don't update theme if theme support is disabled
      if (!this.ThemeSupport)
         return;

      // This forces a remove and re-add so CreateRibbonPanelSource can pick images for the new
      // theme.
      this.CreateRibbonPanelIfNotExisting(true);
   }

   /// <summary>
   /// Creates the Ribbon Panel if it is not existing (might be removed if the selected workspace changes).
   /// <para/>
   /// If a panel with the same id is existing, it will be removed and a new one will be added.
   /// </summary>
   /// <param name="updateExistingPanel">Set this to <see langword="true"/> if you want the existing panel to be updated.</param>
   protected virtual void CreateRibbonPanelIfNotExisting(bool updateExistingPanel = false)
   {
      // Check if Ribbon Panel exists, if not check if Ribbon Tab exists, create if not and create the Ribbon Panel.
      try
      {
         var tab = this.CreateRibbonTab();
         if (tab != default)
         {
            var exists = this.CheckIfRibbonPanelExists(this.RibbonPanelId);
            // The position is not checked when matching, so an update also replaces a panel whose
            // position has changed.
            if (exists && updateExistingPanel)
               this.RemoveRibbonPanel(this.RibbonPanelId);

            if (!exists || updateExistingPanel)
               this.AddRibbonPanel(this.CreateRibbonPanelSource(), this.RibbonPanelPosition);
         }
      }
      catch (Exception ex)
      {
         // Errors go to the command line here and are not shown in a dialog, because this runs
         // from event handlers.
         AcHelper.ErrorToCmdLine(ex);
      }
   }

   /// <summary>
   /// Creates an empty <see cref="RibbonPanelSource"/> and passes common parameters.
   /// </summary>
   /// <returns>The empty <see cref="RibbonPanelSource"/> with basic parameters set.</returns>
   protected RibbonPanelSource CreateEmptyRibbonPanelSource()
   {
      return new RibbonPanelSource()
      {
         Name = this.RibbonPanelName,
         Title = this.RibbonPanelTitle,
         Id = this.RibbonPanelIdWithPosition,
      };
   }
}
