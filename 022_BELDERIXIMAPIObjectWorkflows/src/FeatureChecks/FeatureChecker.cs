/*
 * Runs SQL feature checks under a progress bar task and groups the features each check returns by
 * check. ExecuteChecks stores the pairs and a new result map in fields, then runs the task; the
 * Execute handler reads those fields, so they must be set before Run. The results are read back as
 * soon as Run returns.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.API.ObjectWorkflows.Properties;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Interaction;

namespace BELDERIX.IM.API.ObjectWorkflows.FeatureChecks
{
    class FeatureChecker
    {
        public FeatureChecker(Document doc)
        {
            document = doc;
            task = new ProgressBarTask();
            // The handler does all the work of a run and is attached once, so every later Run call
            // reuses it.
            task.Execute += new EventHandler(task_Execute); 
        }

        private Document document;
        private List<FeatureCheckPair> featureChecks;
        private Dictionary<FeatureCheck, FeatureCheckResult> results;
        private ProgressBarTask task;

        public List<FeatureCheckResult> ExecuteChecks(List<FeatureCheckPair> checks)
        {
            results = new Dictionary<FeatureCheck, FeatureCheckResult>();
            featureChecks = checks;
            task.Run();

            // A check whose statement never returned a resolvable feature has no entry here.
            return new List<FeatureCheckResult>(results.Values);
        }

        private void task_Execute(object sender, EventArgs e)
        {
            task.ShowCancelButton = false;
            task.Value = 0;
            task.Min = 0;
            // One step per pair, so for 3 pairs the bar goes from 0 to 3.
            task.Max = featureChecks.Count;

            task.Status = Resources.ExecutingFeatureChecks;

            using (Command cmd = document.Connection.CreateCommand())
            {
                foreach (FeatureCheckPair fc in featureChecks)
                {
                    task.PerformStep();
                    // Every "$id" is replaced, so a statement ending in "WHERE fid = $id" with Fid
                    // 42 becomes "WHERE fid = 42".
                    cmd.CommandText = fc.Check.Statement.Replace("$id", fc.Fid.ToString());
                    using (DataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Rows with a null first column are skipped, as are FIDs whose feature
                            // class or feature cannot be found.
                            if (!reader.IsDBNull(0))
                            {
                                // Select fid in the first column
                                long fid = reader.GetInt64(0);

                                // Get the featureclass, the feature is in
                                FeatureClass fclass = document.Connection.FeatureClasses.GetFeatureClassWithFID(reader.GetInt64(0));

                                // Check if the featureclass exists
                                if (fclass != null)
                                {
                                    // Get the feature in the featureclass
                                    Feature feature = fclass.GetFeature(fid);

                                    if (feature != null)
                                    {
                                        AddToResult(feature, fc.Check);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            
            task.Done();
        }

        private void AddToResult(Feature feature, FeatureCheck check)
        {
            FeatureList fl = new FeatureList(feature);
            // Results are keyed by the FeatureCheck instance, so pairs sharing one check add their
            // features to a single result.
            if (results.ContainsKey(check))
            {
                results[check].Features.AddRange(fl);
                return;
            }

            results.Add(check, new FeatureCheckResult(fl, check));
        }
    }
}
