/*
 * Supplies an Interlis 2 option page that, after base initialization, takes its menu title from
 * resources and marks itself writeable.
 */
using BELDERIX.IM.API.Interlis2;
using BELDERIX.IM.API.Modules.Properties;

namespace BELDERIX.IM.API.Modules.OptionsPages
{
  internal class OptionPageIli2 : Ili2OptionPage
  {

    public OptionPageIli2() : base(false)
    {
    }

    public override void OnInitPage()
    {
      base.OnInitPage();
      MenuTitle = Resources.OptionPageOIDSettingsMenuTitle;
      IsWriteable = true;
    }

  }
}
