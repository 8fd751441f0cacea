/*
 * Writes fixed short codes into four domain tables during a data model update. Update builds one
 * dictionary per domain that maps IDs to codes. It passes each dictionary to
 * UpdateShortValueInDatabase, which changes only the matching entries of that domain.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.API;

namespace BELDERIX.IM.CH.Electric.DataModel
{
    internal static class UpdateShortValueDomain
    {
        internal static void Update(DocumentStructure updateHelper)
        {
            // A null helper throws before any domain is touched.
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            #region Spannung

            // Keys are domain entry IDs and values are short codes; e.g. the EL_VOLTAGE_TBD entry
            // with ID 3 gets ShortValue "MS".
            Dictionary<long, string> voltageShortValues = new Dictionary<long, string>
                {
                    {2, "NS"},
                    {3, "MS"},
                    {4, "HS"},
                    {5, "oeB"},
                    {61, "ERD"},
                    {62, "KOM"},
                    {63, "TV"}
                };
            UpdateShortValueInDatabase(updateHelper, "EL_VOLTAGE_TBD", voltageShortValues);

            #endregion Spannung

            #region Leitungsmaterial

            Dictionary<long, string> ductMaterialShortValues = new Dictionary<long, string>
                {
                    {2, "KR"},
                    {3, "KRF"},
                    {4, "PE"},
                    {5, "PEF"},
                    {6, "PVC"},
                    {7, "HDPE"},
                    {9, "Z"},
                    {10, "FZ"},
                    {11, "ET"},
                    {14, "G"}
                };
            UpdateShortValueInDatabase(updateHelper, "EL_DUCT_MATERIAL_TBD", ductMaterialShortValues);

            #endregion Leitungsmaterial

            #region Besitzertype

            Dictionary<long, string> ownerTypeShortValues = new Dictionary<long, string>
                {
                    {2, "K"},
                    {3, "F"},
                    {4, "W"},
                    {5, "E"},
                    {6, "G"},
                    {7, "P"}
                };
            UpdateShortValueInDatabase(updateHelper, "EL_OWNER_TYPE_TBD", ownerTypeShortValues);

            #endregion Besitzertype

            #region Segmenttyp

            Dictionary<long, string> segmentTypeShortValues = new Dictionary<long, string>
                {
                    {2, "F"}, {3, "K"}
                };
            UpdateShortValueInDatabase(updateHelper, "EL_SEGMENT_TYPE_TBD", segmentTypeShortValues);

            #endregion Segmenttyp
        }

        /// <summary>
        /// Entries whose ID is not a key keep their short value, and keys with no matching entry
        /// are ignored; each matched entry is saved by its own Update call.
        /// </summary>
        private static void UpdateShortValueInDatabase(DocumentStructure updateHelper, string domainName,
                                                       Dictionary<long, string> updates)
        {
            Domain domain = updateHelper.TBConnection.Domains.Get(domainName);
            // A missing domain is not an error: it is reported as an info message and the
            // remaining domains are still processed.
            if (domain != null)
            {
                foreach (DomainEntry entry in domain.Entries)
                {
                    string text;
                    if (updates.TryGetValue(entry.ID, out text))
                    {
                        // Overwrites any existing short value, even one that already equals the
                        // new text.
                        entry.ShortValue = text;
                        entry.Update();
                    }
                }
            }
            else
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info,
                                                   string.Format("Domain-Tabelle {0} wurde nicht gefunden.", domainName));
            }
        }
    }
}
