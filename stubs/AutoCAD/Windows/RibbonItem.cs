// Stand-in for Autodesk.Windows.RibbonItem: an item of a ribbon panel. Its images are typed object
// here: the WPF image types do not load where the stand-in runs.
namespace Autodesk.Windows
{
    public class RibbonItem
    {
        public string Name { get; set; }

        public string Description { get; set; }

        /// <summary>What the plug-in keeps with the item.</summary>
        public object Tag { get; set; }

        public bool IsVisible { get; set; } = true;

        public bool IsActive { get; set; }

        public string Text { get; set; }

        public bool ShowText { get; set; }

        public object Image { get; set; }

        public object LargeImage { get; set; }

        public bool ShowImage { get; set; }

        public RibbonItemSize Size { get; set; }

        public RibbonItemResizeStyles ResizeStyle { get; set; }

        public object ToolTip { get; set; }

        public bool IsEnabled { get; set; } = true;
    }
}
