/*
 * Adds a temporary-layers context menu to feature class dialogs in the Desktop product. Each entry
 * makes sure a feature source exists for the document's Topobase connection, builds a filter from
 * the dialog and lets SymbolController draw the layer. For attribute tables, the utility factory
 * supplies the geometry feature class that is drawn. The feature source identifier is cached
 * across clicks and released in Dispose.
 */
using System;
using System.Windows.Forms;
using BELDERIX.IM.CH.TbDisplayTools.Map;
using BELDERIX.IM.CH.TbDisplayTools.Settings;
using Autodesk.Gis.Map.Platform;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Utilities;
using BELDERIX.IM.CH.TbDisplayTools.Properties;
using OSGeo.MapGuide;
using MenuItem = Autodesk.Map.IM.Forms.MenuItem;

namespace BELDERIX.IM.CH.TbDisplayTools
{
  public class FeatureSelectionPlugin : DialogPlugIn, IDisposable
  {
    /// <summary>
    /// A single item reused each time the menu is built, unlike the other entries, which are
    /// created anew.
    /// </summary>
    readonly MenuItem mnuFileSelection = new MenuItem();

    private UtilityFeatureClass utilityFc;

    private FeatureClass fdoUsedFc;

    /// <summary>
    /// Shared by all menu actions. Connect fills it, and Dispose releases it.
    /// </summary>
    private MgResourceIdentifier fdoConn;

    private Configuration configuration;

    private SymbolController controller;

    public override void OnInitContextMenu(object sender, MenuEventArgs e)
    {
      // No menu is added outside Desktop or when the dialog has no feature class. An attribute
      // table without a utility feature class also gets none.
      if (ProductInfo.CurrentlyRunning != Product.Desktop || Dialog.FeatureClass == null)
        return;

      if (Dialog.FeatureClass.IsAttributeTable)
      {
        utilityFc = UtilityFeatureClassFactory.GetInstance(Dialog.FeatureClass);

        if (utilityFc == null)
          return;
      }

      // Drawing uses the geometry class, while the layer caption still comes from the dialog's own
      // feature class.
      fdoUsedFc = Dialog.FeatureClass;

      if (utilityFc != null)
        fdoUsedFc = utilityFc.GeomFeatureClass;

      // The configuration is read again each time the menu opens, so its settings are current for
      // every build.
      configuration = new Configuration();
      configuration.ReadConfig(Document);

      controller = new SymbolController(configuration);

      CreateContextMenu(e);
    }

    private void CreateContextMenu(MenuEventArgs e)
    {
      var mnuTempLayers = new MenuItem();
      e.Menu.MenuItems.Add(mnuTempLayers, Resources.TemporaryLayers_CreateTemporaryLayers);

      mnuTempLayers.MenuItems.Add(mnuFileSelection, Resources.Create_Layer_from_Selection);
      // The handler is attached to a field-level item each time the menu is built, so the earlier
      // subscription on that same item is removed first.
      mnuFileSelection.Click -= DefaultStandard_Click;
      mnuFileSelection.Click += DefaultStandard_Click;

      var mnuCustomStandard = new MenuItem();
      mnuTempLayers.MenuItems.Add(mnuCustomStandard, Resources.TemporaryLayers_UserDefStandard);
      mnuCustomStandard.Click += UserStandard_Click;

      var mnuCustomStandardColor = new MenuItem();
      mnuTempLayers.MenuItems.Add(mnuCustomStandardColor, Resources.TemporaryLayers_UserDefStandardColor);
      mnuCustomStandardColor.Click += UserStandardColor_Click;

      // The custom-symbol entries appear only when the configuration allows user symbols.
      if (configuration.AllowUserSymbols)
      {
        var mnuCustomSymbol = new MenuItem();
        mnuTempLayers.MenuItems.Add(mnuCustomSymbol, Resources.TemporaryLayers_UserDefSymbol);
        mnuCustomSymbol.Click += UserSymbol_Click;

        var mnuCustomSymbolColor = new MenuItem();
        mnuTempLayers.MenuItems.Add(mnuCustomSymbolColor, Resources.TemporaryLayers_UserDefSymbolColor);
        mnuCustomSymbolColor.Click += UserSymbolColor_Click;
      }
    }

    private void DefaultStandard_Click(object sender, MenuItemClickEventArgs e)
    {
      try
      {
        if (!Document.Map.IsConnected(true))
          return;

        // Runs before the filter is built, so fdoConn is set when the controller uses it.
        Connect();

        var filter = new Map.Filter(Document, Dialog);
        // This is the only handler that regenerates the editor after drawing.
        controller.DrawDefaultStandard(fdoUsedFc, fdoConn, filter.GetFilter(), Dialog.FeatureClass.Caption);

        Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Regen();
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, Resources.Create_Layer, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void UserStandard_Click(object sender, MenuItemClickEventArgs e)
    {
      try
      {
        if (!Document.Map.IsConnected(true))
          return;

        Connect();

        var filter = new Map.Filter(Document, Dialog);
        // The GetFilter method itself is passed instead of its result, so the controller decides
        // whether and when the filter is built.
        controller.DrawStandardSymbolWithoutPrompt(fdoUsedFc, fdoConn, filter.GetFilter, Dialog.FeatureClass.Caption);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, Resources.Create_Layer, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void UserStandardColor_Click(object sender, MenuItemClickEventArgs e)
    {
      try
      {
        if (!Document.Map.IsConnected(true))
          return;

        Connect();

        var filter = new Map.Filter(Document, Dialog);
        controller.DrawStandardSymbolColorized(Document, fdoUsedFc, fdoConn, filter.GetFilter, Dialog.FeatureClass.Caption);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, Resources.Create_Layer, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void UserSymbol_Click(object sender, MenuItemClickEventArgs e)
    {
      try
      {
        if (!Document.Map.IsConnected(true))
          return;

        Connect();

        var filter = new Map.Filter(Document, Dialog);
        controller.DrawCustomSymbol(fdoUsedFc, fdoConn, filter.GetFilter, Dialog.FeatureClass.Caption);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, Resources.Create_Layer, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void UserSymbolColor_Click(object sender, MenuItemClickEventArgs e)
    {
      try
      {
        if (!Document.Map.IsConnected(true))
          return;

        Connect();

        var filter = new Map.Filter(Document, Dialog);
        controller.DrawCustomSymbolColorized(Document, fdoUsedFc, fdoConn, filter.GetFilter, Dialog.FeatureClass.Caption);
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message, Resources.Create_Layer, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void Connect()
    {
      var resService = (MgResourceService)AcMapServiceFactory.GetService(MgServiceType.ResourceService);

      // The cached identifier is reused only while its resource still exists in the repository.
      // Otherwise a matching Topobase feature source is searched for, and one is created if none
      // matches.
      if (fdoConn != null && resService.ResourceExists(fdoConn)) return;

      fdoConn = FdoTools.GetTopobaseConnection(Document.Connection);

      if (fdoConn == null)
      {
        fdoConn = FdoTools.ConnectToFdo(Document.Connection);
      }
    }

    private void DisposeFdoConn()
    {
      // The identifier is released only when running in Desktop; elsewhere it is left untouched.
      if (ProductInfo.CurrentlyRunning == Product.Desktop)
      {
        fdoConn?.Dispose();

        fdoConn = null;
      }
    }

    #region IDisposable Members

    ~FeatureSelectionPlugin()
    {
      Dispose(false);
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    private bool isDisposed;

    private void Dispose(bool isDisposing)
    {
      // isDisposed is set before any cleanup, so repeated Dispose calls and the finalizer do
      // nothing after the first run.
      if (isDisposed) return;

      isDisposed = true;

      // don't dispose, when GC disposes (isDisposing is false)
      if (!isDisposing) return;

      DisposeFdoConn();
    }

    #endregion IDisposable Members
  }
}
