/*
 * Holds the list of reference rows that the overview page shows, and applies publish, unpublish
 * and user changes to items of that list. LoadReferenceRows prefers the TB_REF table, which maps
 * table names to reference row names, and resolves each pair through the document's connection. If
 * reading TB_REF fails, it falls back to every row of every feature class. Every change finds its
 * item by feature class name and row name in the cached list, so LoadReferenceRows must run before
 * any of them.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Reference;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRowsOverview.Models;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using BELDERIX.IM.DORVIVIO.BOXtools.Properties;

namespace BELDERIX.IM.DORVIVIO.BOXtools.ReferenceRowsOverview
{
    internal sealed class ReferenceRecordsController
    {
        /// <summary>
        /// Null until LoadReferenceRows runs; each load replaces the list instead of adding to it.
        /// </summary>
        internal List<ReferenceRowItem> ReferenceRows
        {
            get; private set;
        }
        private Document document;
        private ILog logger;

        public ReferenceRecordsController(Document document, ILog logger)
        {
            this.document = document;
            this.logger = logger;
        }

        internal void LoadReferenceRows()
        {
            ReferenceRows = new List<ReferenceRowItem>();
            Dictionary<string, List<string>> tbRefRows = LoadTbRefTable();
            // Only a failed read gives null. An empty TB_REF gives an empty dictionary and so an
            // empty list, without the fallback.
            if (tbRefRows != null)
            {
                foreach (var featureClassList in tbRefRows)
                {
                    FeatureClass featureClass = document.Connection.FeatureClasses[featureClassList.Key];
                    // Names in TB_REF that match no feature class or reference row in the
                    // connection are skipped without a message.
                    if (featureClass == null) continue;
                    foreach (var referenceRowKey in featureClassList.Value)
                    {
                        ReferenceRow referenceRow = document.Connection.ReferenceRows.GetReferenceRow(featureClass, referenceRowKey);
                        if (referenceRow == null) continue;
                        ReferenceRows.Add(new ReferenceRowItem(referenceRow, featureClass));
                    }
                }
            }
            else
            {
                foreach (FeatureClass featureClass in document.Connection.FeatureClasses)
                {
                    foreach (var referenceRow in document.Connection.ReferenceRows[featureClass])
                    {
                        ReferenceRows.Add(new ReferenceRowItem(referenceRow, featureClass));
                    }
                }
            }

        }

        private Dictionary<string, List<string>> LoadTbRefTable()
        {
            try
            {
                Dictionary<string, List<string>> tbRefRows = new Dictionary<string, List<string>>();
                var dbtable = new Autodesk.Map.IM.Data.DBTable(document.Connection, "TB_REF");
                foreach (Row row in dbtable.GetRows())
                {
                    string refName = row.Attributes["REF_NAME"].ValueString ?? string.Empty;
                    string tableName = row.Attributes["TABLE_NAME"].ValueString ?? string.Empty;
                    // Rows missing either name are ignored, and a pair listed twice is kept twice,
                    // which makes two list items.
                    if (!string.IsNullOrEmpty(refName) & !string.IsNullOrEmpty(tableName))
                    {
                        if (tbRefRows.ContainsKey(tableName))
                        {
                            tbRefRows[tableName].Add(refName);
                        }
                        else
                        {
                            tbRefRows.Add(tableName, new List<string> { refName });
                        }
                    }
                }
                tbRefRows.OrderBy(item => item.Key);
                return tbRefRows;
            }
            catch (Exception ex)
            {
                // Any exception while reading is logged with the connection's short string and
                // turned into null, which makes LoadReferenceRows use the fallback.
                logger.Error(string.Format(Resources.MultiConfigImport_ErrorReadingReferenceRows, document.Connection.Identifier.ShortConnectionString, ex.Message));
                return null;
            }
        }

        internal ReferenceRowItem MakeReferenceRowPublic(string referenceRowName, string featureClassName)
        {
            ReferenceRowItem referenceRow = GetReferenceRow(referenceRowName, featureClassName);
            if (referenceRow == null) return null;
            // Changes the cached item, which the page then uses to restyle the node.
            referenceRow.IsPublic = true;
            return referenceRow;
        }

        internal ReferenceRowItem MakeReferenceRowPrivate(string referenceRowName, string featureClassName)
        {
            ReferenceRowItem referenceRow = GetReferenceRow(referenceRowName, featureClassName);
            if (referenceRow == null) return null;
            referenceRow.IsPublic = false;
            return referenceRow;
        }

        internal ReferenceRowItem ChangeReferenceRowUser(string referenceRowName, string featureClassName, string userName)
        {
            ReferenceRowItem referenceRow = GetReferenceRow(referenceRowName, featureClassName);
            if (referenceRow == null) return null;
            referenceRow.SetUser(userName);
            return referenceRow;
        }

        internal ReferenceRowItem GetReferenceRow(string referenceRowName, string featureClassName)
        {
            // Both names are needed; the comparison is exact and case-sensitive, and among
            // duplicates the first match is returned.
            if (string.IsNullOrEmpty(referenceRowName) || string.IsNullOrEmpty(featureClassName)) return null;
            return ReferenceRows.Where(item => item.FeatureClassName == featureClassName && item.ReferenceRow.Name == referenceRowName).FirstOrDefault();
        }
    }
}
