namespace BELDERIX.IM.Data.Export.Excel.UI
{
    using BELDERIX.IM.Data.Export.Excel.Properties;

    using Autodesk.Map.IM.Forms;
    using Autodesk.Map.IM.Forms.Events;

    using System.Linq;

    /// <summary>
    /// ContextMenu class
    /// </summary>
    public class ContextMenu
    {
        /// <summary>
        /// Holds a <see cref="string"/> value containing the root node tag.
        /// </summary>
        public const string ROOTNODETAG = "OIInterfaceRootMenu";

        /// <summary>
        /// Creates the root document context menu ("DocumentContextMenusType.Action").
        /// </summary>
        /// <param name="menuEventArgs">The menu event arguments.</param>
        /// <param name="adminDocumentMenu">if set to <c>true</c> will create the root menu in the admin document menu, otherwise the normal document menu.</param>
        /// <returns>Returns <c>true</c> if the root menu was found or created successfully otherwise <c>false</c>.</returns>
        public bool CreateRootDocumentContextMenu(MenusEventArgs menuEventArgs, bool adminDocumentMenu = false)
        {
            // Defaults to the normal action menu and switches to the admin menu on request.
            var contextMenu = DocumentContextMenuType.Action;

            if (adminDocumentMenu)
            {
                contextMenu = DocumentContextMenuType.AdminActions;
            }

            var documentMenu = menuEventArgs.Menus.Item(contextMenu);

            if (documentMenu == null)
            {
                return false;
            }

            // Returning true when the root already exists keeps repeated calls from adding
            // duplicate root entries.
            if (ContextMenu.GetRootDocumentContextMenu(documentMenu) != null)
            {
                return true;
            }

            return this.CreateRootMenuItem(documentMenu);
        }

        /// <summary>
        /// Creates the root menu item.
        /// </summary>
        /// <param name="documentMenu">The document menu.</param>
        /// <returns>True if creation was successfull otherwise false.</returns>
        private bool CreateRootMenuItem(Menu documentMenu)
        {
            try
            {
                var rootMenu = new MenuItem();
                // The tag is what GetRootDocumentContextMenu searches for, so it must match
                // ROOTNODETAG exactly.
                rootMenu.Tag = ROOTNODETAG;

                documentMenu.MenuItems.Add(rootMenu, Resources.CtxMenuRootMenuName);

                return true;
            }
            catch
            {
                // Any failure while adding the item is reported only as false.
                return false;
            }
        }

        /// <summary>
        /// Gets the root document context menu.
        /// </summary>
        /// <param name="menu">The menu.</param>
        /// <returns>The Root MenuItem otherwise null.</returns>
        public static MenuItem GetRootDocumentContextMenu(Menu menu)
        {
            if (menu == null)
            {
                return null;
            }

            // Items without a tag are skipped before comparing; the comparison is ordinal and
            // case-sensitive.
            return menu.MenuItems.OfType<MenuItem>()
                .Where(item => item.Tag != null)
                .FirstOrDefault(item => item.Tag.ToString().Equals(ROOTNODETAG));
        }
    }
}
