/*
 * Ensures that LM_BU_BUILDING_INSURANCE has regeneration entries for label definitions 1308, 1309
 * and 1310. It scans TB_REGENERATE_LABEL for each of them and inserts only the missing ones. The
 * same check-then-insert also runs in SetCantonsSettings.Create, so whichever runs first creates
 * the entries and the other adds nothing.
 */
using System;

using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data.Provider;

namespace BELDERIX.LM.TG.Kantonskit.DataModel
{
  /// <summary>
  /// Implementation for update of the version 2.0.2
  /// 
  /// changed:
  /// - LM_BU_BUILDING_INSURANCE must be regenerated
  /// </summary>
  internal static class Version20002
  {

    #region Static
    internal static void SetRegenerateLabel(DocumentStructure updateHelper)
    {
      if (updateHelper == null)
      {
        throw new ArgumentNullException("updateHelper");
      }

      bool isBUIMExists = false;
      bool isConsolisationVolumeExists = false;
      bool isV_94_ExchangeTableDocExists = false;

      long classId = updateHelper.TBConnection.FeatureClasses.Get("LM_BU_BUILDING_INSURANCE").ID;
      long Label_1 = 1308;
      long Label_2 = 1309;
      long Label_3 = 1310;
      // Every row is read; a flag is set only when both F_CLASS_ID and LABEL_DEF_ID match.
      DataReader dataReader = new Command("select * from TB_REGENERATE_LABEL", updateHelper.TBConnection).ExecuteReader();
      while (dataReader.Read())
      {
        long tableclassId = Convert.ToInt64(dataReader["F_CLASS_ID"].ToString());
        long isRegenLabel = Convert.ToInt64(dataReader["LABEL_DEF_ID"].ToString());
        if (tableclassId == classId && isRegenLabel == Label_1)
        {
          isBUIMExists = true;
        }
        if (tableclassId == classId && isRegenLabel == Label_2)
        {
          isConsolisationVolumeExists = true;
        }
        if (tableclassId == classId && isRegenLabel == Label_3)
        {
          isV_94_ExchangeTableDocExists = true;
        }
      }
      // All three inserts use the same query, which links a changed insurance record's $id to the
      // LM_BU_BUILD_BUILD_INSUR rows that reference it.
      if (!isBUIMExists)
      {
        updateHelper.TBConnection.RegenerateLabelList.Insert(classId, Label_1,
                    "select distinct LM_BU_BUILD_BUILD_INSUR.FID " +
                    " from LM_BU_BUILD_BUILD_INSUR " +
                    " where LM_BU_BUILD_BUILD_INSUR.FID_BU_BUILDING_INSURANCE = $id", "INSURANCE_NUMBER", true);
      }
      if (!isConsolisationVolumeExists)
      {
        updateHelper.TBConnection.RegenerateLabelList.Insert(classId, Label_2,
                    "select distinct LM_BU_BUILD_BUILD_INSUR.FID " +
                    " from LM_BU_BUILD_BUILD_INSUR " +
                    " where LM_BU_BUILD_BUILD_INSUR.FID_BU_BUILDING_INSURANCE = $id", "INSURANCE_NUMBER", true);
      }
      if (!isV_94_ExchangeTableDocExists)
      {
        updateHelper.TBConnection.RegenerateLabelList.Insert(classId, Label_3,
                    "select distinct LM_BU_BUILD_BUILD_INSUR.FID " +
                    " from LM_BU_BUILD_BUILD_INSUR " +
                    " where LM_BU_BUILD_BUILD_INSUR.FID_BU_BUILDING_INSURANCE = $id", "INSURANCE_NUMBER", true);
      }
    }

    #endregion Static
  }
}
