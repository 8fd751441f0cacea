// Stand-in for the Industry Model's Autodesk.Map.IM.Config.ProductInfo: which host product runs; the
// stand-in host plays AutoCAD Map 3D with its Industry Model unless a run says it plays another.
namespace Autodesk.Map.IM.Config
{
    public static class ProductInfo
    {
        /// <summary>The product the plug-ins run in: the desktop, or the batch engine while the host runs a batch client.</summary>
        public static Product CurrentlyRunning { get; set; } = Product.Map;

        /// <summary>The Industry Model application (the product the stand-in host runs as).</summary>
        public const Product Application = Product.Map;

        /// <summary>The Industry Model desktop.</summary>
        public const Product Desktop = Product.ENV;

        /// <summary>The name of the running host product.</summary>
        public static string CurrentProductName => "AutoCAD Map 3D";
    }
}
