/*
 * Prepares the document for job-based editing in two steps. First it looks up job state IDs by
 * name. For each known topology it then calls KKsetDocSetting to record which job states trigger
 * topology checks on a job change, and that a job change is not allowed on error. Second, it makes
 * sure three label-regeneration entries exist for LM_BU_BUILDING_INSURANCE. Both steps read
 * existing rows first and add only what is missing, so a second run adds nothing.
 */
using System;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data.Doc;
using BELDERIX.LM.TG.Kantonskit.Properties;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Data.Jobs3;

namespace BELDERIX.LM.TG.Kantonskit.DataModel
{
  /// <summary>
  /// set job change
  /// </summary>
  static class SetCantonsSettings
  {
    #region Static

    /// <summary>
    /// configures the topology checks on job changes and the label regeneration
    /// </summary>
    /// <param name="updateHelper">the update helper</param>
    internal static void Create(DocumentStructure updateHelper)
    {
      if(updateHelper == null)
      {
        throw new ArgumentNullException("updateHelper");
      }

      // Any exception in the topology step is caught below and becomes an error message, including
      // the one thrown for an unknown topology name. Settings already added for earlier topologies
      // stay in place, and the label step still runs.
      try
      {
        TopologyList allTopologies = new TopologyList(updateHelper.TBConnection);
        JobStateCollection allJobStates = updateHelper.TBConnection.JobStates;
        // An ID stays 0 when no state has the matching name; the check after the loop treats 0 as
        // not found.
        long live_id = 0;
        long controlled_id = 0;
        long edit_id = 0;
        foreach (JobState jobState in allJobStates)
        {
          switch (jobState.Name)
          {
            case "Live":
              live_id = jobState.ID;
              break;
            case "In Kontrolle":
              controlled_id = jobState.ID;
              break;
            // Both "Öffnen" and "In Bearbeitung" set edit_id; if both states exist, the one
            // enumerated last wins.
            case "Öffnen":
              edit_id = jobState.ID;
              break;
            case "In Bearbeitung":
              edit_id = jobState.ID;
              break;
            case "Gelöscht":
              break;
          }
        }


        // All three states must be found, although only the live and edit IDs go into the setting
        // values.
        if (live_id > 0 && controlled_id > 0 && edit_id > 0)
        {
          foreach (Topology topology in allTopologies)
          {
            // LM_CANTON and LM_DISTRICT are accepted but get no settings. Each other listed
            // topology is keyed by its ID as text and gets "liveId,editId", for example live 4 and
            // edit 7 give "4,7".
            switch (topology.Name)
            {
              case "LM_CANTON":
                break;
              case "LM_DISTRICT":
                break;
              case "LM_LAND_COVER":
                KKsetDocSetting(updateHelper, topology.ID.ToString(), live_id.ToString() + "," + edit_id.ToString());
                break;
              case "LM_LOCAL_NAME":
                KKsetDocSetting(updateHelper, topology.ID.ToString(), live_id.ToString() + "," + edit_id.ToString());
                break;
              case "LM_PLAN":
                KKsetDocSetting(updateHelper, topology.ID.ToString(), live_id.ToString() + "," + edit_id.ToString());
                break;
              case "LM_REAL_ESTATE":
                KKsetDocSetting(updateHelper, topology.ID.ToString(), live_id.ToString() + "," + edit_id.ToString());
                break;
              case "LM_TOLERANCE":
                KKsetDocSetting(updateHelper, topology.ID.ToString(), live_id.ToString() + "," + edit_id.ToString());
                break;
              case "LM_MUNICIPALITY":
                KKsetDocSetting(updateHelper, topology.ID.ToString(), live_id.ToString() + "," + edit_id.ToString());
                break;
              // This ends the loop, so later topologies are not configured.
              default:
                throw new InvalidOperationException("Fehler bei Topologie-Job-Settings!");
            }
          }
        }
        else
        {
          // Only a message is sent here; no exception is raised and no settings are written.
          updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, "Fehler beim lesen der Job-Status Einträge!", new Object[0]);
        }
      }
      catch
      {
        updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, "Konfiguration der Topologien für den Job wechsel fehlgeschlagen!", new Object[0]);
      }


      bool isBUIMExists = false;
      bool isConsolisationVolumeExists = false;
      bool isV_94_ExchangeTableDocExists = false;

      // The class ID is resolved once and compared with F_CLASS_ID of every regeneration row.
      long classId = updateHelper.TBConnection.FeatureClasses.Get("LM_BU_BUILDING_INSURANCE").ID;
      long Label_1 = 1308;
      long Label_2 = 1309;
      long Label_3 = 1310;
      // A row counts only when both its class ID and its label definition ID match, so entries of
      // other classes with the same label ID are ignored.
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
      // Each missing entry is inserted with the same query, which maps a changed record's $id to
      // the distinct FIDs in LM_BU_BUILD_BUILD_INSUR that reference it through
      // FID_BU_BUILDING_INSURANCE.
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


    /// <summary>
    /// Adds two settings under user "ALL" for one topology key: aVal under the check-on-transition
    /// theme, and "0" under the job-change-allowed-on-error theme.
    /// </summary>
    internal static void KKsetDocSetting(DocumentStructure upHe, string aKey, string aVal)
    {
      TbSetting newSetting = new TbSetting();
      newSetting.Key = aKey;
      newSetting.Theme = "TOPOLOGYANDJOBS_CHECKESONJOBCHANGESTRANSITIONS";
      newSetting.UserId = "ALL";
      newSetting.Value = aVal;

      // Each setting is added only when none exists yet for that theme, key and user, so an
      // existing value is kept even if it differs.
      if (upHe.TBConnection.TbSettings.GetSetting("TOPOLOGYANDJOBS_CHECKESONJOBCHANGESTRANSITIONS", aKey, "ALL", "") == null)
        upHe.TBConnection.TbSettings.Add(newSetting);


      TbSetting newSetting2 = new TbSetting();
      newSetting2.Key = aKey;
      newSetting2.Theme = "TOPOLOGYANDJOBS_JOBCHANGEALLOWEDONERROR";
      newSetting2.UserId = "ALL";
      newSetting2.Value = "0";

      if (upHe.TBConnection.TbSettings.GetSetting("TOPOLOGYANDJOBS_JOBCHANGEALLOWEDONERROR", aKey, "ALL", "") == null)
        upHe.TBConnection.TbSettings.Add(newSetting2);
    }

    #endregion Static
  }
}
