using Autodesk.Map.IM.Config;

namespace BELDERIX.IM.API.Functions
{
    /// <summary>
    /// Which client the plug-ins run in.
    /// </summary>
    public static class MapRuntimeEnvironment
    {
        /// <summary>
        /// True when the plug-ins run in the Industry Model of AutoCAD Map 3D (not in the batch
        /// engine or another product).
        /// </summary>
        public static bool IsAutodeskMapClientRunning() => ProductInfo.CurrentlyRunning == Product.CAD;
    }
}
