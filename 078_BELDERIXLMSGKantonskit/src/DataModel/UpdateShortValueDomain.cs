/*
 * Sets the short value of selected entries in five domain tables. UpdateDomain fills one
 * dictionary from entry ID to short value for each domain, hands it to UpdateShortValueInDatabase,
 * and clears it before starting the next domain. The helper walks every entry of the named domain
 * and rewrites only those whose ID is a key. Other entries keep their value, and keys with no
 * matching entry are ignored. A missing domain produces an info message, and the remaining domains
 * still run.
 */
using Autodesk.Map.IM.Update;
using System;
using System.Collections.Generic;

namespace BELDERIX.LM.SG.Kantonskit.DataModel
{
    /// <summary>
    /// Stellt die Funktion für die Aktualisierung der Domainen zur Verfügung.
    /// </summary>
    internal static class UpdateShortValueDomain
    {
        #region Internal Methods

        /// <summary>
        /// Aktualisiert die Domänen die für die Importe der SG Daten notwendig sind.
        /// Bei den Domänen LM_LC_CATEGORY_TBD, LM_LO_STREET_CATEGORY_TBD, LM_OW_PROP_CATEGORY_TBD,
        /// LM_SE_CATEGORY_TBD, LM_SO_OBJECT_CATEGORY_TBD wird der ShortValue aktualisiert.
        /// </summary>
        internal static void UpdateDomain(DocumentStructure updateHelper)
        {
            // This is checked up front because UpdateShortValueInDatabase uses updateHelper
            // without checking it.
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            // One dictionary is reused for all five domains. The Clear after each call is required
            // because the next domain adds keys such as 2 again, and Dictionary.Add throws on a
            // duplicate key.
            Dictionary<long, string> updates = new Dictionary<long, string>();

            // LM_LC_CATEGORY_TBD
            updates.Add(2L, "B");
            updates.Add(3L, "B");
            updates.Add(4L, "B");
            updates.Add(5L, "B");
            updates.Add(6L, "B");
            updates.Add(7L, "B");
            updates.Add(8L, "B");
            updates.Add(9L, "B");
            updates.Add(10L, "B");
            updates.Add(65L, "B");
            // Worked example: an LM_LC_CATEGORY_TBD entry with ID 65 gets B. An entry with ID 11
            // is not a key, so it keeps its old short value.
            UpdateShortValueInDatabase(updateHelper, "LM_LC_CATEGORY_TBD", updates);
            updates.Clear();

            // LM_LO_STREET_CATEGORY_TBD
            updates.Add(1L, "L;O");
            updates.Add(2L, "L");
            updates.Add(3L, "L");
            updates.Add(4L, "L");
            updates.Add(5L, "L");
            updates.Add(6L, "O");
            updates.Add(7L, "L");
            updates.Add(8L, "L");
            // IDs 10000 and 10001 lie outside the consecutive range but are matched the same way.
            // If the domain has no entries with these IDs, nothing is written for them.
            updates.Add(10000L, "L;O");
            updates.Add(10001L, "L;O");
            UpdateShortValueInDatabase(updateHelper, "LM_LO_STREET_CATEGORY_TBD", updates);
            updates.Clear();

            // LM_OW_PROP_CATEGORY_TBD
            updates.Add(1L, "R;D;M");
            updates.Add(2L, "R");
            updates.Add(3L, "D");
            updates.Add(4L, "D");
            updates.Add(5L, "D");
            updates.Add(6L, "D");
            updates.Add(7L, "D");
            updates.Add(8L, "M");
            updates.Add(9L, "D");
            updates.Add(10L, "R");
            updates.Add(11L, "R");
            updates.Add(12L, "R");
            updates.Add(13L, "R");
            updates.Add(14L, "R");
            updates.Add(15L, "D");
            updates.Add(16L, "D");
            updates.Add(17L, "D");
            updates.Add(18L, "D");
            updates.Add(19L, "D");
            UpdateShortValueInDatabase(updateHelper, "LM_OW_PROP_CATEGORY_TBD", updates);
            updates.Clear();

            // LM_SE_CATEGORY_TBD
            updates.Add(1L, "P;L;O");
            updates.Add(2L, "L;O");
            updates.Add(3L, "L;O");
            updates.Add(4L, "P");
            updates.Add(5L, "L");
            updates.Add(6L, "O");
            updates.Add(7L, "L;O");
            updates.Add(8L, "L;O");
            updates.Add(9L, "L;O");
            updates.Add(10L, "L;O");
            updates.Add(11L, "L;O");
            updates.Add(12L, "L;O");
            updates.Add(13L, "L;O");
            updates.Add(14L, "L;O");
            updates.Add(15L, "L;O");
            updates.Add(16L, "L;O");
            updates.Add(17L, "L;O");
            updates.Add(18L, "L;O");
            // A short value can list several letters separated by semicolons. It is stored exactly
            // as written, with no splitting or checking.
            updates.Add(10000L, "P;L;O");
            updates.Add(10001L, "P;L;O");
            UpdateShortValueInDatabase(updateHelper, "LM_SE_CATEGORY_TBD", updates);
            updates.Clear();

            // LM_SO_OBJECT_CATEGORY_TBD
            updates.Add(1L, "P;L;S");
            updates.Add(2L, "L;S");
            updates.Add(3L, "B");
            updates.Add(4L, "BP");
            updates.Add(5L, "L;S");
            updates.Add(6L, "L;S");
            updates.Add(7L, "L;S");
            updates.Add(8L, "L;S");
            updates.Add(9L, "L;S");
            updates.Add(10L, "L;S");
            updates.Add(11L, "L;S");
            updates.Add(12L, "L;S");
            updates.Add(13L, "L;S");
            updates.Add(14L, "L;S");
            updates.Add(15L, "P;L;S");
            updates.Add(16L, "P;L;S");
            updates.Add(17L, "P;L;S");
            updates.Add(18L, "L;S");
            updates.Add(19L, "L;S");
            updates.Add(20L, "L;S");
            updates.Add(21L, "L;S");
            updates.Add(22L, "L;S");
            updates.Add(23L, "L;S");
            updates.Add(24L, "P;L;S");
            updates.Add(25L, "L;S");
            updates.Add(26L, "L;S");
            updates.Add(27L, "L;S");
            updates.Add(28L, "L;S");
            updates.Add(29L, "L;S");
            updates.Add(30L, "L;S");
            updates.Add(31L, "L;S");
            updates.Add(32L, "L;S");
            updates.Add(33L, "L;S");
            updates.Add(34L, "L;S");
            updates.Add(35L, "L;S");
            updates.Add(36L, "L;S");
            updates.Add(37L, "P;L;S");
            updates.Add(38L, "P;L;S");
            updates.Add(39L, "L;S");
            updates.Add(40L, "P");
            updates.Add(41L, "P");
            updates.Add(42L, "P");
            updates.Add(43L, "P");
            updates.Add(44L, "L;S");
            updates.Add(45L, "P");
            updates.Add(46L, "P");
            updates.Add(47L, "L;S");
            updates.Add(48L, "L;S");
            updates.Add(49L, "L;S");
            updates.Add(50L, "L;S");
            updates.Add(51L, "L;S");
            updates.Add(52L, "L;S");
            updates.Add(53L, "L;S");
            updates.Add(54L, "L;S");
            updates.Add(55L, "L;S");
            updates.Add(56L, "L;S");
            updates.Add(57L, "L;S");
            // There is no key for 58, nor for 67 and 79 further down. Entries with those IDs in
            // LM_SO_OBJECT_CATEGORY_TBD are left unchanged.
            updates.Add(59L, "L;S");
            updates.Add(60L, "L;S");
            updates.Add(61L, "L;S");
            updates.Add(62L, "L;S");
            updates.Add(63L, "P");
            updates.Add(64L, "L;S");
            updates.Add(65L, "L;S");
            updates.Add(66L, "L;S");
            updates.Add(68L, "L;S");
            updates.Add(69L, "L;S");
            updates.Add(70L, "L;S");
            updates.Add(71L, "L;S");
            updates.Add(72L, "L;S");
            updates.Add(73L, "L;S");
            updates.Add(74L, "L;S");
            updates.Add(75L, "L;S");
            updates.Add(76L, "L;S");
            updates.Add(77L, "BP");
            updates.Add(78L, "BP");
            updates.Add(80L, "L;S");
            updates.Add(81L, "L;S");
            updates.Add(82L, "P;L;S");
            updates.Add(83L, "P");
            updates.Add(84L, "P");
            updates.Add(85L, "L;S");
            updates.Add(86L, "P;L;S");
            updates.Add(87L, "L;S");
            updates.Add(88L, "L");
            updates.Add(89L, "L");
            updates.Add(90L, "L;S");
            updates.Add(91L, "P;L;S");
            updates.Add(92L, "BP");
            updates.Add(93L, "BP");
            updates.Add(94L, "P");
            updates.Add(95L, "L");
            updates.Add(96L, "L;S");
            updates.Add(97L, "L;S");
            updates.Add(98L, "P;L;S");
            updates.Add(99L, "L;S");
            updates.Add(100L, "P;L;S");
            updates.Add(101L, "L;S");
            updates.Add(102L, "BP");
            updates.Add(103L, "L;S");
            updates.Add(104L, "L");
            updates.Add(105L, "P;L;S");
            updates.Add(106L, "S");
            updates.Add(107L, "L;S");
            updates.Add(108L, "S");
            updates.Add(109L, "S");
            updates.Add(10000L, "P;L;S");
            UpdateShortValueInDatabase(updateHelper, "LM_SO_OBJECT_CATEGORY_TBD", updates);
            updates.Clear();
        }

        /// <summary>
        /// Aktualisiert den ShortValue in der Domain-Table, bei verwendeten IDs
        /// </summary>
        /// <param name="domainName">Name der Domain-Table</param>
        /// <param name="updates">IDs, welche aktualisiert werden müssen</param>
        private static void UpdateShortValueInDatabase(DocumentStructure updateHelper, string domainName, Dictionary<long, string> updates)
        {
            // The domain is fetched by name from the topology connection. A null result is
            // reported below instead of being used.
            Autodesk.Map.IM.Data.Domain tmpDomain = updateHelper.TBConnection.Domains.Get(domainName);

            if (tmpDomain != null)
            {
                // The loop runs over the domain's entries, not over the dictionary, so each entry
                // is visited once and each key is matched at most once per entry.
                foreach (var tmpDomainEntry in tmpDomain.Entries)
                {
                    string parameter;
                    // TryGetValue tests for the key and reads the new value in a single lookup.
                    if (updates.TryGetValue(tmpDomainEntry.ID, out parameter))
                    {
                        tmpDomainEntry.ShortValue = parameter;
                        // Each matching entry is written back on its own, right after its short
                        // value changes. An exception here is not caught in this class and ends
                        // UpdateDomain.
                        tmpDomainEntry.Update();
                    }
                }
            }
            else
            {
                // This is reported as Info, not Error. The caller goes on with the next domain.
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info, string.Format("Domain-Tabelle {0} wurde nicht gefunden.", domainName));
            }
        }

        #endregion Internal Methods
    }
}
