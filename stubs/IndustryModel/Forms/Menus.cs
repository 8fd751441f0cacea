// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Menus: the context menus of a document, one
// per DocumentContextMenuType; the host has each of them (the feature, toolbox and database manager
// menus with their Export and Import items, the document tree root menu with its data export and
// import items, the navigation menu with its Redo item, the document menu with its Import item), to which
// plug-ins add their items.
using System.Collections.Generic;

namespace Autodesk.Map.IM.Forms
{
    public class Menus
    {
        private readonly Dictionary<DocumentContextMenuType, Menu> menus = new Dictionary<DocumentContextMenuType, Menu>();

        private readonly Dictionary<ApplicationMenuType, Menu> applicationMenus = new Dictionary<ApplicationMenuType, Menu>();

        /// <summary>The host's main menu of that kind.</summary>
        public Menu Item(ApplicationMenuType menuType)
        {
            if (!applicationMenus.TryGetValue(menuType, out var menu))
            {
                menu = new Menu();
                applicationMenus[menuType] = menu;
            }
            return menu;
        }

        [System.Runtime.CompilerServices.IndexerName("Menu")]
        public Menu this[DocumentContextMenuType menuType] => Item(menuType);

        private readonly Dictionary<string, Menu> featureClassMenus = new Dictionary<string, Menu>();

        /// <summary>The context menu of a feature class's node in the document tree.</summary>
        [System.Runtime.CompilerServices.IndexerName("Menu")]
        public Menu this[string featureClassName, Data.FeatureClassType type]
        {
            get
            {
                var key = featureClassName.ToUpperInvariant();
                if (!featureClassMenus.TryGetValue(key, out var menu))
                {
                    featureClassMenus[key] = menu = new Menu();
                }
                return menu;
            }
        }

        /// <summary>The context menu of a feature class's node, by the class's name.</summary>
        public Menu Item(string featureClassName) => this[featureClassName, Data.FeatureClassType.Basic];

        /// <summary>The context menu of a feature class's node (as the indexer).</summary>
        public Menu Item(string featureClassName, Data.FeatureClassType type) => this[featureClassName, type];

        public Menu Item(DocumentContextMenuType menuType)
        {
            if (!menus.TryGetValue(menuType, out var menu))
            {
                menu = new Menu();
                if (menuType == DocumentContextMenuType.Feature || menuType == DocumentContextMenuType.Toolbox)
                {
                    menu.MenuItems.AddNamed(NamedMenuItemType.Export, "Export");
                    menu.MenuItems.AddNamed(NamedMenuItemType.Import, "Import");
                }
                if (menuType == DocumentContextMenuType.Grid)
                {
                    menu.MenuItems.AddNamed(NamedMenuItemType.Tools, "Tools");
                }
                if (menuType == DocumentContextMenuType.DatabaseManager || menuType == DocumentContextMenuType.Tools)
                {
                    menu.MenuItems.AddNamed(NamedMenuItemType.Export, "Export");
                    menu.MenuItems.AddNamed(NamedMenuItemType.Import, "Import");
                }
                if (menuType == DocumentContextMenuType.Navigation)
                {
                    menu.MenuItems.AddNamed(NamedMenuItemType.Redo, "Redo");
                }
                if (menuType == DocumentContextMenuType.Document)
                {
                    // The document's menu begins with its Import item, under which plug-ins add theirs.
                    menu.MenuItems.AddNamed(NamedMenuItemType.DATAIMPORT, "Import");
                }
                if (menuType == DocumentContextMenuType.ContextMenuDocumentTreeRoot)
                {
                    menu.MenuItems.AddNamed(NamedMenuItemType.DATAEXPORT, "Export");
                    menu.MenuItems.AddNamed(NamedMenuItemType.DATAIMPORT, "Import");
                }
                if (menuType == DocumentContextMenuType.DataManagement)
                {
                    // The data management menu holds the host's item of the same name, under which plug-ins add theirs.
                    menu.MenuItems.AddNamed(NamedMenuItemType.MdManagement, "Data management");
                }
                menus[menuType] = menu;
            }
            return menu;
        }
    }
}
