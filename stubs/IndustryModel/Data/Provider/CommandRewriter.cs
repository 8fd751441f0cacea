// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Provider.CommandRewriter: how far the provider
// rewrites a statement for speed (SQLite runs it as given).
namespace Autodesk.Map.IM.Data.Provider
{
    public static class CommandRewriter
    {
        public enum OptimizationLevel
        {
            None,
            Moderate,
            Full
        }
    }
}
