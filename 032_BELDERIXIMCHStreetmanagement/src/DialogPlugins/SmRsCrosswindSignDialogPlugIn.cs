/*
 * Dialog plug-in for crosswind signs. It hooks the dialog to a MapSelectInfoControl and a
 * SignPositionCreator bound to the FID_RS_POSITION column, and it gates itself on the assembly's
 * product license.
 */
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
    public class SmRsCrosswindSignDialogPlugIn : DialogPlugIn {
		private MapSelectInfoControl selector;
		private SignPositionCreator positionCreator;
		
		public SmRsCrosswindSignDialogPlugIn() {
			// The selector gets SmRsPositionHelper.SelectFromMap, the SM_RS_POSITION class name
			// and the FID_RS_POSITION column; the creator uses that same column.
			this.selector = new MapSelectInfoControl(this, SmRsPositionHelper.SelectFromMap, "SM_RS_POSITION", "FID_RS_POSITION");
			this.positionCreator = new SignPositionCreator(this, "FID_RS_POSITION");
		}

		/// <summary>
		/// Activates a license for this assembly under the title of the product named in its
		/// AssemblyProductAttribute.
		/// </summary>
		public sealed override bool LicenseAvailable() {
			var assembly = this.GetType().Assembly;
			var productName = assembly.GetCustomAttributes<AssemblyProductAttribute>().FirstOrDefault().Product;
			var productTitle = ProductManager.GetInstance().GetProductByName(productName)?.Title;

			return LicenseManager.GetInstance().ActivateLicenseV4(assembly,
				productTitle, Properties.Resources.genModulName, false, false);
		}
	}
}
