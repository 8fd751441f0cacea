// Stand-in for the Oracle SQL that the SQLite databases playing Oracle schemas lack: DECODE(expr,
// search1, result1, ..., [default]) is written as the CASE expression it means (NULL matching NULL,
// as in Oracle), since SQLite functions take at most 127 arguments; an outer join condition
// "a.X = b.Y (+)" becomes a LEFT JOIN of b's table on it; SDO_GEOM.F is the registered function F;
// "from dual" is dropped (SQLite selects without a table); the view USER_TRIGGERS is read from
// sqlite_master (TRIGGER_NAME, TABLE_NAME), USER_OBJECTS too (OBJECT_NAME); a trigger that fills a null column
// from a sequence before insert becomes a trigger that fills it after insert with the table's highest value plus
// one; a sequence (CREATE/DROP SEQUENCE, NEXTVAL) is a table of its last number.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Autodesk.Map.IM.Data.Provider
{
    internal static class OracleSql
    {
        public static string Translate(string sql)
        {
            sql = OuterJoins(sql);
            // Package-qualified spatial functions (SDO_GEOM.SDO_CENTROID) are registered under their own name.
            sql = Regex.Replace(sql, @"\bsdo_geom\.", string.Empty, RegexOptions.IgnoreCase);
            // The SQLite database keeps no job versions: setting the session's job (JOB3.SETJOB) changes nothing.
            sql = Regex.Replace(sql, @"^\s*call\s+job3\.setjob\s*\((.*)\)\s*$", "SELECT $1", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"^\s*create\s+or\s+replace\s+trigger\s+(\w+)\s+before\s+insert\s+on\s+(\w+)\s+for\s+each\s+row\s+begin\s+if\s*\(\s*:new\.(\w+)\s+is\s+null\s*\)\s*then\s+select\s+\w+\.nextval\s+into\s+:new\.\3\s+from\s+dual\s*;\s*end\s+if\s*;\s*end\s*;?\s*$",
                "DROP TRIGGER IF EXISTS $1; CREATE TRIGGER $1 AFTER INSERT ON $2 FOR EACH ROW WHEN NEW.$3 IS NULL BEGIN UPDATE $2 SET $3 = (SELECT IFNULL(MAX($3), 0) + 1 FROM $2) WHERE rowid = NEW.rowid; END", RegexOptions.IgnoreCase);
            // A sequence is a table of its last number (as DocumentStructure.AddSequence makes it), made by its first NEXTVAL
            // unless created before: one counter per sequence.
            sql = Regex.Replace(sql, @"^\s*create\s+sequence\s+(\w+)(?:.*?\bminvalue\s+(\d+))?.*$",
                m => $"CREATE TABLE {m.Groups[1].Value} (LAST_NUMBER INTEGER); INSERT INTO {m.Groups[1].Value} VALUES ({(m.Groups[2].Success ? long.Parse(m.Groups[2].Value) : 1) - 1})", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            sql = Regex.Replace(sql, @"^\s*drop\s+sequence\s+(\w+)\s*$", "DROP TABLE $1", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"^\s*select\s+(\w+)\.nextval\s+from\s+dual\s*$",
                "CREATE TABLE IF NOT EXISTS $1 (LAST_NUMBER INTEGER); INSERT INTO $1 SELECT 0 WHERE NOT EXISTS (SELECT 1 FROM $1); UPDATE $1 SET LAST_NUMBER = LAST_NUMBER + 1 RETURNING LAST_NUMBER", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\s+from\s+dual\b", string.Empty, RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bUSER_OBJECTS\b", "(SELECT UPPER(name) AS OBJECT_NAME FROM sqlite_master)", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bUSER_TRIGGERS\b", "(SELECT UPPER(name) AS TRIGGER_NAME, UPPER(tbl_name) AS TABLE_NAME FROM sqlite_master WHERE type = 'trigger')", RegexOptions.IgnoreCase);
            var start = IndexOfDecode(sql, 0);
            while (start >= 0)
            {
                var open = sql.IndexOf('(', start);
                var arguments = Arguments(sql, open, out var close);
                var text = new StringBuilder("(CASE");
                int i;
                for (i = 1; i + 1 < arguments.Count; i += 2)
                {
                    text.Append($" WHEN ({arguments[0]}) IS ({arguments[i]}) THEN {arguments[i + 1]}");
                }
                text.Append(i < arguments.Count ? $" ELSE {arguments[i]} END)" : " END)");
                sql = sql.Substring(0, start) + Translate(text.ToString()) + sql.Substring(close + 1);
                start = IndexOfDecode(sql, start + 1);
            }
            return sql;
        }

        private static string OuterJoins(string sql)
        {
            var join = new Regex(@"(\band\s+)?([\w.]+)\s*=\s*(\w+)\.(\w+)\s*\(\+\)(\s+and\b)?", RegexOptions.IgnoreCase);
            for (var m = join.Match(sql); m.Success; m = join.Match(sql))
            {
                var alias = m.Groups[3].Value;
                var condition = $"{m.Groups[2].Value} = {alias}.{m.Groups[4].Value}";
                sql = sql.Substring(0, m.Index) + (m.Groups[1].Success && m.Groups[5].Success ? " and" : string.Empty) + sql.Substring(m.Index + m.Length);
                var table = new Regex($@",\s*(\w+)\s+{alias}\b", RegexOptions.IgnoreCase).Match(sql);
                sql = sql.Remove(table.Index, table.Length);
                var where = new Regex(@"\bwhere\b", RegexOptions.IgnoreCase).Match(sql, table.Index);
                sql = sql.Insert(where.Index, $"LEFT JOIN {table.Groups[1].Value} {alias} ON {condition} ");
            }
            return sql;
        }

        private static int IndexOfDecode(string sql, int from)
        {
            for (var i = sql.IndexOf("decode", from, StringComparison.OrdinalIgnoreCase); i >= 0; i = sql.IndexOf("decode", i + 1, StringComparison.OrdinalIgnoreCase))
            {
                var before = i == 0 ? ' ' : sql[i - 1];
                var rest = sql.Substring(i + 6).TrimStart();
                if (!char.IsLetterOrDigit(before) && before != '_' && rest.StartsWith("("))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>The top-level arguments between the parenthesis at open and its match (close).</summary>
        private static List<string> Arguments(string sql, int open, out int close)
        {
            var arguments = new List<string>();
            var depth = 0;
            var quoted = false;
            var begin = open + 1;
            for (var i = open; i < sql.Length; i++)
            {
                var c = sql[i];
                if (c == '\'')
                {
                    quoted = !quoted;
                }
                else if (!quoted && c == '(')
                {
                    depth++;
                }
                else if (!quoted && c == ')' && --depth == 0)
                {
                    arguments.Add(sql.Substring(begin, i - begin).Trim());
                    close = i;
                    return arguments;
                }
                else if (!quoted && c == ',' && depth == 1)
                {
                    arguments.Add(sql.Substring(begin, i - begin).Trim());
                    begin = i + 1;
                }
            }
            throw new ArgumentException("DECODE without its closing parenthesis: " + sql);
        }
    }
}
