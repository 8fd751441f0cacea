/*
 * Provides static timing hooks for the phases of an Interlis import: the import as a whole, the
 * report, each table, each table record, waiting for completion, and nested record functions with
 * a level. Every method here has an empty body, so a call returns at once without output. Callers
 * can therefore place these calls anywhere without changing import behaviour.
 */
using System;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.InterlisImport
{
    /// <summary>
    /// The Start/End methods are meant to be called in pairs around the phase they name.
    /// </summary>
    public static class FileProfiler
    {
        static Dictionary<string, int> mapTable = new Dictionary<string, int>();
        static DateTime[] recordFunctionStart = new DateTime[10];

        public static void StartLog()
        {
        }

        private static void WriteLog(string text)
        {
        }

        public static void WriteStartImport()
        {
        }
        public static void WriteEndImport()
        {
        }
        public static void WriteReportStart()
        {
        }
        public static void WriteReportEnd()
        {
        }
        public static void WriteTableStart(string table)
        {
        }
        public static void WriteTableEnd(string table)
        {
        }
        public static void WriteWaitForCompletionStart()
        {
        }
        public static void WriteWaitForCompletionEnd()
        {
        }
        public static void WriteTableRecordStart(string table)
        {
        }
        public static void WriteTableRecordEnd(string table)
        {
        }

        public static void WriteRecordFunctionStart(string function, int level)
        {
        }

        public static void WriteRecordFunctionEnd(string function, int level)
        {
        }

    }
}
