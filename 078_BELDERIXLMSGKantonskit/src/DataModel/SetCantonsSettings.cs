/*
 * Writes job-transition settings for certain topologies and makes sure label-regeneration entries
 * exist for building insurance numbers. Create first looks up the IDs of three job states by name.
 * It then walks the topologies and calls KKsetDocSetting for a fixed set of them; any failure
 * there is reported as an update error message and does not stop the method. Next it reads
 * TB_REGENERATE_LABEL and inserts only the missing entries for three label definitions.
 * KKsetDocSetting adds two settings per topology key, each only when no setting with that theme,
 * key and user ALL exists yet.
 */
using System;

using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data.Doc.Topologies;

namespace BELDERIX.LM.SG.Kantonskit.DataModel
{
    internal static class SetCantonsSettings
    {
        internal static void Create(DocumentStructure updateHelper)
        {
            // A null helper throws before anything is read or written.
            if (updateHelper == null) { throw new ArgumentNullException("updateHelper"); }

            #region Job-Status
            // in den Job-Settings die Topos hinterlegen
            try
            {
                TopologyList topoList = new TopologyList(updateHelper.TBConnection);
                var jobStatList = updateHelper.TBConnection.JobStates;
                // Zero means "not found". When two states share a name, the last matching one in
                // the list wins.
                long jsLive = 0, jsKontrolle = 0, jsOeffnen = 0;
                foreach (var status in jobStatList)
                {
                    switch (status.Name.ToString())
                    {
                        case "Live":
                            jsLive = status.ID; break;
                        case "In Kontrolle":
                            jsKontrolle = status.ID; break;
                        case "Öffnen":
                            jsOeffnen = status.ID; break;
                        // Status names other than the three above are skipped.
                        default: continue;
                    }
                }

                // All three states must be found with a positive ID. The Kontrolle ID is only
                // checked here and is not part of the stored value.
                if (jsLive > 0 && jsKontrolle > 0 && jsOeffnen > 0)
                {
                    foreach (Topology top in topoList)
                    {
                        // LM_CANTON and LM_DISTRICT get no settings and the six names below do.
                        // Any other topology name throws, and the catch turns that into an error
                        // message; settings already written for earlier topologies in the loop
                        // stay in place.
                        switch (top.Name.ToString())
                        {
                            case "LM_CANTON":
                                break;
                            case "LM_LAND_COVER":
                            case "LM_LOCAL_NAME":
                            case "LM_PLAN":
                            case "LM_REAL_ESTATE":
                            case "LM_TOLERANCE":
                            case "LM_MUNICIPALITY":
                                // The key is the topology ID as text, and the value joins the Live
                                // ID and the Öffnen ID with a comma; for example, IDs 3 and 1 give
                                // "3,1".
                                KKsetDocSetting(updateHelper, top.ID.ToString(), jsLive.ToString() + "," + jsOeffnen.ToString()); break;
                            case "LM_DISTRICT":
                                break;
                            default:
                                throw new InvalidOperationException("Fehler bei Topologie-Job-Settings!");
                        }
                    }
                }
                else
                {
                    // Fehler
                    updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error,
                                                        "Fehler beim lesen der Job-Status Einträge!");

                }
            }
            catch
            {
                // Fehlerbehandlung
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error,
                                                        "Konfiguration der Topologien für den Job wechsel fehlgeschlagen!");
            }
            #endregion

            #region Gebäudeversicherungsnummer
            // setzt die Auswahlmöglichkeit für das manuelle setzen der Gebäudeversicherungsnummer
            bool insurance = false, building = false, inspection = false;
            // This section runs outside the try block, so an exception here, such as a
            // FormatException from Convert.ToInt64 on a non-numeric column value, leaves Create.
            long FID_LM_BU_BUILDING_INSURANCE = updateHelper.TBConnection.FeatureClasses.Get("LM_BU_BUILDING_INSURANCE").ID;
            long FID_1308 = 1308;
            long FID_1309 = 1309;
            long FID_1310 = 1310;

            // Each row sets a flag only when its class ID is the building insurance class and its
            // label definition ID is one of the three targets; all other rows leave the flags
            // unchanged.
            DataReader reader = new Command("select * from TB_REGENERATE_LABEL", updateHelper.TBConnection).ExecuteReader();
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

            // Only pairs not found in the table are inserted. All three inserts use the same
            // query, filtered by $id, and the same INSURANCE_NUMBER attribute.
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

            #endregion
        }
        /// <summary>
        /// Setzt eine Einstellung.
        /// </summary>
        /// <param name="upHe">Das DocumentStructure UpdateHelper Objekt.</param>
        /// <param name="aKey">Der Zeichenfolgs Schlüssel der Einstellung</param>
        /// <param name="aVal">Die Einstellung.</param>
        internal static void KKsetDocSetting(Autodesk.Map.IM.Update.DocumentStructure upHe, string aKey, string aVal)
        {
            Autodesk.Map.IM.Data.Doc.TbSetting ts = new Autodesk.Map.IM.Data.Doc.TbSetting();
            ts.Key = aKey;
            ts.Theme = @"TOPOLOGYANDJOBS_CHECKESONJOBCHANGESTRANSITIONS";
            ts.UserId = "ALL";
            ts.Value = aVal;
            // An existing setting for this theme, key and user is left as it is, so aVal does not
            // replace a value that is already stored.
            if (upHe.TBConnection.TbSettings.GetSetting(@"TOPOLOGYANDJOBS_CHECKESONJOBCHANGESTRANSITIONS", aKey, "ALL", "") == null)
            {
                upHe.TBConnection.TbSettings.Add(ts);
            }

            // Zweite Einstellung: Jobwechsel bei Fehlern nicht erlaubt
            Autodesk.Map.IM.Data.Doc.TbSetting ts2 = new Autodesk.Map.IM.Data.Doc.TbSetting();
            ts2.Key = aKey;
            ts2.Theme = @"TOPOLOGYANDJOBS_JOBCHANGEALLOWEDONERROR";
            ts2.UserId = "ALL";
            ts2.Value = "0";
            // This second setting gets its own theme and the fixed value 0, and like the first it
            // is added only when missing.
            if (upHe.TBConnection.TbSettings.GetSetting(@"TOPOLOGYANDJOBS_JOBCHANGEALLOWEDONERROR", aKey, "ALL", "") == null)
            {
                upHe.TBConnection.TbSettings.Add(ts2);
            }
        }
    }
}
