using Autodesk.Gis.Map.Platform;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Utilities;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.BOXtools.Common.Fdo;
using BELDERIX.IM.BOXtools.Common.Map;
using OSGeo.MapGuide;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace BELDERIX.IM.DisplayTools.TemporaryLayer
{
    using System.Runtime.CompilerServices;

    using Autodesk.Map.IM.Config;
    using Autodesk.Map.IM.Data;

    using BELDERIX.IM.DisplayTools.TemporaryLayer.Map;
    using BELDERIX.IM.DisplayTools.TemporaryLayer.Properties;

    using Filter = BELDERIX.IM.BOXtools.Common.Map.Filter;
    using MenuItem = Autodesk.Map.IM.Forms.MenuItem;


    /// <summary>
    ///     This is the plugin implementation for the feature selection
    /// </summary>
    public class FeatureSelectionPlugin : DialogPlugIn, IDisposable
    {
        private MenuItem mnuFileSelection = new MenuItem();

        private UtilityFeatureClass utilityFc;

        private FeatureClass fdoUsedFc;

        private MgResourceIdentifier fdoConn;

        private BELDERIX.IM.DisplayTools.TemporaryLayer.Settings.Configuration configuration;

        // additional fields
        private SymbolController controller;

        /// <summary>
        ///     Initializes a new instance of the FeatureSelectionPlugin class.
        /// </summary>
        public FeatureSelectionPlugin()
        {
        }


        // Part of IDisposable interface pattern to prevent noncritical finalization
        #region IDisposable Members

        private bool isDisposed;

        public sealed override bool LicenseAvailable()
        {
            Assembly currentAssembly = this.GetType().Assembly;

            // Throws if the assembly has no product attribute, because FirstOrDefault returns
            // null.
            string productName =
                currentAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            ProductManager productManager = ProductManager.GetInstance();
            var package = productManager.GetProductByName(productName);

            // A product not found by that name passes a null title to license activation.
            return LicenseManager.GetInstance()
                       .ActivateLicenseV4(currentAssembly, package?.Title, Resources.genModuleName, false, false);
        }

        // This function is called whenever the context menu is about to
        // be shown. It's purpose is to initialize all aspects of the
        // context menu, including showing or hiding menu items, changing
        // the text, and enabling or disabling menu items. This function
        // also provides an opportunity for plug-ins to insert their own
        // menu items.

        /// <summary>
        ///     Method invoked when the context menu is about to be shown
        /// </summary>
        /// <param name="sender">
        ///     object invoking the event, always the FeatureInfoDialog for this plugin
        /// </param>
        /// <param name="e">event arguments, includes the context menu</param>
        public override void OnInitContextMenu(object sender, MenuEventArgs e)
        {
            // in Map 3D 2012, the Dialog property has been marked deprecated and it is figured to check for plugin use
            if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning != Product.MAP3D)
            {
                return;
            }

            // Without a feature class there is nothing to select from, so no entries are added.
            if (this.Dialog.FeatureClass == null)
            {
                return;
            }

            this.utilityFc = null;
            if (this.Dialog.FeatureClass.IsAttributeTable)
            {
                // An attribute table has no geometry of its own, so the utility feature whose
                // geometry class can be drawn is resolved here. Without one, no menu entries are
                // added.
                this.utilityFc = UtilityFeatureClassFactory.GetInstance(this.Dialog.FeatureClass);
                if (this.utilityFc == null)
                {
                    return;
                }
            }

            // Draw from the geometry class of the utility feature when one was resolved, otherwise
            // from the dialog's own feature class. The caption passed to the controller always
            // comes from the dialog's class.
            this.fdoUsedFc = this.Dialog.FeatureClass;
            if (this.utilityFc != null)
            {
                // utilityFc is cleared on each opening, so it is set only when the current class
                // is an attribute table.
                this.fdoUsedFc = this.utilityFc.GeomFeatureClass;
            }

            // Configuration and controller are rebuilt each time the menu opens, so changes to the
            // configuration of the document take effect on the next right-click.
            this.configuration = new BELDERIX.IM.DisplayTools.TemporaryLayer.Settings.Configuration();
            this.configuration.ReadConfig(this.Document);
            this.controller = new SymbolController(this.configuration);

            this.CreateContextMenu(e);
        }


        // Creates the Context-Menu entries

        private void CreateContextMenu(MenuEventArgs e)
        {

            // Creates "Create temporary layer" context menu
            MenuItem mnuCreate = new MenuItem();
            e.Menu.MenuItems.Add(mnuCreate, Resources.TemporaryLayers_CreateTemporaryLayers);
            mnuCreate.MenuItems.Add(this.mnuFileSelection, Resources.Create_Layer_from_Selection);
            // mnuFileSelection is one instance kept for the plugin's lifetime, so this handler is
            // removed before it is attached each time the menu is built.
            this.mnuFileSelection.Click -= this.DefaultStandard_Click;
            this.mnuFileSelection.Click += this.DefaultStandard_Click;

            // sub-menu: standard symbol
            MenuItem mnuUserStandard = new MenuItem();
            mnuCreate.MenuItems.Add(mnuUserStandard, Resources.TemporaryLayers_UserDefStandard);
            mnuUserStandard.Click += this.UserStandard_Click;

            MenuItem mnuUserStandardColor = new MenuItem();
            mnuCreate.MenuItems.Add(mnuUserStandardColor, Resources.TemporaryLayers_UserDefStandardColor);
            mnuUserStandardColor.Click += this.UserStandardColor_Click;

            //// sub-menu: user-defined style
            if (this.configuration.AllowUserSymbols)
            {
                MenuItem mnuUserSymbol = new MenuItem();
                mnuCreate.MenuItems.Add(mnuUserSymbol, Resources.TemporaryLayers_UserDefSymbol);
                mnuUserSymbol.Click += this.UserSymbol_Click;

                MenuItem mnuUserSymbolColor = new MenuItem();
                mnuCreate.MenuItems.Add(mnuUserSymbolColor, Resources.TemporaryLayers_UserDefSymbolColor);
                mnuUserSymbolColor.Click += this.UserSymbolColor_Click;
            }
        }

        // Creates the temporary layers

        private void DefaultStandard_Click(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                // Nothing is drawn unless the map reports a connection; the call's argument is
                // passed as true.
                if (!this.Document.Map.IsConnected(true))
                {
                    return;
                }

                // The FDO connection must exist before drawing because every draw call takes
                // fdoConn.
                this.Connect();
                Filter filterObj = new Filter(this.Document, this.Dialog);
                // Only this entry passes the evaluated filter string and regenerates the drawing;
                // the others pass the GetFilter method so the controller evaluates it itself.
                this.controller.DrawDefaultStandard(this.fdoUsedFc, this.fdoConn, filterObj.GetFilter(), this.Dialog.FeatureClass.Caption);
                Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.Regen();
            }
            catch (Exception ex)
            {
                // Any failure while connecting or drawing is shown to the user instead of
                // propagating out of the menu click.
                MessageBox.Show(ex.Message, Resources.Create_Layer, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void UserStandard_Click(object sender, MenuItemClickEventArgs e)
        {
            try
            {
                if (!this.Document.Map.IsConnected(true))
                {
                    return;
                }

                this.Connect();
                Filter filterObj = new Filter(this.Document, this.Dialog);
                this.controller.DrawStandardSymbolWithoutPrompt(this.fdoUsedFc, this.fdoConn, filterObj.GetFilter, this.Dialog.FeatureClass.Caption);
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
                if (!this.Document.Map.IsConnected(true))
                {
                    return;
                }

                this.Connect();
                Filter filterObj = new Filter(this.Document, this.Dialog);
                this.controller.DrawStandardSymbolColorized(this.Document, this.fdoUsedFc, this.fdoConn, filterObj.GetFilter, this.Dialog.FeatureClass.Caption);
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
                if (!this.Document.Map.IsConnected(true))
                {
                    return;
                }

                this.Connect();
                Filter filterObj = new Filter(this.Document, this.Dialog);
                this.controller.DrawCustomSymbol(this.fdoUsedFc, this.fdoConn, filterObj.GetFilter, this.Dialog.FeatureClass.Caption);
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
                if (!this.Document.Map.IsConnected(true))
                {
                    return;
                }

                this.Connect();
                Filter filterObj = new Filter(this.Document, this.Dialog);
                this.controller.DrawCustomSymbolColorized(
                    this.Document,
                    this.fdoUsedFc,
                    this.fdoConn,
                    filterObj.GetFilter,
                    this.Dialog.FeatureClass.Caption);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.Create_Layer, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void Connect()
        {
            MgResourceService resSrvc = (MgResourceService)AcMapServiceFactory.GetService(MgServiceType.ResourceService);
            // Reuse the cached connection unless it was never made or its resource no longer
            // exists in the resource service; only then look up the existing connection of the
            // document and, failing that, open a new one.
            if (this.fdoConn == null || (this.fdoConn != null && !resSrvc.ResourceExists(this.fdoConn)))
            {
                this.fdoConn = FdoTools.GetTopobaseConnection(this.Document.Connection);
                if (this.fdoConn == null)
                {
                    //// if no FDO connection has been set up previously, the user will automatically be prompted for connection details.
                    this.fdoConn = FdoTools.ConnectToFdo(this.Document.Connection);
                }
            }
        }

        private void DisposeFdoConn()
        {
            // The connection is released and cleared only under AutoCAD Map 3D; otherwise it stays
            // referenced.
            if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Product.MAP3D)
            {
                // MgObject have TWO Dispose overloads (IDispose w/o parameter AND Dispose with bool default parameter) which results in an AMBIGUOUS reference error
                ((MgObject)this.fdoConn)?.Dispose();
                this.fdoConn = null;
            }
        }

        /// <summary>
        /// Public implementation of Dispose pattern callable by consumers.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool isDisposing)
        {
            // Guards against releasing the connection twice when Dispose is called more than once.
            if (this.isDisposed)
            {
                return;
            }

            // If disposing equals true, dispose all managed 
            // and unmanaged resources. 
            this.isDisposed = true;
            // The connection is a managed object, so it is released only on an explicit Dispose
            // and never from the finalizer.
            if (isDisposing)
            {
                // Dispose managed resources.
                this.DisposeFdoConn();
            }
        }

        /// <summary>
        /// Finalizer releasing resources not disposed by consumers.
        /// </summary>
        ~FeatureSelectionPlugin()
        {
            // Passes false so the finalizer touches no other managed object.
            Dispose(false);
        }
        #endregion
    }
}
