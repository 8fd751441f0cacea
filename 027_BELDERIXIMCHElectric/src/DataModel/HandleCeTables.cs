/*
 * Drops a fixed set of electric feature-class tables from the document during a data model update.
 * DeleteTables walks the names in list order and hands each one to DropTable. DropTable skips
 * names that do not exist. For the rest it removes the class's relations, deletes its
 * TB_UTIL_DICTIONARY rows by class ID, and finally drops the feature class. Failures are reported
 * through the update message channel rather than ending the run.
 */
using System;
using System.Collections.Generic;

using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Electric.DataModel
{
    internal static class HandleCeTables
    {
        /// <summary>
        /// Throws ArgumentNullException on a null helper. Otherwise every name is attempted,
        /// because each DropTable call catches its own errors, so one failed table does not stop
        /// the rest.
        /// </summary>
        internal static void DeleteTables(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            foreach (var tablename in new List<string>{"EL_ACCESS_POINT_MODEL",
                                                       "EL_ACCESS_POINT_TBL",
                                                       "EL_ACCESS_POINT", 
                                                       "EL_ANCHOR_TBL", 
                                                       "EL_ANCHOR", 
                                                       "EL_CURRENT_CONV_MODEL", 
                                                       "EL_CURRENT_CONVERTER",
                                                       "EL_DISCHARGER_MODEL", 
                                                       "EL_DISCHARGER",
                                                       "EL_HANDHOLE_MODEL",
                                                       "EL_HANDHOLE_TBL", 
                                                       "EL_HANDHOLE",
                                                       "EL_PEDESTAL_MODEL", 
                                                       "EL_PEDESTAL_TBL", 
                                                       "EL_PEDESTAL",
                                                       "EL_VOLTAGE_CONV_MODEL", 
                                                       "EL_VOLTAGE_CONVERTER",
                                                       "EL_WARNING_LIGHT_TBL",
                                                       "EL_WARNING_LIGHT",
                                                       })
            {
                DropTable(ref updateHelper, tablename);
            }
        }

        /// <summary>
        /// The feature class is fetched first because the relation step and the dictionary step
        /// read its relations and its ID. An exception from any step, including the dictionary
        /// delete, skips the remaining steps for this table and is reported as an Error message
        /// that names the table.
        /// </summary>
        private static void DropTable(ref DocumentStructure dc, string tablename)
        {
            try
            {
                if (dc.TBConnection.ExistsTable(tablename))
                {
                    var featureClass = dc.GetFeatureClass(tablename);

                    RemoveRelationsFromFeatureClass(ref dc, ref featureClass);
                    RemoveTableFromUtilityDictionarySQL(ref dc, ref featureClass);
                    dc.DropFeatureClass(tablename);
                }
            }
            catch
            {
                dc.SendUpdateInfoMessage(UpdateMessageType.Error, 
                                          string.Format(Properties.Resources.DmUpPlugInErrorRemoveTable, tablename));
            }
        }

        /// <summary>
        /// Catches its own exceptions. A relation that cannot be removed produces an error message,
        /// but DropTable still goes on to delete the dictionary rows and drop the table.
        /// </summary>
        private static void RemoveRelationsFromFeatureClass(ref DocumentStructure dc, ref FeatureClass fc)
        {
            try
            {
                // Each child relation is removed by its parent and child table and column names,
                // not by the relation object itself.
                foreach (var relation in fc.ChildRelations)
                {
                    dc.RemoveRelation(relation.ParentTableName, relation.ParentColumnName, relation.ChildTableName, relation.ChildColumnName);
                }
            }
            catch (Exception)
            {
                dc.SendUpdateInfoMessage(UpdateMessageType.Error, 
                                           string.Format(Properties.Resources.DmUpPlugInErrorRemoveRelations, fc.Name));
            }
        }

        /// <summary>
        /// Has no catch of its own. A failing delete throws into DropTable's catch, which then
        /// skips DropFeatureClass for that table.
        /// </summary>
        private static void RemoveTableFromUtilityDictionarySQL(ref DocumentStructure dc, ref FeatureClass fc)
        {
            var command = new Command(
                "DELETE FROM TB_UTIL_DICTIONARY where F_CLASS_ID_ATTR = " + fc.ID, 
                dc.TBConnection);
            
            command.ExecuteNonQuery();
        }
    }
}
