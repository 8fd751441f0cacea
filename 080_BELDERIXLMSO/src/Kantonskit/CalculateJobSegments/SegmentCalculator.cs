/*
 * Reconciles rounded land areas within a job. For each new-state property it compares the rounded
 * new area with the sum of its rounded source segments, and for each old-state property it
 * compares the rounded old area with the sum of its rounded target segments. The constructor
 * checks the connection and job state, then loads a JobInfo. CheckForCalculate only reports
 * whether any difference exists. RerangeJob first spreads each new-area difference over the
 * segments and writes them to LM_IS_ESTATE_OLDNEW, then reloads JobInfo and writes the old-area
 * adjustments into LM_OW_PROPERTY through SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Data.Provider;
using BELDERIX.IM.CH.LandCH.PropertiesInJob;
using log4net;

namespace BELDERIX.LM.SO.Kantonskit.CalculateJobSegments
{
    internal sealed class SegmentCalculator
    {
        /// <summary>
        /// Replaced on every LoadJobInfos call, so after a reload all later calculations read the
        /// freshly loaded state.
        /// </summary>
        private JobInfo jobInfo;
        private TBConnection tbConnection;
        private ILog appLogger;

        /// <summary>
        /// Checks run in this order: a null connection throws ArgumentNullException, a job in the
        /// wrong state throws ApplicationException, and a job without segments makes LoadJobInfos
        /// throw.
        /// </summary>
        internal SegmentCalculator(TBConnection connection, Job job, ILog logger)
        {
            appLogger = logger;
            if (connection is null)
            {
                throw new ArgumentNullException("connection");
            }

            tbConnection = connection;
            if (!JobStateChecker.IsJobStateInPending(job))
            {
                throw new ApplicationException(
                    "Der Job enthält das Topic 'LM_OWNERSHIP' nicht und/oder ist nicht im Status 'in Kontrolle'.");
            }

            LoadJobInfos();
        }

        private void LoadJobInfos()
        {
            jobInfo = new JobInfo(tbConnection, 0.5);
            // Throws when no segments were loaded, so later methods can rely on at least one being
            // present.
            if (jobInfo is null || jobInfo is not null && jobInfo.Segments.Count < 1)
            {
                throw new ApplicationException("Es wurden keine 'Liegenschaft alt/neu' Verschnittobjekte für diesen Job gefunden.");
            }
        }

        /// <summary>
        /// Checks the new state first and returns true at the first nonzero difference. It returns
        /// false only when every property balances, including when both states are empty.
        /// </summary>
        internal bool CheckForCalculate()
        {
            foreach (KeyValuePair<string, JobProperty> pair in jobInfo.NewState)
            {
                if (CalculateDiffInNewArea(pair.Value) != 0)
                {
                    return true;
                }
            }

            foreach (KeyValuePair<string, JobProperty> pair in jobInfo.OldState)
            {
                if (CalculateDiffInOldArea(pair.Value) != 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// New areas are corrected before the reload, so UpdatePropertys works from data loaded
        /// after the segment features were written.
        /// </summary>
        internal bool RerangeJob()
        {
            if (!RerangeNewAreas())
            {
                return false;
            }

            LoadJobInfos();
            if (!UpdatePropertys())
            {
                return false;
            }

            return true;
        }

        private bool RerangeNewAreas()
        {
            foreach (KeyValuePair<string, JobProperty> pair in jobInfo.NewState)
            {
                // Example: AreaNew 101.6 rounds to 102 and the source segments round to 41 and 59,
                // giving 100, so areaDiff is 2.
                int areaDiff = CalculateDiffInNewArea(pair.Value);
                if (areaDiff != 0)
                {
                    // Flattens the partial areas of all source properties into one list, with one
                    // entry per partial-area key and value.
                    var oldNewSegmentList = new List<OldNewSegement>();
                    foreach (var segment in pair.Value.FromProperties.Values.ToList())
                    {
                        foreach (var refSegment in segment.PartialAreas)
                        {
                            oldNewSegmentList.Add(new OldNewSegement(refSegment.Key, refSegment.Value));
                        }
                    }

                    // The total includes entries that are not available for correction. When some
                    // are excluded, the shares of the corrected entries sum to less than 100%.
                    var summe = oldNewSegmentList.Sum(s => s.Area);
                    foreach (var oldNewSegment in oldNewSegmentList)
                    {
                        if (!oldNewSegment.IsAviableForCorrection)
                        {
                            continue;
                        }

                        // Example: areas 30 and 70 with total 100 and areaDiff 2 give 30% and 70%.
                        // The corrections are 0.6 and 1.4, so the adjusted areas are 30.6 and
                        // 71.4.
                        var percentageTemp = GetPercentage(oldNewSegment.Area, summe);
                        var correctionTemp = GetCorrectionArea(areaDiff, percentageTemp);
                        var adjustedArea = oldNewSegment.Area + correctionTemp;
                        oldNewSegment.SetCorrectionArea(adjustedArea);
                    }

                    // Rounded source sum plus the difference equals the rounded AreaNew, which is
                    // the total the corrected entries must reach.
                    var sumArea = CalculateSumAreaFromSegements(pair.Value.FromProperties) + areaDiff;
                    var sumCorrections = (int)oldNewSegmentList.Sum(s => Math.Round(s.CorrectionArea, 0, MidpointRounding.AwayFromZero));
                    if (sumCorrections != sumArea)
                    {
                        // Picks the available entry with the smallest original area. With strict
                        // greater-than, the first such entry is kept on ties.
                        OldNewSegement oldNewSegement = null;
                        foreach (var s in oldNewSegmentList.Where(s => s.IsAviableForCorrection).ToList())
                        {
                            if (oldNewSegement is null)
                            {
                                oldNewSegement = s;
                                continue;
                            }

                            if (oldNewSegement.Area > s.Area)
                            {
                                oldNewSegement = s;
                            }
                        }

                        {
                            // Rounding leftovers go to that one entry. Example: rounded
                            // corrections total 101 against a target of 102, so it receives +1.
                            var correctionDiffArea = sumArea - sumCorrections;
                            // If no entry is available, nothing is adjusted, and the write below
                            // happens only if the sums already match.
                            if (oldNewSegement is not null)
                            {
                                oldNewSegement.SetCorrectionArea(oldNewSegement.CorrectionArea + correctionDiffArea);
                            }
                        }
                    }

                    // Features are written only when the rounded corrected sum hits the target.
                    // Otherwise this property is skipped without error and the method still
                    // returns true.
                    if ((int)oldNewSegmentList.Sum(s => Math.Round(s.CorrectionArea, 0, MidpointRounding.AwayFromZero)) == sumArea)
                    {
                        // A missing feature class aborts the whole run with an exception. Features
                        // written for earlier properties stay written.
                        var fcOldNewSegment = tbConnection.FeatureClasses["LM_IS_ESTATE_OLDNEW"];
                        if (fcOldNewSegment is null)
                        {
                            appLogger.Debug("SegmentCalcualtor: FeatureClass [LM_IS_ESTATE_OLDNEW] not found");
                            throw new ArgumentNullException("LM_IS_ESTATE_OLDNEW");
                        }

                        foreach (var oldNewSegment in oldNewSegmentList)
                        {
                            if (!oldNewSegment.HasCorrection)
                            {
                                continue;
                            }

                            // Entries whose feature cannot be found are skipped without error.
                            Feature feature = fcOldNewSegment.GetFeature(oldNewSegment.SegemntFid);
                            if (feature is not null)
                            {
                                // AREA keeps the unrounded corrected value, AREA_NOMINAL the
                                // rounded one, and ATTRIBUTE_2 the area before correction.
                                feature.Attributes["AREA"].Value = oldNewSegment.CorrectionArea;
                                feature.Attributes["AREA_NOMINAL"].Value = Math.Round(oldNewSegment.CorrectionArea, 0, MidpointRounding.AwayFromZero);
                                feature.Attributes["ATTRIBUTE_1"].Value = "KK.SO: automatische Flächenkorrektur";
                                feature.Attributes["ATTRIBUTE_2"].Value = oldNewSegment.Area;
                                fcOldNewSegment.UpdateFeature(ref feature);
                            }
                        }
                    }
                }
            }

            // Returns true whenever it returns at all. Failures in this phase surface only as
            // exceptions.
            return true;
        }

        /// <summary>
        /// Returns the share in percent, e.g. 30 of 100 gives 30. A zero total gives a non-finite
        /// result, since double division does not throw.
        /// </summary>
        private double GetPercentage(double segmentArea, double allSegmentsArea)
        {
            try
            {
                return segmentArea / (allSegmentsArea / 100);
            }
            catch (Exception ex)
            {
                appLogger.Debug(ex.Message);
                throw new Exception("Error in GetPercentage");
            }
        }

        /// <summary>
        /// Converts a percentage back to area, e.g. 2 * (30 / 100) = 0.6.
        /// </summary>
        private double GetCorrectionArea(int differenceArea, double percentage)
        {
            try
            {
                return differenceArea * (percentage / 100);
            }
            catch (Exception ex)
            {
                appLogger.Debug(ex.Message);
                throw new Exception("Error in GetCorrectionArea");
            }
        }

        /// <summary>
        /// A missing property feature or a failed update sets result to false, but the remaining
        /// properties are still processed. A missing feature class throws instead.
        /// </summary>
        private bool UpdatePropertys()
        {
            bool result = true;
            FeatureClass fcProperty = tbConnection.FeatureClasses["LM_OW_PROPERTY"];
            if (fcProperty is null)
            {
                result = false;
                appLogger.Debug("SegmentCalcualtor: FeatureClass [LM_OW_PROPERTY] not found");
                throw new ArgumentNullException("LM_OW_PROPERTY");
            }

            foreach (KeyValuePair<string, JobProperty> pair in jobInfo.OldState)
            {
                // The negated difference equals target segment sum minus rounded AreaOld. Example:
                // AreaOld 250.5 rounds to 251 and the targets sum to 249, so the difference is 2
                // and the adjustment is -2.
                var adjustment = CalculateDiffInOldArea(pair.Value) * -1;
                if (adjustment != 0)
                {
                    Feature propertyFeature = fcProperty.GetFeature(pair.Value.FidProperty);
                    if (propertyFeature is null)
                    {
                        result = false;
                        continue;
                    }

                    // With the example, adjusted becomes 251 - 2 = 249, which equals the target
                    // segment sum.
                    double adjusted = Math.Round(pair.Value.AreaOld, 0, MidpointRounding.AwayFromZero) + adjustment;
                    // The property's JOB_VERSION is the key that the SQL update matches rows on.
                    if (!UpdateCommand(propertyFeature.Attributes["JOB_VERSION"].ValueLong, adjustment, adjusted))
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Opens a separate connection from the same identifier for every property. The same
        /// command first runs the job3.setjob call and then the update.
        /// </summary>
        private bool UpdateCommand(long jobVersion, double areaAdjustment, double areaAdjusted)
        {
            try
            {
                using (Connection connection = new Connection(tbConnection.Identifier))
                {
                    connection.Open();
                    using (Command command = connection.CreateCommand())
                    {
                        command.CommandText = "call job3.setjob(-1)";
                        command.ExecuteNonQuery();
                        var statement =
                            "update LM_OW_PROPERTY set AVGBS_AREA_ADJUSTMENT = :newAreaAdjustment, AVGBS_AREA_ADJUSTED = :newAreaAdjusted where job_version = :jobversion";
                        // Parameters are bound by name to the :placeholders. CommandText is
                        // switched to the update only after they are added, so the setjob call ran
                        // without them.
                        command.Parameters.Add(new DataParameter("jobversion", DbDataType.Int64,
                            System.Data.ParameterDirection.Input));
                        command.Parameters.Add(new DataParameter("newAreaAdjustment", DbDataType.Float,
                            System.Data.ParameterDirection.Input));
                        command.Parameters.Add(new DataParameter("newAreaAdjusted", DbDataType.Float,
                            System.Data.ParameterDirection.Input));
                        command.Parameters["jobversion"].Value = jobVersion;
                        command.Parameters["newAreaAdjustment"].Value = areaAdjustment;
                        command.Parameters["newAreaAdjusted"].Value = areaAdjusted;
                        command.CommandText = statement;
                        command.ExecuteNonQuery();
                    }

                    connection.Close();
                }

                return true;
            }
            catch (Exception ex)
            {
                appLogger.Debug(ex);
                return false;
            }
        }

        /// <summary>
        /// A positive result means the rounded new area exceeds the rounded sum of its source
        /// segments.
        /// </summary>
        private int CalculateDiffInNewArea(JobProperty jobProperty)
        {
            try
            {
                var areaNew = (int)Math.Round(jobProperty.AreaNew, 0, MidpointRounding.AwayFromZero);
                var areaFrom = CalculateSumAreaFromSegements(jobProperty.FromProperties);
                if (areaNew != areaFrom)
                {
                    return areaNew - areaFrom;
                }

                return 0;
            }
            catch (Exception ex)
            {
                appLogger.Debug(ex.Message);
                throw new Exception("Error in CalculateDiffInNewArea");
            }
        }

        /// <summary>
        /// Same comparison for the old state: rounded AreaOld against the rounded sum of
        /// ToProperties.
        /// </summary>
        private int CalculateDiffInOldArea(JobProperty jobProperty)
        {
            try
            {
                var areaNew = (int)Math.Round(jobProperty.AreaOld, 0, MidpointRounding.AwayFromZero);
                var areaFrom = CalculateSumAreaFromSegements(jobProperty.ToProperties);
                if (areaNew != areaFrom)
                {
                    return areaNew - areaFrom;
                }

                return 0;
            }
            catch (Exception ex)
            {
                appLogger.Debug(ex.Message);
                throw new Exception("Error in CalculateDiffInOldArea");
            }
        }

        /// <summary>
        /// Rounds each segment before adding, so results can differ from rounding the total.
        /// Example: 0.5 and 0.5 give 1 + 1 = 2, not 1. An empty dictionary gives 0.
        /// </summary>
        private int CalculateSumAreaFromSegements(Dictionary<string, PropertySegment> segments)
        {
            try
            {
                var sumArea = 0;
                foreach (KeyValuePair<string, PropertySegment> pair in segments)
                {
                    sumArea += (int)Math.Round(pair.Value.Area, 0, MidpointRounding.AwayFromZero);
                }

                return sumArea;
            }
            catch (Exception ex)
            {
                appLogger.Debug(ex.Message);
                throw new Exception("Error in CalculateSumAreaFromSegements");
            }
        }
    }
}
