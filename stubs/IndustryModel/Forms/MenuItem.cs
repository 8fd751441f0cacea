// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.MenuItem: one item of a menu.
namespace Autodesk.Map.IM.Forms
{
    public class MenuItem
    {
        /// <summary>The caption given when the item was added to a menu.</summary>
        public string Text { get; set; }

        public object Tag { get; set; }

        /// <summary>The items of the item's submenu.</summary>
        public MenuItems MenuItems { get; } = new MenuItems();

        public event Events.MenuItemClickEventHandler Click;

        /// <summary>Clicks the item as the user does.</summary>
        public void PerformClick() => Click?.Invoke(this, new Events.MenuItemClickEventArgs());
    }
}
