// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Menu: one context menu with its items.
namespace Autodesk.Map.IM.Forms
{
    public class Menu
    {
        public MenuItems MenuItems { get; } = new MenuItems();

        public string Name { get; set; }
    }
}
