// The context menus of the open document: the document plug-ins add their items when the menus
// are set up, and the user clicks an item.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;

namespace Belderix.Host
{
    public partial class HostSession
    {
        private bool documentMenusInitialized;

        /// <summary>
        /// DOCMENU TYPE|CLASS ["item/subitem" answers...]: prints the items of the document's context
        /// menu of that type (sub-items after a slash) and clicks the one of that path. The menus
        /// are set up (each attached document plug-in's OnInitMenus) the first time.
        /// </summary>
        [HostAction("DOCMENU")]
        public void ClickDocumentMenuItem(IList<string> words)
        {
            if (!documentMenusInitialized)
            {
                documentMenusInitialized = true;
                DocumentPlugIns.ForEach(plugIn => Try(plugIn.GetType(), () => plugIn.OnInitMenus(Document, new MenusEventArgs(Document.ContextMenus))));
            }
            // A type that is no menu type names a feature class: its node's own context menu.
            var menuType = Enum.TryParse(words[0], true, out DocumentContextMenuType type) ? (object)type : words[0];
            var menu = menuType is DocumentContextMenuType known ? Document.ContextMenus.Item(known) : Document.ContextMenus[words[0], FeatureClassNamed(words[0]).Type];
            var items = Paths(menu.MenuItems, string.Empty).ToList();
            output.WriteLine($"Menu {menuType}: {string.Join(", ", items.Select(i => i.Key))}");
            if (words.Count > 1)
            {
                var item = items.FirstOrDefault(i => i.Key == words[1] || i.Key.Replace("&", string.Empty) == words[1]).Value ?? throw new ArgumentException($"The menu {menuType} has no item {words[1]}.");
                output.WriteLine($"Clicked {words[1]}");
                RunWithAnswers(words.Skip(2), item.PerformClick);
            }
        }

        private static IEnumerable<KeyValuePair<string, MenuItem>> Paths(MenuItems items, string parent)
        {
            foreach (var item in items.OfType<MenuItem>())
            {
                var path = parent + item.Text;
                yield return new KeyValuePair<string, MenuItem>(path, item);
                foreach (var child in Paths(item.MenuItems, path + "/"))
                {
                    yield return child;
                }
            }
        }
    }
}
