/*
 * Sets the short value of selected entries in five domain tables. UpdateDomain builds one
 * dictionary per table, mapping entry IDs to the short value string to store. It hands each
 * dictionary to UpdateShortValueInDatabase, which walks the table's entries and writes the value
 * for every entry whose ID is a key. Entries whose IDs are not listed keep their current short
 * value, and listed IDs that the table lacks are ignored. A missing table only yields a warning,
 * and the remaining tables are still processed.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.FeatureRules;
using log4net;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Data.UnitSupport;

namespace BELDERIX.LM.AG.Kantonskit.DataModel
{
    internal static class UpdateShortValueDomain
    {
        /// <summary>
        /// Throws ArgumentNullException for a null helper. The tables are updated one after another
        /// in the order shown. Nothing here catches exceptions, so a failing update stops the
        /// tables after it, while entries already saved stay written.
        /// </summary>
        internal static void UpdateDomain(DocumentStructure updateHelper)
        {
            if (updateHelper == null) throw new ArgumentNullException("updateHelper");
            // Dictionary.Add throws ArgumentException on a repeated key, so each ID may appear
            // only once per table. Values are stored verbatim, and a semicolon-separated one such
            // as "L;O" is written as a single string.
            Dictionary<long, string> updates = new Dictionary<long, string>();
            updates.Add(2, "B");
            updates.Add(3, "B");
            updates.Add(4, "B");
            updates.Add(5, "B");
            updates.Add(6, "B");
            updates.Add(7, "B");
            updates.Add(8, "B");
            updates.Add(9, "B");
            updates.Add(10, "B");
            updates.Add(65, "B");

            // For LM_LC_CATEGORY_TBD only entries 2 to 10 and 65 change; an entry with ID 1, for
            // example, keeps its short value.
            UpdateShortValueInDatabase(updateHelper, "LM_LC_CATEGORY_TBD", updates);

            // A new dictionary is created for each table instead of reusing the old one, so no
            // mapping carries over into the next table.
            updates = new Dictionary<long, string>();
            updates.Add(1, "L;O");
            updates.Add(2, "L");
            updates.Add(3, "L");
            updates.Add(4, "L");
            updates.Add(5, "L");
            updates.Add(6, "O");
            updates.Add(7, "L");
            updates.Add(8, "L");
            // IDs 10000 and 10001 lie far above the numbered run but are matched the same way, by
            // exact ID.
            updates.Add(10000, "L;O");
            updates.Add(10001, "L;O");

            UpdateShortValueInDatabase(updateHelper, "LM_LO_STREET_CATEGORY_TBD", updates);

            updates = new Dictionary<long, string>();
            updates.Add(1, "R;D;M");
            updates.Add(2, "R");
            updates.Add(3, "D");
            updates.Add(4, "D");
            updates.Add(5, "D");
            updates.Add(6, "D");
            updates.Add(7, "D");
            updates.Add(8, "M");
            updates.Add(9, "D");
            updates.Add(10, "R");
            updates.Add(11, "R");
            updates.Add(12, "R");
            updates.Add(13, "R");
            updates.Add(14, "R");
            updates.Add(15, "D");
            updates.Add(16, "D");
            updates.Add(17, "D");
            updates.Add(18, "D");
            updates.Add(19, "D");

            UpdateShortValueInDatabase(updateHelper, "LM_OW_PROP_CATEGORY_TBD", updates);

            updates = new Dictionary<long, string>();
            updates.Add(1, "P;L;O");
            updates.Add(2, "L;O");
            updates.Add(3, "L;O");
            updates.Add(4, "P");
            updates.Add(5, "L");
            updates.Add(6, "O");
            updates.Add(7, "L;O");
            updates.Add(8, "L;O");
            updates.Add(9, "L;O");
            updates.Add(10, "L;O");
            updates.Add(11, "L;O");
            updates.Add(12, "L;O");
            updates.Add(13, "L;O");
            updates.Add(14, "L;O");
            updates.Add(15, "L;O");
            updates.Add(16, "L;O");
            updates.Add(17, "L;O");
            updates.Add(18, "L;O");
            updates.Add(10000, "P;L;O");
            updates.Add(10001, "P;L;O");

            UpdateShortValueInDatabase(updateHelper, "LM_SE_CATEGORY_TBD", updates);

            // IDs 58, 67 and 79 are absent from this list, so those entries of
            // LM_SO_OBJECT_CATEGORY_TBD keep their current short value. "BP" has no separator and
            // is stored as one value.
            updates = new Dictionary<long, string>();
            updates.Add(1, "P;L;S");
            updates.Add(2, "L;S");
            updates.Add(3, "B");
            updates.Add(4, "BP");
            updates.Add(5, "L;S");
            updates.Add(6, "L;S");
            updates.Add(7, "L;S");
            updates.Add(8, "L;S");
            updates.Add(9, "L;S");
            updates.Add(10, "L;S");
            updates.Add(11, "L;S");
            updates.Add(12, "L;S");
            updates.Add(13, "L;S");
            updates.Add(14, "L;S");
            updates.Add(15, "P;L;S");
            updates.Add(16, "P;L;S");
            updates.Add(17, "P;L;S");
            updates.Add(18, "L;S");
            updates.Add(19, "L;S");
            updates.Add(20, "L;S");
            updates.Add(21, "L;S");
            updates.Add(22, "L;S");
            updates.Add(23, "L;S");
            updates.Add(24, "P;L;S");
            updates.Add(25, "L;S");
            updates.Add(26, "L;S");
            updates.Add(27, "L;S");
            updates.Add(28, "L;S");
            updates.Add(29, "L;S");
            updates.Add(30, "L;S");
            updates.Add(31, "L;S");
            updates.Add(32, "L;S");
            updates.Add(33, "L;S");
            updates.Add(34, "L;S");
            updates.Add(35, "L;S");
            updates.Add(36, "L;S");
            updates.Add(37, "P;L;S");
            updates.Add(38, "P;L;S");
            updates.Add(39, "L;S");
            updates.Add(40, "P");
            updates.Add(41, "P");
            updates.Add(42, "P");
            updates.Add(43, "P");
            updates.Add(44, "L;S");
            updates.Add(45, "P");
            updates.Add(46, "P");
            updates.Add(47, "L;S");
            updates.Add(48, "L;S");
            updates.Add(49, "L;S");
            updates.Add(50, "L;S");
            updates.Add(51, "L;S");
            updates.Add(52, "L;S");
            updates.Add(53, "L;S");
            updates.Add(54, "L;S");
            updates.Add(55, "L;S");
            updates.Add(56, "L;S");
            updates.Add(57, "L;S");
            updates.Add(59, "L;S");
            updates.Add(60, "L;S");
            updates.Add(61, "L;S");
            updates.Add(62, "L;S");
            updates.Add(63, "P");
            updates.Add(64, "L;S");
            updates.Add(65, "L;S");
            updates.Add(66, "L;S");
            updates.Add(68, "L;S");
            updates.Add(69, "L;S");
            updates.Add(70, "L;S");
            updates.Add(71, "L;S");
            updates.Add(72, "L;S");
            updates.Add(73, "L;S");
            updates.Add(74, "L;S");
            updates.Add(75, "L;S");
            updates.Add(76, "L;S");
            updates.Add(77, "BP");
            updates.Add(78, "BP");
            updates.Add(80, "L;S");
            updates.Add(81, "L;S");
            updates.Add(82, "P;L;S");
            updates.Add(83, "P");
            updates.Add(84, "P");
            updates.Add(85, "L;S");
            updates.Add(86, "P;L;S");
            updates.Add(87, "L;S");
            updates.Add(88, "L");
            updates.Add(89, "L");
            updates.Add(90, "L;S");
            updates.Add(91, "P;L;S");
            updates.Add(92, "BP");
            updates.Add(93, "BP");
            updates.Add(94, "P");
            updates.Add(95, "L");
            updates.Add(96, "L;S");
            updates.Add(97, "L;S");
            updates.Add(98, "P;L;S");
            updates.Add(99, "L;S");
            updates.Add(100, "P;L;S");
            updates.Add(101, "L;S");
            updates.Add(102, "BP");
            updates.Add(103, "L;S");
            updates.Add(104, "L");
            updates.Add(105, "P;L;S");
            updates.Add(106, "S");
            updates.Add(107, "L;S");
            updates.Add(108, "S");
            updates.Add(109, "S");
            updates.Add(10000, "P;L;S");

            UpdateShortValueInDatabase(updateHelper, "LM_SO_OBJECT_CATEGORY_TBD", updates);

        }

        /// <summary>
        /// Looks the table up by name through Domains.Get. For each entry whose ID is found in
        /// updates, ShortValue is replaced and the entry is saved at once with Update, so entries
        /// are written one by one rather than in a batch. For example, with updates {2: "B"} an
        /// entry with ID 2 gets "B" and is saved, while an entry with ID 11 is skipped.
        /// </summary>
        private static void UpdateShortValueInDatabase(DocumentStructure updateHelper, string domainName, Dictionary<long, string> updates)
        {
            Domain domain = updateHelper.TBConnection.Domains.Get(domainName);
            if (domain != null)
            {
                foreach (var domainEntry in domain.Entries)
                {
                    string shortValue;
                    if (updates.TryGetValue(domainEntry.ID, out shortValue))
                    {
                        domainEntry.ShortValue = shortValue;
                        domainEntry.Update();
                    }
                }
            }
            else
            {
                // The warning names the table, and the method returns without changes;
                // UpdateDomain then continues with the next table.
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Warning, string.Format("Domain-Tabelle {0} wurde nicht gefunden.", domainName));
            }
        }

    }
}
