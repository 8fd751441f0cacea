using Autodesk.Map.IM.Config;

namespace BELDERIX.IM.API.Functions
{
    /// <summary>
    /// Tells which host the plug-ins run in.
    /// </summary>
    public static class MapRuntimeEnvironment
    {
        /// <summary>
        /// True inside AutoCAD Map 3D (its map can be used), false in the batch engine or another product.
        /// </summary>
        public static bool IsAutodeskMapClientRunning()
        {
            return ProductInfo.CurrentlyRunning == Product.CAD;
        }
    }
}
