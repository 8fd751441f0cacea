using System;
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Electric.DialogPlugins;
using BELDERIX.IM.CH.Electric.Properties;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using log4net;

namespace BELDERIX.IM.CH.Electric.DialogPlugIns {
	/// <summary>
	/// Dialog plug in for electric keyaccess point
	/// </summary>
	public sealed class KeyaccessPointDialogPlugIn : DialogPlugIn, IModelDialogPlugin {
		/// <summary>
		/// One checker per dialog instance, shared by the Load and RecordChecking handlers, so
		/// whatever Load prepares is the state Check later uses.
		/// </summary>
		private readonly ModelAttributesChecker modelAttributesChecker = new ModelAttributesChecker();

		/// <summary>
		/// Stays null until the Load event runs, so Logger returns null for anyone reading it
		/// before the dialog has loaded.
		/// </summary>
		private ILog logger;

		/// <summary>
		/// Gets the model attributes checker settings.
		/// </summary>
		/// <value>The model attributes checker settings.</value>
		public ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; private set; }

		/// <summary>
		/// Gets the logger.
		/// </summary>
		/// <value>
		/// The logger.
		/// </value>
		public ILog Logger => logger;

		/// <summary>
		/// Initializes a new instance of the <see cref="KeyaccessPointDialogPlugIn"/> class.
		/// </summary>
		public KeyaccessPointDialogPlugIn() : base() {
			// Key access point records are checked against templates in their model table,
			// skipping attributes in the default ignore list; this dialog has no coordinate
			// extension.
			ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings("EL_KEYACCESS_POINT", "EL_KEYACCESS_POINT_MODEL", ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);

			base.Load += KeyaccessPoint_Load;
			// With no coordinate label, checking the record is the only work done on
			// RecordChecking.
			base.RecordChecking += KeyaccessPoint_RecordChecking;
		}

		/// <summary>
		/// Check license availability for plugin settings editing module.
		/// </summary>
		public sealed override bool LicenseAvailable() {
			// get assembly of this plugin
			var executingAssembly = GetType().Assembly;
			// get product name in assembly of this plugin
			string productName = executingAssembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
			// get name of product by product name
			string productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;
			// check module license with product name and using module name from the resources
			return LicenseManager.GetInstance().ActivateLicenseV4(executingAssembly, productTitle, Resources.genModulName, false, false);
		}

		/// <summary>
		/// Handles the Load event of the KeyaccessPoint control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void KeyaccessPoint_Load(object sender, EventArgs e) {
			// The logger is taken from the runtime type, so log lines carry this plug-in's class
			// name.
			logger = LogManager.GetLogger(GetType());

			modelAttributesChecker.Load(this);
		}

		/// <summary>
		/// Handles the RecordChecking event of the KeyaccessPoint control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RecordCheckingEventArgs"/> instance containing the event data.</param>
		private void KeyaccessPoint_RecordChecking(object sender, RecordCheckingEventArgs e) {
			// Relies on Load having run first for this dialog.
			modelAttributesChecker.Check(this, sender, e);
		}
	}
}
