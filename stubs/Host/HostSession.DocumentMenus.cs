// The document's context menus: the document plug-ins add their items when they load, and the user
// clicks an item, down a path of submenus.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>
        /// DOCMENU MENUTYPE "item/subitem/..." answers...: clicks the item at that path of the
        /// document's context menu; the answers go to its prompts, message boxes and file dialogs.
        /// </summary>
        [HostAction("DOCMENU")]
        public void ClickDocumentMenuItem(IList<string> words)
        {
            var menuType = (DocumentContextMenuType)Enum.Parse(typeof(DocumentContextMenuType), words[0], true);
            var item = FindMenuItem(Document.ContextMenus[menuType].MenuItems, words[1]);
            output.WriteLine($"Clicked {words[1]}");
            RunWithAnswers(words.Skip(2), item.PerformClick);
        }

        /// <summary>The item at the path (captions separated by "/") of the menu's items.</summary>
        private static MenuItem FindMenuItem(MenuItems items, string path)
        {
            MenuItem item = null;
            foreach (var caption in path.Split('/'))
            {
                item = items.OfType<MenuItem>().FirstOrDefault(i => i.Text == caption || i.Text == "&" + caption)
                       ?? throw new ArgumentException($"The menu has no item {caption}; it has {string.Join(", ", items.OfType<MenuItem>().Select(i => i.Text))}.");
                items = item.MenuItems;
            }
            return item;
        }
    }
}
