/*
 * Brings a document's job states, per-topology job-change settings and label configuration to the
 * values the kit expects. Create first renames the job states Live, In Kontrolle and Öffnen to
 * German names. It then reads back three state IDs and passes them to KKsetDocSetting for each
 * listed topology; that method adds two settings per topology only where none exists yet. The
 * job-state and topology steps each catch every exception and report it through
 * SendUpdateInfoMessage, so Create goes on, but the label steps after them have no such guard.
 * Regeneration entries are inserted only when missing, and the label-definition updates write
 * fixed values, so running Create again yields the same state.
 */
using System;
using System.Linq;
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
    /// <summary>
    /// Schreibt und aktualisiert die Standard-Werte und Einstellungen
    /// </summary>
    internal static class SetCantonsSettings
    {
        /// <summary>
        /// Adds two settings under key aKey, both for user ALL. One is in theme
        /// TOPOLOGYANDJOBS_CHECKESONJOBCHANGESTRANSITIONS with value aVal, the other in
        /// TOPOLOGYANDJOBS_JOBCHANGEALLOWEDONERROR with value "0". Each is added only when
        /// GetSetting finds no entry for that theme, key and user. An existing value is therefore
        /// never overwritten, and a second call with a different aVal changes nothing.
        /// </summary>
        internal static void KKsetDocSetting(DocumentStructure upHe, string aKey, string aVal)
        {
            TbSetting setting = new TbSetting();
            setting.Key = aKey;
            setting.Theme = "TOPOLOGYANDJOBS_CHECKESONJOBCHANGESTRANSITIONS";
            setting.UserId = "ALL";
            setting.Value = aVal;
            if (upHe.TBConnection.TbSettings.GetSetting("TOPOLOGYANDJOBS_CHECKESONJOBCHANGESTRANSITIONS", aKey, "ALL", "") == null)
            {
                upHe.TBConnection.TbSettings.Add(setting);
            }
            setting = new TbSetting();
            setting.Key = aKey;
            setting.Theme = "TOPOLOGYANDJOBS_JOBCHANGEALLOWEDONERROR";
            setting.UserId = "ALL";
            setting.Value = "0";
            if (upHe.TBConnection.TbSettings.GetSetting("TOPOLOGYANDJOBS_JOBCHANGEALLOWEDONERROR", aKey, "ALL", "") == null)
            {
                upHe.TBConnection.TbSettings.Add(setting);
            }
        }

        /// <summary>
        /// Throws ArgumentNullException for a null helper. Otherwise it runs its steps in a fixed
        /// order: job-state renaming, topology settings, label regeneration entries, then
        /// label-definition flags.
        /// </summary>
        internal static void Create(DocumentStructure updateHelper)
        {
            if (updateHelper == null) throw new ArgumentNullException("updateHelper");

            try
            {
                // Renames each state whose current name is one of the three old names. States with
                // any other name, including ones already renamed, are neither changed nor written
                // back.
                foreach (JobState js in updateHelper.TBConnection.JobStates)
                {
                    bool aendere = false;
                    string xStateName = js.Name;
                    switch (xStateName)
                    {
                        case "Live": // es heisst jetzt rechtskräftig
                            aendere = true;
                            js.Name = "rechtskräftig";
                            break;
                        case "In Kontrolle": // es heisst jetzt pendent
                            aendere = true;
                            js.Name = "pendent";
                            break;
                        case "Öffnen": // es heisst jetzt in Bearbeitung
                            aendere = true;
                            js.Name = "in Bearbeitung";
                            break;
                        default: aendere = false;
                            break;
                    }
                    if (aendere)
                    {
                        updateHelper.TBConnection.JobStates.Update(js);
                    }

                }
            }
            catch
            {
                // An exception, for example from an Update call, ends the renaming loop, so later
                // states keep their old names. The message is reported and Create continues with
                // the topology step.
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, ("Konfiguration für die Job-Bezeichnungen (DEU) fehlgeschlagen!"));
            }
            try
            {
                TopologyList tList = new TopologyList(updateHelper.TBConnection);
                JobStateCollection jobStates = updateHelper.TBConnection.JobStates;
                long jobStateLiveId = 0, jobStateKontrolleId = 0, jobStateOffexId = 0;
                // Both the new and the old names are matched, and "In Bearbeitung" with either
                // case of its first letter, so the IDs are found whether or not the renaming above
                // took effect. If two states fall into the same slot, the one later in the
                // collection wins.
                foreach (JobState js in jobStates)
                {
                    string xStateName = js.Name;
                    switch (xStateName)
                    {
                        case "rechtskräftig":
                            jobStateLiveId = js.ID;
                            break;
                        case "Live":
                            jobStateLiveId = js.ID;
                            break;
                        case "pendent":
                            jobStateKontrolleId = js.ID;
                            break;
                        case "In Kontrolle":
                            jobStateKontrolleId = js.ID;
                            break;
                        case "in Bearbeitung":
                            jobStateOffexId = js.ID;
                            break;
                        case "In Bearbeitung":
                            jobStateOffexId = js.ID;
                            break;
                        case "Öffnen":
                            jobStateOffexId = js.ID;
                            break;
                    }

                }
                // An ID still at 0 means no state with a matching name was found. In that case no
                // topology setting is written, and only the error below is sent.
                if (jobStateLiveId > 0 && jobStateKontrolleId > 0 && jobStateOffexId > 0)
                {
                    foreach (Topology t in tList)
                    {
                        // LM_CANTON and LM_DISTRICT get no setting. Every other listed topology
                        // gets its ID as key and jobStateLiveId and jobStateOffexId joined by a
                        // comma as value. For example, topology ID 42 with state IDs 1 and 3 gives
                        // key "42" and value "1,3".
                        string n = t.Name;
                        switch (n)
                        {
                            case "LM_CANTON":
                                break;
                            case "LM_DISTRICT":
                                break;
                            case "LM_LAND_COVER":
                                KKsetDocSetting(updateHelper, t.ID.ToString(), (jobStateLiveId.ToString() + "," + jobStateOffexId.ToString()));
                                break;
                            case "LM_LOCAL_NAME":
                                KKsetDocSetting(updateHelper, t.ID.ToString(), (jobStateLiveId.ToString() + "," + jobStateOffexId.ToString()));
                                break;
                            case "LM_PLAN":
                                KKsetDocSetting(updateHelper, t.ID.ToString(), (jobStateLiveId.ToString() + "," + jobStateOffexId.ToString()));
                                break;
                            case "LM_REAL_ESTATE":
                                KKsetDocSetting(updateHelper, t.ID.ToString(), (jobStateLiveId.ToString() + "," + jobStateOffexId.ToString()));
                                break;
                            case "LM_TOLERANCE":
                                KKsetDocSetting(updateHelper, t.ID.ToString(), (jobStateLiveId.ToString() + "," + jobStateOffexId.ToString()));
                                break;
                            case "LM_MUNICIPALITY":
                                KKsetDocSetting(updateHelper, t.ID.ToString(), (jobStateLiveId.ToString() + "," + jobStateOffexId.ToString()));
                                break;
                            // A topology with any other name throws. The catch below turns this
                            // into an error message, and topologies after it in the list are not
                            // processed, while those handled before keep their settings.
                            default:
                                throw new InvalidOperationException("Fehler bei Topologie-Job-Settings!");
                        }
                    }
                }
                else
                {
                    updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, ("Fehler beim lesen der Job-Status Einträge!"));
                }

            }
            catch
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, ("Konfiguration der Topologien für den Job wechsel fehlgeschlagen!"));
            }

            // Set standard values

            bool labelLeSingleRegistered = false;
            bool labelLeOnInsuranceRegistered = false;
            bool labelLeOnPartRegistered = false;

            // The feature class ID and the three label-definition IDs identify the regeneration
            // entries to check. This step is outside any try, so an exception here leaves Create.
            long featureClass = updateHelper.TBConnection.FeatureClasses.Get("LM_BU_BUILDING_INSURANCE").ID;
            long labelLeSingle = 1308;
            long labelLeOnInsurance = 1309;
            long labelLeOnPart = 1310;

            DataReader reader = new Autodesk.Map.IM.Data.Provider.Command(
                "select * from TB_REGENERATE_LABEL",
                updateHelper.TBConnection).ExecuteReader();
            // Scans every row of TB_REGENERATE_LABEL and flags each of the three label definitions
            // already registered for this class, so the inserts below add no duplicates. A column
            // value that Convert.ToInt64 cannot parse throws.
            while (reader.Read())
            {
                long classId = Convert.ToInt64(reader["F_CLASS_ID"].ToString());
                long labelDefId = Convert.ToInt64(reader["LABEL_DEF_ID"].ToString());

                if ((classId == featureClass) && (labelDefId == labelLeSingle)) labelLeSingleRegistered = true;
                if ((classId == featureClass) && (labelDefId == labelLeOnInsurance)) labelLeOnInsuranceRegistered = true;
                if ((classId == featureClass) && (labelDefId == labelLeOnPart)) labelLeOnPartRegistered = true;
            }
            // Each missing entry is inserted with the same query, which selects the distinct FIDs
            // of LM_BU_BUILD_BUILD_INSUR rows whose FID_BU_BUILDING_INSURANCE equals $id, and with
            // INSURANCE_NUMBER as a further argument.
            if (!labelLeSingleRegistered)
                updateHelper.TBConnection.RegenerateLabelList.Insert(featureClass, labelLeSingle, "select distinct LM_BU_BUILD_BUILD_INSUR.FID  from LM_BU_BUILD_BUILD_INSUR  where LM_BU_BUILD_BUILD_INSUR.FID_BU_BUILDING_INSURANCE = $id", "INSURANCE_NUMBER", true);
            if (!labelLeOnInsuranceRegistered)
                updateHelper.TBConnection.RegenerateLabelList.Insert(featureClass, labelLeOnInsurance, "select distinct LM_BU_BUILD_BUILD_INSUR.FID  from LM_BU_BUILD_BUILD_INSUR  where LM_BU_BUILD_BUILD_INSUR.FID_BU_BUILDING_INSURANCE = $id", "INSURANCE_NUMBER", true);
            if (!labelLeOnPartRegistered)
                updateHelper.TBConnection.RegenerateLabelList.Insert(featureClass, labelLeOnPart, "select distinct LM_BU_BUILD_BUILD_INSUR.FID  from LM_BU_BUILD_BUILD_INSUR  where LM_BU_BUILD_BUILD_INSUR.FID_BU_BUILDING_INSURANCE = $id", "INSURANCE_NUMBER", true);

            // The statements from here on set fixed column values on the label definitions with
            // IDs 1316, 1244, 1200 and 1201, whatever their current state. An ID without a row
            // simply updates nothing.
            new Autodesk.Map.IM.Data.Provider.Command(
                    "update tb_label_def set user_selects_position = 1 where id = 1316",
                    updateHelper.TBConnection)
                    .ExecuteNonQuery();

            new Autodesk.Map.IM.Data.Provider.Command(
                    "update tb_label_def set user_selects_position = 1, auto_label = 0 where id = 1244",
                    updateHelper.TBConnection)
                    .ExecuteNonQuery();

            new Autodesk.Map.IM.Data.Provider.Command(
                    "update tb_label_def set user_selects_position = 1, auto_label = 0 where id = 1200",
                    updateHelper.TBConnection)
                    .ExecuteNonQuery();


            // Version50301 sends this same statement for 1201 again.
            new Autodesk.Map.IM.Data.Provider.Command(
                    "update tb_label_def set auto_label = 0, active = 1 where id = 1201",
                    updateHelper.TBConnection)
                    .ExecuteNonQuery();

        }
    }
}
