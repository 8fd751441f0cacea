/*
 * Finds or creates the root item that holds export commands in a document's Map Content Manager
 * context menu. GetExportRootMenu first takes the ItemCustom1 slot. If that slot is empty,
 * CreateDefaultRootMenu looks for an item already tagged with ROOTNODETAG and adds a new tagged
 * item only when none exists, so repeated calls reuse one entry. Callers must handle null, which
 * comes back when the menu is missing or the item cannot be added.
 */
using System.Linq;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.DWG.Export.Common.Properties;

namespace BELDERIX.IM.DWG.Export.Common.UI
{
    public class ContextMenu
    {
        /// <summary>
        /// Marker stored in each item's Tag; GetRootDocumentContextMenu compares against it to
        /// recognise the item this class created.
        /// </summary>
        public const string ROOTNODETAG = "MAP2DWGRootMenu";

        public MenuItem GetExportRootMenu(Document document)
        {
            var rootMenu = document.ContextMenus.Item(DocumentContextMenuType.MapContentManager).MenuItems
                .Item(NamedMenuItemType.ItemCustom1);
            if (rootMenu == null)
            {
                rootMenu = CreateDefaultRootMenu(document);
            }

            return rootMenu;
        }

        internal MenuItem CreateDefaultRootMenu(Document document)
        {
            var menuType = DocumentContextMenuType.MapContentManager;
            var documentMenu = document.ContextMenus.Item(menuType);
            if (documentMenu == null)
                return null;
            var result = GetRootDocumentContextMenu(documentMenu);
            if (result != null)
                return result;
            return CreateRootMenuItem(documentMenu);
        }

        private MenuItem CreateRootMenuItem(Menu documentMenu)
        {
            try
            {
                var rootItem = new MenuItem();
                rootItem.Tag = ROOTNODETAG;
                // Any failure while adding is caught below and turned into a null result.
                documentMenu.MenuItems.Add(rootItem, Resources.DocumentContexMenuTitleDefault);
                return rootItem;
            }
            catch
            {
                return null;
            }
        }


        internal MenuItem GetRootDocumentContextMenu(Menu menu)
        {
            if (menu == null)
                return null;
            // Items with no Tag are skipped before ToString is called, and the match is an exact,
            // case-sensitive string comparison.
            return menu.MenuItems.OfType<MenuItem>().Where(item => item.Tag != null)
                .FirstOrDefault(item => item.Tag.ToString().Equals(ROOTNODETAG));
        }
    }
}
