// The document's context menus: the document plug-ins add their items when the menus are set up
// (InitMenus), and the user clicks an item, also one in a submenu.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;

namespace Belderix.Host
{
    public partial class HostSession
    {
        private bool contextMenusInitialized;

        /// <summary>
        /// CONTEXTMENU GISModelLayers ["submenu/item" answers...]: prints the items of the document's
        /// context menu (a submenu's items after a slash) and clicks the one the path names. The
        /// menus are set up (each attached document plug-in's InitMenus) the first time.
        /// </summary>
        [HostAction("CONTEXTMENU")]
        public void ClickContextMenuItem(IList<string> words)
        {
            if (!contextMenusInitialized)
            {
                contextMenusInitialized = true;
                DocumentPlugIns.ForEach(plugIn => Try(plugIn.GetType(), () => plugIn.OnInitMenus(Document, new MenusEventArgs(Document.ContextMenus))));
            }
            var menuType = (DocumentContextMenuType)Enum.Parse(typeof(DocumentContextMenuType), words[0], true);
            var items = Document.ContextMenus.Item(menuType).MenuItems;
            output.WriteLine($"Context menu {menuType}: {Describe(items)}");
            if (words.Count > 1)
            {
                MenuItem item = null;
                foreach (var text in words[1].Split('/'))
                {
                    item = items.OfType<MenuItem>().FirstOrDefault(i => i.Text == text) ?? throw new ArgumentException($"The context menu {menuType} has no item {words[1]}.");
                    items = item.MenuItems;
                }
                output.WriteLine($"Clicked {words[1]}");
                RunWithAnswers(words.Skip(2), item.PerformClick);
            }
        }

        private static string Describe(MenuItems items) =>
            string.Join(", ", items.OfType<MenuItem>().Select(i => i.MenuItems.Count == 0 ? i.Text : $"{i.Text} ({Describe(i.MenuItems)})"));
    }
}
