// The host's document context menus: the document plug-ins add their items when the menus are set
// up, and the user clicks an item.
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
        /// DOCMENU TYPE ["ITEM/SUBITEM" answers...]: prints the items of the document's context menu
        /// of that type (a name or a number) and clicks the item at that path of item texts. The
        /// menus are set up (each attached document plug-in's OnInitMenus) the first time.
        /// </summary>
        [HostAction("DOCMENU")]
        public void ClickDocumentMenuItem(IList<string> words)
        {
            if (!documentMenusInitialized)
            {
                documentMenusInitialized = true;
                DocumentPlugIns.ForEach(plugIn => Try(plugIn.GetType(), () => plugIn.OnInitMenus(Document, new MenusEventArgs(Document.ContextMenus))));
            }
            var menuType = int.TryParse(words[0], out var number) ? (DocumentContextMenuType)number : (DocumentContextMenuType)Enum.Parse(typeof(DocumentContextMenuType), words[0], true);
            var items = Document.ContextMenus.Item(menuType).MenuItems.OfType<MenuItem>().ToList();
            output.WriteLine($"Context menu {words[0]}: {string.Join(", ", items.Select(i => i.MenuItems.OfType<MenuItem>().Any() ? $"{i.Text} ({string.Join(", ", i.MenuItems.OfType<MenuItem>().Select(s => s.Text))})" : i.Text))}");
            if (words.Count > 1)
            {
                var item = words[1].Split('/').Aggregate((MenuItem)null, (parent, text) => (parent == null ? items : parent.MenuItems.OfType<MenuItem>()).FirstOrDefault(i => i.Text == text))
                    ?? throw new ArgumentException($"The context menu {words[0]} has no item {words[1]}.");
                output.WriteLine($"Clicked {words[1]}");
                RunWithAnswers(words.Skip(2), item.PerformClick);
            }
        }
    }
}
