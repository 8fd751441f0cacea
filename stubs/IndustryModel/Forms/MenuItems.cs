// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.MenuItems: the items of a menu in the
// order they were added, and the host's named slots.
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Map.IM.Forms
{
    public class MenuItems : IEnumerable
    {
        private readonly List<MenuItem> items = new List<MenuItem>();
        private readonly Dictionary<NamedMenuItemType, MenuItem> namedItems = new Dictionary<NamedMenuItemType, MenuItem>();

        /// <summary>Adds the item with its caption at the end of the menu.</summary>
        public void Add(MenuItem item, string caption)
        {
            item.Text = caption;
            items.Add(item);
        }

        /// <summary>Adds the item with the caption it has at the end of the menu.</summary>
        public MenuItem Add(MenuItem item)
        {
            items.Add(item);
            return item;
        }

        public int Count => items.Count;

        /// <summary>The host's item in that named slot, or null when the menu has none.</summary>
        public MenuItem Item(NamedMenuItemType namedItem) => namedItems.TryGetValue(namedItem, out var item) ? item : null;

        /// <summary>Puts the host's own item into the named slot, at the end of the menu.</summary>
        internal void AddNamed(NamedMenuItemType namedItem, string caption)
        {
            var item = new MenuItem();
            Add(item, caption);
            namedItems[namedItem] = item;
        }

        [System.Runtime.CompilerServices.IndexerName("Items")]
        public MenuItem this[NamedMenuItemType namedItem] => Item(namedItem);

        /// <summary>The item at that place of the menu.</summary>
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public MenuItem this[int index] => items[index];

        /// <summary>The item with that caption, or null.</summary>
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public MenuItem this[string text] => items.Find(i => i.Text == text);

        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }
}
