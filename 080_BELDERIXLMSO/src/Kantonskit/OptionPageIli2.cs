/*
 * Sets up an Interlis 2 option page: the base page is initialised first, then this page takes its
 * menu title from resources and becomes writeable.
 */
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.API.Interlis2;
using BELDERIX.LM.SO.Kantonskit.Properties;

namespace BELDERIX.LM.SO.Kantonskit {
    internal class OptionPageIli2 : Ili2OptionPage {
        public OptionPageIli2()
            : base(false) {
        }

        public override void OnInitPage() {
            base.OnInitPage();

            MenuTitle = Resources.OptionPageOIDSettingsMenuTitle;
            IsWriteable = true;
        }
    }
}
