/*
 * Runs a batch of feature checks inside a progress bar task and groups the features they find by
 * check. ExecuteChecks resets the result dictionary, stores the pairs, and calls Run on the task,
 * whose Execute handler does all the work. The handler runs each pair's statement on one shared
 * command. It reads the first column of each row as an FID and resolves it to a feature.
 * ExecuteChecks then copies whatever the handler gathered into a list, and a check that found
 * nothing has no entry in that list.
 */
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Interaction;
using Autodesk.Map.IM.Forms.UserControls.FeatureExplorer.Controller;
using BELDERIX.IM.CH.ObjectWorkflows.Properties;

namespace BELDERIX.IM.CH.ObjectWorkflows.FeatureChecks
{
    internal class FeatureChecker
    {
        private Document document;
        private List<FeatureCheckPair> featureChecks;
        private Dictionary<FeatureCheck, FeatureCheckResult> results;
        private ProgressBarTask task;

        internal FeatureChecker(Document doc)
        {
            this.document = doc;
            // The task and its Execute handler are set up once per checker, and every
            // ExecuteChecks call reuses them.
            this.task = new ProgressBarTask();
            this.task.Execute += new EventHandler(this.task_Execute);
        }

        internal List<FeatureCheckResult> ExecuteChecks(List<FeatureCheckPair> checks)
        {
            // A new dictionary on each call keeps results from an earlier batch out of this one.
            this.results = new Dictionary<FeatureCheck, FeatureCheckResult>();
            this.featureChecks = checks;
            this.task.Run();
            return new List<FeatureCheckResult>(this.results.Values);
        }

        private void task_Execute(object sender, EventArgs e)
        {
            this.task.ShowCancelButton = false;
            this.task.Value = 0;
            this.task.Min = 0;
            // There is one progress step per pair, so Max equals the pair count and PerformStep
            // runs once at the top of each loop.
            this.task.Max = this.featureChecks.Count;
            this.task.Status = Resources.ExecutingFeatureChecks;

            using (Command command = this.document.Connection.CreateCommand())
            {
                foreach (FeatureCheckPair pair in this.featureChecks)
                {
                    this.task.PerformStep();

                    // This is plain text replacement of every "$id". For example, with Fid 42,
                    // "SELECT FID FROM T WHERE PARENT = $id" becomes "SELECT FID FROM T WHERE
                    // PARENT = 42".
                    command.CommandText = pair.Check.Statement.Replace("$id", pair.Fid.ToString());

                    using (DataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // Rows whose first column is NULL are skipped. Any other value must be
                            // readable as a 64-bit integer and is treated as a feature ID.
                            if (!reader.IsDBNull(0))
                            {
                                long fid = reader.GetInt64(0);

                                // The feature class is looked up from the FID alone. If no class
                                // or no feature matches, the row is dropped without an error.
                                FeatureClass fc = this.document.Connection.FeatureClasses.GetFeatureClassWithFID(reader.GetInt64(0));

                                if (fc != null)
                                {
                                    Feature foundFeature = fc.GetFeature(fid);
                                    if (foundFeature != null)
                                    {
                                        this.AddToResult(foundFeature, pair.Check);
                                    }
                                }
                            }
                        }
                    }                    
                }
            }

            this.task.Done();
        }

        private void AddToResult(Feature feature, FeatureCheck check)
        {
            // Each check has at most one result. A later hit for the same check is appended, so a
            // feature returned twice is listed twice.
            FeatureList features = new FeatureList(feature);
            if (this.results.ContainsKey(check))
            {
                this.results[check].Features.AddRange(features);
            }
            else
            {
                this.results.Add(check, new FeatureCheckResult(features, check));
            }
        }
    }
}
