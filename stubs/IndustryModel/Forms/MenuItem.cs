// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.MenuItem: one item of a menu.
namespace Autodesk.Map.IM.Forms
{
    public class MenuItem
    {
        /// <summary>The caption given when the item was added to a menu.</summary>
        public string Text { get; set; }

        public object Tag { get; set; }
    }
}
