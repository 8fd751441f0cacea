// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.MenuItem: one item of a menu.
namespace Autodesk.Map.IM.Forms
{
    public class MenuItem
    {
        public MenuItem()
        {
        }

        /// <summary>An item with a name of its own (the host finds it by that name).</summary>
        public MenuItem(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>The items of the submenu this item opens.</summary>
        public MenuItems MenuItems { get; } = new MenuItems();

        /// <summary>The caption given when the item was added to a menu.</summary>
        public string Text { get; set; }

        public object Tag { get; set; }

        public bool Enabled { get; set; } = true;

        /// <summary>The item's look in the desktop (its picture).</summary>
        public Desktop.DesktopMenuItem Desktop { get; } = new Desktop.DesktopMenuItem();

        public event Events.MenuItemClickEventHandler Click;

        /// <summary>Clicks the item as the user does.</summary>
        public void PerformClick() => Click?.Invoke(this, new Events.MenuItemClickEventArgs());
}
}
