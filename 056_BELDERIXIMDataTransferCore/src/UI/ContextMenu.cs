/*
 * Ensures that a document context menu, either the regular one or the system-domain-administration
 * one, carries a root item tagged OIInterfaceRootMenu. CreateRootDocumentContextMenu finds the
 * chosen menu, reuses an already tagged item, and otherwise adds a new one. The static
 * GetRootDocumentContextMenu lets other code find that item by its tag. The result is true when
 * the item exists afterwards.
 */
using System.Linq;
using BELDERIX.IM.Data.Transfer.Core.Properties;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;

namespace BELDERIX.IM.Data.Transfer.Core.UI;

public class ContextMenu
{
    public const string ROOTNODETAG = "OIInterfaceRootMenu";

    public bool CreateRootDocumentContextMenu(MenusEventArgs menuEventArgs, bool adminDocumentMenu = false)
    {
        DocumentContextMenuType selectedDocumentContextMenuType = DocumentContextMenuType.DocumentContextMenu;

        if (adminDocumentMenu)
        {
            selectedDocumentContextMenuType = DocumentContextMenuType.DocumentContextMenuSystemDomainAdministration;
        }

        Menu documentMenu = menuEventArgs.Menus.Item(selectedDocumentContextMenuType);

        // If there is no menu of the chosen type, the method returns false and adds nothing.
        if (documentMenu == null)
        {
            return false;
        }

        MenuItem rootDocumentContextMenu = GetRootDocumentContextMenu(documentMenu);

        // An existing tagged item returns true without adding, so repeated calls do not create
        // duplicates.
        if (rootDocumentContextMenu != null)
        {
            return true;
        }

        return CreateRootMenuItem(documentMenu);
    }

    private bool CreateRootMenuItem(Menu documentMenu)
    {
        try
        {
            MenuItem menuItem = new()
            {
                Tag = ROOTNODETAG
            };

            documentMenu.MenuItems.Add(menuItem, Resources.CtxMenuRootMenuName);
            return true;
        }
        catch
        {
            return false;
        }
    }

    public static MenuItem GetRootDocumentContextMenu(Menu menu)
    {
        if (menu == null)
        {
            return null;
        }

        // Items with a null Tag are skipped before ToString is called, and the first match wins.
        return menu.MenuItems
            .OfType<MenuItem>()
            .Where(item => item.Tag != null)
            .FirstOrDefault(item => item.Tag.ToString().Equals(ROOTNODETAG));
    }
}
