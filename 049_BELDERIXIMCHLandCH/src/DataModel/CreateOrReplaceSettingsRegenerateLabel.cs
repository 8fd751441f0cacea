/*
 * Makes sure the regenerate-label list has three entries for the feature class
 * LM_BU_BUILDING_INSURANCE, with label definition ids 1308, 1309 and 1310. It first reads every
 * row of TB_REGENERATE_LABEL and flags which of the three already exist for that class. It then
 * inserts only the missing ones through the connection's RegenerateLabelList, all with the same
 * query, attribute name and vectorial flag. A second run finds all three entries and inserts
 * nothing.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.LandCH.DataModel
{
    /// <summary>
    /// Creates or updates the SETTINGS_REGENERATE_LABEL table.
    /// </summary>
    internal static class CreateOrReplaceSettingsRegenerateLabel
    {
        /// <summary>
        /// Creates Or Updates the SETTINGS_REGENERATE_LABEL table.
        /// An entry for building-insurance will be made if it is not there.
        /// </summary>
        /// <param name="updateHelper">an instance of <see cref="Autodesk.Map.IM.Update.DocumentStructure"/></param>
        internal static void CreateOrUpdate(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException("updateHelper");
            }

            // The numeric ID of the feature class is used as the key when matching existing rows
            // and when inserting new ones.
            long fClassID = updateHelper.TBConnection.FeatureClasses.Get("LM_BU_BUILDING_INSURANCE").ID;
            long id1308 = 1308;
            long id1309 = 1309;
            long id1310 = 1310;
            bool id1308Exists = false;
            bool id1309Exists = false;
            bool id1310Exists = false;

            // Every row of the table is read and filtered here in code. Both columns go through
            // ToString before conversion, so a value that is not numeric text makes
            // Convert.ToInt64 throw.
            DataReader dataReader = new Command("select * from TB_REGENERATE_LABEL", updateHelper.TBConnection).ExecuteReader();
            while (dataReader.Read())
            {
                long regenerateFClassID = Convert.ToInt64(dataReader["F_CLASS_ID"].ToString());
                long regenerateLabelDefID = Convert.ToInt64(dataReader["LABEL_DEF_ID"].ToString());

                // Rows of other feature classes are ignored, so the same label ids used by another
                // class do not count as present.
                if (regenerateFClassID == fClassID)
                {
                    if (regenerateLabelDefID == id1308)
                    {
                        id1308Exists = true;
                    }
                    else if (regenerateLabelDefID == id1309)
                    {
                        id1309Exists = true;
                    }
                    if (regenerateLabelDefID == id1310)
                    {
                        id1310Exists = true;
                    }
                }
            }
            // Each entry gets the same query. It returns the distinct FIDs from the link table
            // LM_BU_BUILD_BUILD_INSUR whose FID_BU_BUILDING_INSURANCE equals the value given
            // through $id.
            string query = "select distinct LM_BU_BUILD_BUILD_INSUR.FID from LM_BU_BUILD_BUILD_INSUR where LM_BU_BUILD_BUILD_INSUR.FID_BU_BUILDING_INSURANCE = $id";
            bool isVectorial = true;

            // Only missing entries are inserted, so rerunning the update does not create duplicate
            // entries.
            if (!id1308Exists)
            {
                updateHelper.TBConnection.RegenerateLabelList.Insert(fClassID, id1308, query, "INSURANCE_NUMBER", isVectorial);
            }
            if (!id1309Exists)
            {
                updateHelper.TBConnection.RegenerateLabelList.Insert(fClassID, id1309, query, "INSURANCE_NUMBER", isVectorial);
            }
            if (!id1310Exists)
            {
                updateHelper.TBConnection.RegenerateLabelList.Insert(fClassID, id1310, query, "INSURANCE_NUMBER", isVectorial);
            }
        }
    }
}
