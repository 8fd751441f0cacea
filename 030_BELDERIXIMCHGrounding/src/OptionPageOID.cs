/*
 * Option page based on Ili2OptionPage, constructed with true, whose init sets a resource title and
 * makes the page writeable.
 */
namespace BELDERIX.IM.CH.Grounding
{
  class OptionPageOID : API.Interlis2.Ili2OptionPage
  {
    public OptionPageOID() : base(true)
    {
    }

    public override void OnInitPage(){
      base.OnInitPage();
      MenuTitle = Properties.Resources.OptionPageOID_OnInitPage_Title;
      IsWriteable = true;
    }
  }
}
