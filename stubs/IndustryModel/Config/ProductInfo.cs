// Stand-in for the Industry Model's Autodesk.Map.IM.Config.ProductInfo: which host product runs; the
// stand-in host plays AutoCAD Map 3D with its Industry Model.
namespace Autodesk.Map.IM.Config
{
    public static class ProductInfo
    {
        public static Product CurrentlyRunning => Product.CAD;

        /// <summary>The name of the running host product.</summary>
        public static string CurrentProductName => "Industry Model " + CurrentlyRunning;
    }
}
