/*
 * Option page based on Ili2OptionPage, built with false, that sets its menu title from the
 * resources and becomes writeable after the base page has been set up.
 */
using BELDERIX.IM.API.Interlis2;

namespace BELDERIX.LM.BE.Kantonskit
{
    /// <summary>
    /// Custom ili page
    /// </summary>
    internal class OptionPageIli2 : Ili2OptionPage
    {
        #region Lifecycle

        public OptionPageIli2() : base(false) { }

        #endregion

        public override void OnInitPage()
        {
            // The base setup runs first, so the title and IsWriteable set after it are the values
            // that remain.
            base.OnInitPage();
            base.MenuTitle = Properties.Resources.OptionPageOIDSettingsMenuTitle;
            
            base.IsWriteable = true;


        }


    }
}
