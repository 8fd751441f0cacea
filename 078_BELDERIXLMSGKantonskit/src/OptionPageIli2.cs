/*
 * Interlis 2 option page that keeps the base page's setup, then sets a resource menu title and
 * makes itself writeable.
 */
using BELDERIX.IM.API.Interlis2;

namespace BELDERIX.LM.SG.Kantonskit
{
    class OptionPageIli2 : Ili2OptionPage
    {
        public OptionPageIli2() : base(false)
        {
        }

        public override void OnInitPage()
        {
            base.OnInitPage();
            MenuTitle = Properties.Resources.OptionPageOIDSettingsMenuTitle;
            IsWriteable = true;
        }
       
    }
}
