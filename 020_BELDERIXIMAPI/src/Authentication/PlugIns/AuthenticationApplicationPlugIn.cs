/*
 * Adds a licensing entry to the host menus: the MDI menu when the running product is ENV, and the
 * AutoCAD menu when it is CAD. Clicking the entry opens the license app through
 * AuthenticationHelper. The entry is recognised by its resource text, so repeated menu
 * initialisation adds it at most once per menu.
 */
using System.Linq;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using Autodesk.Map.IM.Config;
using BELDERIX.IM.API.Properties;

namespace BELDERIX.IM.API.Authentication.PlugIns;

public sealed class AuthenticationApplicationPlugIn : ApplicationPlugIn
{
    public override bool LicenseAvailable()
    {
        return true;
    }

    public override void OnInitMenus(object sender, MenusEventArgs e)
    {
        base.OnInitMenus(sender, e);

        // For any other product the menus are left unchanged.
        if (ProductInfo.CurrentlyRunning is Product.ENV)
        {
            var toolsMenu = e.Menus.Item(ApplicationMenuType.Mdi).MenuItems;

            if (toolsMenu is not null && !ContainsLicenseAppMenu(toolsMenu))
            {
                AddLicenseAppMenu(toolsMenu);
            }
        }
        else if(ProductInfo.CurrentlyRunning is Product.CAD)
        {
            var toolsMenu = e.Menus.Item(ApplicationMenuType.AutoCAD).MenuItems;

            if (toolsMenu is not null && !ContainsLicenseAppMenu(toolsMenu))
            {
                AddLicenseAppMenu(toolsMenu);
            }
        }
    }

    private bool ContainsLicenseAppMenu(MenuItems rootMenuItems)
    {
        // Matches on exact text equality with the resource string, so any item with that text
        // counts as already present.
        return rootMenuItems.OfType<MenuItem>().Any(elem => elem.Text == Resources.AuthenticationLicenseToolsMenuItemText);
    }

    private void AddLicenseAppMenu(MenuItems rootMenuItems)
    {
        var menuItem = new MenuItem();
        menuItem.Click += OpenLicenseAppMenuItem_Click;
        rootMenuItems.Add(menuItem, Resources.AuthenticationLicenseToolsMenuItemText);
    }

    private void OpenLicenseAppMenuItem_Click(object sender, MenuItemClickEventArgs e)
    {
        // The bool result is ignored, so a failed launch gives the user no feedback.
        AuthenticationHelper.OpenLicenseApp();
    }
}
