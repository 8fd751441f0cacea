using System;
using System.Linq;
using System.Reflection;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Forms;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Electric.DialogPlugins;
using BELDERIX.IM.CH.Electric.Properties;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using log4net;

namespace BELDERIX.IM.CH.Electric.DialogPlugIns {
	/// <summary>
	/// Dialog plug in for electric ground
	/// </summary>
	public sealed class GroundDialogPlugIn : DialogPlugIn, IModelDialogPlugin {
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

		//--------------------------- plugin dialog coordinates settings ----------------------------
		private DialogPlugInCoordinatesExtension dialogPlugInCoordinatesExtension;
		//-------------------------------------------------------------------------------------------

		/// <summary>
		/// Gets the logger.
		/// </summary>
		/// <value>
		/// The logger.
		/// </value>
		public ILog Logger => logger;

		/// <summary>
		/// Initializes a new instance of the <see cref="GroundDialogPlugIn"/> class.
		/// </summary>
		public GroundDialogPlugIn() : base() {
			// The first name is the feature table and the second its model table; records of the
			// first are checked against templates in the second, and attributes in the default
			// ignore list are skipped.
			ModelAttributesCheckerSettings = new ModelAttributesCheckerSettings("EL_GROUND", "EL_GROUND_MODEL", ModelAttributesCheckerSettings.DefaultIgnoreAttributeNames);

			//--------------------------- plugin dialog coordinates settings ----------------------------
			// gpointLayerName is "EL_POINT"
			dialogPlugInCoordinatesExtension = new DialogPlugInCoordinatesExtension(this, "EL_POINT", "FID_ATTR", "FID");
			//--------------------------------------------------------------------------------------------

			base.Load += Ground_Load;
			// Check is wired to RecordChecking, so attributes are validated each time the record
			// is checked before saving, not while fields are edited.
			base.RecordChecking += Ground_RecordChecking;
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
		/// Handles the Load event of the Ground control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void Ground_Load(object sender, EventArgs e) {
			// The logger is taken from the runtime type, so log lines carry this plug-in's class
			// name.
			logger = LogManager.GetLogger(GetType());

			// Load must come before any Check, since Check relies on what Load prepared for this
			// dialog.
			modelAttributesChecker.Load(this);

			//--------------------------- plugin dialog coordinates settings ----------------------------
			dialogPlugInCoordinatesExtension.InitControls();
			//-------------------------------------------------------------------------------------------
		}

		/// <summary>
		/// Handles the RecordChecking event of the Ground control.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="RecordCheckingEventArgs"/> instance containing the event data.</param>
		private void Ground_RecordChecking(object sender, RecordCheckingEventArgs e) {
			// The coordinate label is refreshed after the check, so it shows the values of the
			// record as it stands once checking ends.
			modelAttributesChecker.Check(this, sender, e);

			//--------------------------- plugin dialog coordinates settings ----------------------------
			dialogPlugInCoordinatesExtension.ReloadLabel();
			//-------------------------------------------------------------------------------------------
		}
	}
}
