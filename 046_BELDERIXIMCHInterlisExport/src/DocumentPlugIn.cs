using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using BELDERIX.IM.CH.InterlisExport.Properties;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Provider.Helpers;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.CommandRegistry.API;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.CH.InterlisExport.UI;
using Autodesk.Map.IM.Events;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.InterlisExport.API;

namespace BELDERIX.IM.CH.InterlisExport
{
    /// <summary>
    /// The is the starting point of the document extension. If the task of the extension is not tied to a
    /// specific document it is possible to also use this DocumentPlugIn as <see cref="BELDERIX.IM.CH.InterlisExport" />.
    /// <b>Attention</b>: If you modify the startup class, make sure not to add another type named
    /// 'DocumentPlugIn'!
    /// </summary>
    [global::System.CLSCompliant(false)]
    public partial class DocumentPlugIn : Autodesk.Map.IM.Forms.DocumentPlugIn
    {
        /// <summary>
        /// Creates a new <see cref="BELDERIX.IM.CH.InterlisExport" />.
        /// </summary>
        public DocumentPlugIn()
        {
            // Initialize document document context menues
            InitMenus += Interlis_Export_InitMenus;

            // Register events
            Load += DocumentPlugIn_Load;
            Unload += DocumentPlugIn_Unload;
        }

        #region Customizable

        /// <summary>
        /// Determines whether we have enough privileges to activate the plug-in.
        /// </summary>
        /// <returns>
        /// True if the license is available for the given user; otherwise false.
        /// </returns>
        /// <remarks>Executed whenever the inheritors of the base classes are about to be initialized.</remarks>
        public sealed override bool LicenseAvailable()
        {
            var InterlisExportAssembly = GetType().Assembly;
            // If the assembly has no product attribute, FirstOrDefault yields null and reading
            // Product throws.
            string productName = InterlisExportAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
            // An unknown product name gives a null title, which is passed on to the licence check
            // as it is.
            string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
            return LicenseManager.GetInstance().ActivateLicenseV4(InterlisExportAssembly, productTitle,
                                                               Resources.genModulName, false, false);
        }

        /// <summary>
        /// Gets a flag to indicate whether the plug-in is available.
        /// </summary>
        /// <value><c>true</c>, if the plug-in is available; otherwise <c>false</c>.</value>
        /// <remarks>
        /// 
        /// This flag needs to be true if the plug-in is supposed to be initialized for the
        /// document it is loaded for. If it is set to false, no menus etc. will be created,
        /// no events will be registered and the plug-in cannot react on events that occur
        /// in the document. This is done as a kind of capsulation.
        /// 
        /// <i>Example:</i> this enterprise only plug-in could look like this:
        /// <code>
        /// public override bool IsPlugInAvailable
        /// {
        ///     get { return Document.Connection.EnterpriseMode; }
        /// }
        /// </code>
        /// </remarks>
        public override bool IsPlugInAvailable
        {
            // The plug-in is only initialised for connections in enterprise mode; otherwise no
            // menus, commands or job handler are set up.
            get { return Document.Connection.EnterpriseMode; }
        }        
        #endregion Customizable

        #region Initialization

        private void DocumentPlugIn_Load(object sender, System.EventArgs e)
        {
            // Detached again on unload so a closed document no longer deletes export records.
            Document.Connection.JobDeleted += JobDeletedHandler;

            var registry = Document.ApplicationObject.Services.GetService(typeof(ICommandRegistry)) as ICommandRegistry;
            var commandAdapter = Document.ApplicationObject.Services.GetService(typeof(ICommandAdapter)) as ICommandAdapter;

            // If either service is missing, the command is neither added to the map nor
            // registered, while the menu entry still works.
            if (commandAdapter != null && registry != null)
            {
                var toolGuid = new System.Guid("{0ee68f2b-5d50-47a6-9d1c-5743a397c388}");
                IList<TBCommandAttribute> commands = new List<TBCommandAttribute>();
                var cmdAttr = new TBCommandAttribute("AC_EXPORTINTERLISDATA", "AC_EXPORTINTERLISDATA",
                                                    TBCommandFlags.MapDependend, toolGuid.ToString());
                cmdAttr.CommandExecute = InterlisExport;
                commands.Add(cmdAttr);
                commandAdapter.AddCommandToMap(commands);


                // Unregistered by name on unload, so load and unload must use the same command
                // name.
                registry.Register("AC_EXPORTINTERLISDATA", Document.Name, InterlisExport);
            }
        }

        private void DocumentPlugIn_Unload(object sender, System.EventArgs e)
        {
            var registry = Document.ApplicationObject.Services.GetService(typeof(ICommandRegistry)) as ICommandRegistry;
            if (registry != null)
            {
                registry.Unregister("AC_EXPORTINTERLISDATA");
            }

            Document.Connection.JobDeleted -= JobDeletedHandler;
        }
        #endregion Initialization

        private void JobDeletedHandler(object sender, JobEventArgs e)
        {
            var table = TableFactory.GetFactory(Document.Connection).GetTable("ILI_EXPORT");
            // Without the export table the handler does nothing, so job deletion works on
            // databases that lack it.
            if (table != null)
            {
                // Removes the stored export records of the deleted job; the job id is an integer
                // formatted directly into the filter.
                table.DeleteRow(string.Format("JOB_ID = {0}", e.Job.ID));
            }
        } 

        #region MenuItems

        #region View

        /// <summary>
        /// Starts the interlis export.
        /// </summary>
        public readonly MenuItem mnuInterlisExport = new MenuItem();

        private void Interlis_Export_InitMenus(object sender, MenusEventArgs e)
        {
            // localize commands
            e.Menus.Item(DocumentContextMenuType.Grid)
                .MenuItems.Item(NamedMenuItemType.Tools)
                .MenuItems.Add(mnuInterlisExport, Resources.MenuItemInterlisExport);

            // The handler is removed before it is added, so repeated initialisation keeps one.
            mnuInterlisExport.Click -= mnuInterlisExport_Click;
            mnuInterlisExport.Click += mnuInterlisExport_Click;
        }

        private void mnuInterlisExport_Click(object sender, MenuItemClickEventArgs e)
        {
            // The admin preview gets only a notice, never the export form.
            if (Document.IsAdminPreview)
            {
                Application.MessageBox(Resources.NoRealFunctionalityAvailable,
                                        Resources.InterlisExport);
                return;
            }

            InterlisExport();
        }
       #endregion View

        /// <summary>
        /// Shared by the menu item and the registered command; the command arguments are ignored.
        /// </summary>
        private void InterlisExport(params object[] args)
        {
            // The form is opened only if the privilege check passes; otherwise the command ends
            // silently here.
            if(!CheckIliTablesPrivileges())
            {
                return;
            }

            var exportForm = new ExportForm(Document);
            exportForm.Show();
        }

        #endregion MenuItems
    }
}
