using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.Data.Export.SDF.Properties;
using System.Linq;

namespace BELDERIX.IM.Data.Export.SDF.UI
{
    public class ContextMenu
    {
        public const string ROOTNODETAG = "OIInterfaceRootMenu";

        /// <summary>
        /// Returns true when the root item exists afterwards, either found or newly created, and
        /// false when the chosen document menu is absent or creation threw.
        /// </summary>
        public bool CreateRootDocumentContextMenu(MenusEventArgs menuEventArgs, bool adminDocumentMenu = false)
        {
            DocumentContextMenuType documentMenuType = DocumentContextMenuType.DocumentLayers;
            if (adminDocumentMenu)
            {
                documentMenuType = DocumentContextMenuType.Admin;
            }
            Menu menuToModify = menuEventArgs.Menus[documentMenuType];

            if (menuToModify == null)
            {
                return false;
            }

            // Looking up the tag first keeps repeated menu events from adding a second root item.
            if (GetRootDocumentContextMenu(menuToModify) != null)
            {
                return true;
            }

            // Root menu will be created
            return CreateRootMenuItem(menuToModify);
        }

        /// <summary>
        /// Creates the root MenuItem within the given <para>documentMenu</para>.
        /// </summary>
        /// <param name="documentMenu">Contextmenu to create root menu item in.</param>
        /// <returns></returns>
        private bool CreateRootMenuItem(Menu documentMenu)
        {
            try
            {
                MenuItem rootMenuItem = new MenuItem();
                rootMenuItem.Tag = ROOTNODETAG;
                // The tag is what later lookups match on, so it must be set before the item is
                // added.
                documentMenu.MenuItems.Add(rootMenuItem, Resources.CtxMenuRootMenuName);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the root MenuItem inside the given document menu.
        /// </summary>
        /// <param name="menu">Contextmenu to get root menu.</param>
        public static MenuItem GetRootDocumentContextMenu(Menu menu)
        {
            // Check if the menu param is null
            if (menu == null)
            {
                return null;
            }

            // First skip all menu items without a tag
            // Then check if there is a menu with the RootMenu as Tag
            return menu.MenuItems.OfType<MenuItem>()
                               .Where(item => item.Tag != null)
                               .FirstOrDefault(item => item.Tag.ToString().Equals(ROOTNODETAG));
        }
    }
}
