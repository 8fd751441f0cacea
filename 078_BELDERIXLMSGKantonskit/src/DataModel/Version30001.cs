/*
 * Makes sure TB_REGENERATE_LABEL holds entries for the building insurance feature class with three
 * label definitions, then changes one label definition row. SetVersion repeats the lookup and
 * conditional inserts that SetCantonsSettings.Create also performs, so each insert is skipped when
 * its pair is already listed. Finally it sets user_selects_position on the tb_label_def row with
 * id 1316.
 */
using System;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;
using BELDERIX.LM.SG.Kantonskit.Properties;

namespace BELDERIX.LM.SG.Kantonskit.DataModel
{
    internal static class Version30001
    {
        /// <summary>
        /// Anpassen der Beschriftungsdarstellung für Gebäudeversicherungsnummer
        /// </summary>
        /// <param name="updateHelper">Das DocumentStructure UpdateHelper Objekt.</param>
        internal static void SetVersion(DocumentStructure updateHelper)
        {
            // A null helper throws before any query runs.
            if (updateHelper == null) { throw new ArgumentNullException("updateHelper"); }
            bool insurance = false, building = false, inspection = false;
            long FID_LM_BU_BUILDING_INSURANCE = updateHelper.TBConnection.FeatureClasses.Get("LM_BU_BUILDING_INSURANCE").ID;
            long FID_1308 = 1308;
            long FID_1309 = 1309;
            long FID_1310 = 1310;

            // Rows match when the class ID of LM_BU_BUILDING_INSURANCE appears together with label
            // definition 1308, 1309 or 1310. A non-numeric value in either column makes
            // Convert.ToInt64 throw a FormatException, which ends SetVersion before any insert.
            DataReader reader = new Command("select * from TB_REGENERATE_LABEL",updateHelper.TBConnection).ExecuteReader();
            while (reader.Read())
            {
                long className = Convert.ToInt64(reader["F_CLASS_ID"].ToString());
                long labelDef = Convert.ToInt64(reader["LABEL_DEF_ID"].ToString());

                if (className == FID_LM_BU_BUILDING_INSURANCE && labelDef == FID_1308)
                {
                    insurance = true;
                }
                if (className == FID_LM_BU_BUILDING_INSURANCE && labelDef == FID_1309)
                {
                    building = true;
                }
                if (className == FID_LM_BU_BUILDING_INSURANCE && labelDef == FID_1310)
                {
                    inspection = true;
                }

            }

            // Only pairs that were not found are inserted, and the three inserts differ only in
            // their label definition ID.
            if (!insurance)
                updateHelper.TBConnection.RegenerateLabelList.Insert(FID_LM_BU_BUILDING_INSURANCE, FID_1308, @"select distinct LM_BU_BUILD_BUILD_INSUR.FID " +
                                    @" from LM_BU_BUILD_BUILD_INSUR " +
                                    @" where LM_BU_BUILD_BUILD_INSUR.FID_BU_BUILDING_INSURANCE = $id", "INSURANCE_NUMBER", true);
            if (!building)
            updateHelper.TBConnection.RegenerateLabelList.Insert(FID_LM_BU_BUILDING_INSURANCE, FID_1309, @"select distinct LM_BU_BUILD_BUILD_INSUR.FID " +
                                @" from LM_BU_BUILD_BUILD_INSUR " +
                                @" where LM_BU_BUILD_BUILD_INSUR.FID_BU_BUILDING_INSURANCE = $id", "INSURANCE_NUMBER", true);
            if (!inspection)
            updateHelper.TBConnection.RegenerateLabelList.Insert(FID_LM_BU_BUILDING_INSURANCE, FID_1310, @"select distinct LM_BU_BUILD_BUILD_INSUR.FID " +
                                @" from LM_BU_BUILD_BUILD_INSUR " +
                                @" where LM_BU_BUILD_BUILD_INSUR.FID_BU_BUILDING_INSURANCE = $id", "INSURANCE_NUMBER", true);

            // This update runs on every call regardless of the flags; setting the column to 1
            // again leaves the row as it was.
            new Command("update tb_label_def set user_selects_position = 1 where id = 1316", updateHelper.TBConnection).ExecuteNonQuery();
        }
    }
}
