/*
 * Dialog plug-in for this sign type. It binds the dialog to map selection and sign-position
 * creation through the FID_RS_POSITION column and checks the product license. It also adds a
 * toolbar button that builds a help line from the current sign via HelpLineHelper.
 */
using System;
using System.Linq;
using System.Reflection;

using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Data;

using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Streetmanagement.Functions;
using BELDERIX.IM.CH.Streetmanagement.Helper;

namespace BELDERIX.IM.CH.Streetmanagement.DialogPlugins {
    public class SmRsNumberPanelDialogPlugIn : DialogPlugIn {
		private MapSelectInfoControl selector;
		private SignPositionCreator positionCreator;
		/// <summary>
		/// Created once per plug-in and re-added to the toolbar each time it is initialised.
		/// </summary>
		private ToolBarButton createHelpLine = new ToolBarButton();
		public SmRsNumberPanelDialogPlugIn() {
			this.selector = new MapSelectInfoControl(this, SmRsPositionHelper.SelectFromMap, "SM_RS_POSITION", "FID_RS_POSITION");
			this.positionCreator = new SignPositionCreator(this, "FID_RS_POSITION");
		}

		/// <summary>
		/// The license is looked up through the product named in this assembly's
		/// AssemblyProductAttribute.
		/// </summary>
		public sealed override bool LicenseAvailable() {
			var assembly = this.GetType().Assembly;
			var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
			var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

			return LicenseManager.GetInstance().ActivateLicenseV4(assembly,
				productTitle, Properties.Resources.genModulName, false, false);
		}

		public override void OnInitToolBar(object sender, ToolBarEventArgs e) {
			base.OnInitToolBar(sender, e);
			e.ToolBar.Buttons.Add(this.createHelpLine, "LineString", Properties.Resources.DlgCreateHelpLineToolTip);
			// Unsubscribing first keeps a single click handler if the toolbar is initialised
			// repeatedly.
			this.createHelpLine.Click -= createHelpLine_Click;
			this.createHelpLine.Click += createHelpLine_Click;
		}

		private void createHelpLine_Click(object sender, EventArgs e) {
			CreateHelpLine();
		}

		private void CreateHelpLine() {
			// With no record loaded there is no sign to base a help line on, so the click does
			// nothing.
			if(Dialog.Record.Count == 0) {
				return;
			}
			// The current record's fid is resolved to a feature in the dialog's own feature class
			// and passed with the dialog's document.
			Feature sign = Dialog.FeatureClass.GetFeature(Dialog.Record.Fid());
			HelpLineHelper.CreateHelpLineBySign(Dialog.Document, sign);
		}
    }
}
