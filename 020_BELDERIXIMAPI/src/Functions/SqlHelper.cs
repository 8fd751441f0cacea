namespace BELDERIX.IM.API.Functions
{
    /// <summary>
    /// Helpers for values written into SQL text.
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// Doubles every single quote so that the value stays inside an SQL string literal, e.g.
        /// O'Neil gives O''Neil. Null stays null.
        /// </summary>
        public static string EscapeSingleQuotes(string value)
        {
            return value?.Replace("'", "''");
        }
    }
}
