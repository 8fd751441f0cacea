// Part of the Industry Model stand-in: a document on a server database (Oracle) is played by SQLite,
// so the Oracle SQL its commands and views bring is put into SQLite's words: SYSDATE becomes
// CURRENT_TIMESTAMP, the outer joins marked (+) in the WHERE clause become LEFT JOINs, and NVL is a
// function of the database.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Data.Provider
{
    internal static class OracleDialect
    {
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        internal static string ToSqlite(string sql)
        {
            sql = Regex.Replace(sql, @"\bSYSDATE\b", "CURRENT_TIMESTAMP", RegexOptions.IgnoreCase);
            var statement = Regex.Match(sql, @"^(?<select>.*?\bfrom\s)(?<from>.*?)\swhere\s(?<where>.*)$", Options);
            if (!sql.Contains("(+)") || !statement.Success)
            {
                return sql;
            }
            var tables = statement.Groups["from"].Value.Split(',').Select(t => t.Trim()).ToList();
            var conditions = Regex.Split(statement.Groups["where"].Value, @"\sand\s", RegexOptions.IgnoreCase).Select(c => c.Trim()).ToList();
            // The table whose column carries (+) is the optional one of its condition.
            string OptionalAlias(string condition) => Regex.Match(condition, @"(\w+)\.\w+\s*\(\+\)").Groups[1].Value;
            string Alias(string table) => table.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Last();
            var outer = conditions.Where(c => c.Contains("(+)")).ToList();
            var optional = tables.Where(t => outer.Any(c => string.Equals(OptionalAlias(c), Alias(t), StringComparison.OrdinalIgnoreCase))).ToList();
            var joins = optional.Select(t => $" LEFT JOIN {t} ON " + string.Join(" AND ",
                outer.Where(c => string.Equals(OptionalAlias(c), Alias(t), StringComparison.OrdinalIgnoreCase)).Select(c => c.Replace("(+)", string.Empty))));
            var inner = conditions.Except(outer).ToList();
            return statement.Groups["select"].Value + " " + string.Join(", ", tables.Except(optional)) + string.Concat(joins)
                + (inner.Count > 0 ? " WHERE " + string.Join(" AND ", inner) : string.Empty);
        }
    }

    /// <summary>Oracle's NVL(value, replacement): the replacement where the value is NULL.</summary>
    [SqliteFunction(Name = "NVL", Arguments = 2, FuncType = FunctionType.Scalar)]
    internal class OracleNvl : SqliteFunction
    {
        public override object Invoke(object[] args) => args[0] == null || args[0] is DBNull ? args[1] : args[0];
    }
}
