/*
 * Derives a fitting's bottom elevation by linear interpolation between the INPUT_Z and OUTPUT_Z of
 * the wastewater section it lies on. One entry point starts from a section and updates every
 * fitting point touching it. The other starts from a single fitting and first looks up its
 * section. Both funnel into InterpolateHeight, which measures the run along the section's segments
 * from the section start to the fitting and from the fitting to the section end. It then takes the
 * longer run, projects the height along the section's gradient and saves it to the fitting's
 * BOTTOM_ELEVATION.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Utilities;
using BELDERIX.API.Core.Extensions;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.MultiExecution;
using BELDERIX.IM.CH.Wastewater.Properties;
using log4net;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
    static class FittingCalculationHelpers
    {
        /// <summary>
        /// Returns false only for missing arguments; results for individual fittings are discarded,
        /// so true means the calls were made, not that every fitting received a height.
        /// </summary>
        internal static bool InterpolateHeightCallFromSection(Feature sectionFeature, TBConnection connection, MultiExecutionHandler multiExeHandler, ILog logger)
        {
            if (sectionFeature == null || connection == null)
            {
                if (multiExeHandler != null)
                    multiExeHandler.AddError("Ungültige Datenbankverbindung oder keine Haltung übergeben.");

                return false;
            }


            var interactingFittings = GetInteractingFittings(sectionFeature);

            if (interactingFittings.Count == 0)
                return true;

            foreach (var fittingFeature in interactingFittings)
                InterpolateHeight(sectionFeature, fittingFeature, multiExeHandler, logger);

            return true;
        }

        /// <summary>
        /// Returns false for missing arguments or when no section qualifies; otherwise it passes on
        /// the result of InterpolateHeight for this one fitting.
        /// </summary>
        internal static bool InterpolateHeightCallFromFitting(Feature fittingFeature, TBConnection connection, MultiExecutionHandler multiExeHandler, ILog logger)
        {
            if (fittingFeature == null || connection == null)
            {
                if (multiExeHandler != null)
                    multiExeHandler.AddError("Ungültige Datenbankverbindung oder keine Haltungsverbindung übergeben.");
                return false;
            }

            // A fitting that lies inside a section touches two of its line segments, and that
            // count is what selects the section.
            var sectionUF = GetInteractingSections(fittingFeature, connection.FeatureClasses["WW_PI_SECTION"]);

            if (sectionUF == null)
            {
                if (multiExeHandler != null)
                    multiExeHandler.AddError("Keine verbunde Haltung gefunden");
                return false;
            }

            return InterpolateHeight(sectionUF.AttrFeature, fittingFeature, multiExeHandler, logger);
        }
        
        /// <summary>
        /// Returns false without writing when the section heights are invalid, the effective length
        /// is not positive, or either run cannot be measured; a computed height of zero or less is
        /// skipped but still returns true.
        /// </summary>
        static bool InterpolateHeight(Feature sectionFeature, Feature fittingFeature, MultiExecutionHandler multiExeHandler, ILog logger)
        {
            if (!IsSectionWithValidCalculationAttributes(sectionFeature))
                return false;

            // Haltungshöhe zum Segment einfügen
            var sectionFrom = sectionFeature.Attributes["INPUT_Z"].ValueDouble;
            var sectionTo = sectionFeature.Attributes["OUTPUT_Z"].ValueDouble;
            var sectionFromToHandler = new SectionFromToHandler(sectionFeature, logger);
            var lenght = sectionFromToHandler.GetEffecitveSegmentLength();

            if (lenght <= 0)
            {
                return false;
            }

            double startLength = 0;
            // isEndpoint true measures from the section start up to the fitting, false from the
            // fitting to the section end; a run of 0, as for a fitting at an end, aborts here.
            if (!GetLineLength(fittingFeature.FID, sectionFeature, true, logger, out startLength))
                return false;

            double endLength = 0;
            if (!GetLineLength(fittingFeature.FID, sectionFeature, false, logger, out endLength))
                return false;

            double bottomElevation = 0;
            // The longer run is used, measured from the end it belongs to. Example: INPUT_Z 500,
            // OUTPUT_Z 498, length 100, startLength 60, endLength 40 gives gradient 0.02 and
            // height 500 − 0.02·60 = 498.8.
            if (startLength > endLength)
                bottomElevation = CalculateReferenceFittingHeight(sectionFrom, sectionTo, lenght, startLength, true);
            else
                bottomElevation = CalculateReferenceFittingHeight(sectionFrom, sectionTo, lenght, endLength, false);

            if (bottomElevation > 0)
            {
                fittingFeature.Attributes["BOTTOM_ELEVATION"].Value = bottomElevation;
                fittingFeature.FeatureClass.UpdateFeature(ref fittingFeature);
            }

            return true;
        }

        /// <summary>
        /// Sections with up to four utility features are walked segment by segment from the
        /// fitting; larger ones are summed over their soft-split line. An exception is logged with
        /// the first segment's FID and leaves length at 0, so false is returned.
        /// </summary>
        static bool GetLineLength(long fittingFid, Feature sectionFeature, bool isEndpoint, ILog logger, out double length)
        {
            length = 0;
            var ufc = UtilityFeatureClassFactory.GetInstance(sectionFeature.FeatureClass);
            var lines = ufc.GetUtilityFeatures(sectionFeature);
            if (lines.Length <= 4)
            {
                try
                {
                    length = GetLengthFromConcatedLine(fittingFid, isEndpoint, lines);
                }
                catch (Exception exception)
                {
                    logger.ErrorFormat(Wastewater.Properties.Resources.norlavan10011msg, lines.FirstOrDefault().AttrFeature.FID);
                    logger.Debug(exception.Message);
                }
            }
            else if (lines.Length > 4)
            {
                try
                {
                    length = GetLengthFromAllLinesRecoursive(fittingFid, isEndpoint, lines.FirstOrDefault() as UtilityLine);
                }
                catch (Exception exception)
                {
                    logger.ErrorFormat(Wastewater.Properties.Resources.norlavan10011msg, lines.FirstOrDefault().AttrFeature.FID);
                    logger.Debug(exception.Message);
                }
            }
            else
            {
                length = 0;
            }

            if (length > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Returns the summed length of the segments from the section start up to the fitting
        /// (isEndpoint) or from the fitting to the section end. If no segment matches, it returns 0.
        /// </summary>
        static double GetLengthFromConcatedLine(long fittingFid, bool isEndpoint, UtilityFeature[] lines)
        {

            double length = 0;
            long currentFid = fittingFid;
            // Bounding the walk to lines.Length steps keeps a cycle in the connectivity from
            // looping forever.
            for (int i = 0; i < lines.Length; i++)
            {
                UtilityLine next = null;
                foreach (UtilityLine ufline in lines)
                {
                    // With isEndpoint the walk runs backwards: find the segment ending at the
                    // current point, add it, continue from its start point; otherwise it runs
                    // forwards through start points.
                    if (isEndpoint && ufline.GetEndPoint().AttrFeature.FID == currentFid)
                    {
                        next = ufline;
                        break;
                    }
                    else if (!isEndpoint && ufline.GetStartPoint().AttrFeature.FID == currentFid)
                    {
                        next = ufline;
                        break;
                    }
                }

                if (next == null)
                    break;

                length += next.Line.Length;
                var nextPoint = isEndpoint ? next.GetStartPoint() : next.GetEndPoint();
                // The walk ends at the first point that is not a fitting. Example: segments A→F1,
                // F1→F2, F2→B, fitting F2, isEndpoint: add F1→F2, move to F1, add A→F1, A is no
                // fitting, stop.
                if (nextPoint.AttrFeature.FeatureClass.Name != "WW_PO_FI_FITTING")
                    break;
                currentFid = nextPoint.AttrFeature.FID;
            }

            return length;
        }
        /// <summary>
        /// Lengths are summed in the order softSplitLine.UtilityLines yields them, so the result
        /// depends on that sequence.
        /// </summary>
        static double GetLengthFromAllLinesRecoursive(long fittingFid, bool isEndpoint, UtilityLine oneLine)
        {
            double length = 0;

            var softSplitLine = oneLine.GetSoftSplitUtilityLine();
            if (isEndpoint)
            {
                foreach (UtilityLine line in softSplitLine.UtilityLines)
                {
                    var lineStartPoint = line.GetStartPoint();
                    var lineEndPoint = line.GetEndPoint();
                    // A line counts if its start is a fitting or its end is not a section point;
                    // the sum is returned as soon as a counted line ends at the fitting, or after
                    // all lines if none does.
                    if (lineStartPoint.AttrFeature.FeatureClass.Name == "WW_PO_FI_FITTING"
                        || lineEndPoint.AttrFeature.FeatureClass.Name != "WW_PO_SE_SECTION_P")
                    {
                        if (lineEndPoint.AttrFeature.FID != fittingFid)
                            length += line.Line.Length;
                        else if (lineEndPoint.AttrFeature.FID == fittingFid)
                        {
                            length += line.Line.Length;
                            return length;
                        }
                    }
                }
            }
            else
            {
                // hit turns on at the line starting at the fitting; from then on every line
                // passing the filter is added.
                bool hit = false;
                foreach (UtilityLine line in softSplitLine.UtilityLines)
                {
                    var lineStartPoint = line.GetStartPoint();
                    var lineEndPoint = line.GetEndPoint();
                    if (lineStartPoint.AttrFeature.FID == fittingFid)
                    {
                        hit = true;
                        length += line.Line.Length;
                    }
                    else if (lineStartPoint.AttrFeature.FeatureClass.Name != "WW_PO_SE_SECTION_P"
                        || lineEndPoint.AttrFeature.FeatureClass.Name == "WW_PO_FI_FITTING")
                    {
                        if (hit)
                            length += line.Line.Length;
                    }
                }

                return length;
            }

            return length;
        }
        /// <summary>
        /// Picks the first section whose FID occurs exactly twice among the line features touching
        /// the fitting; a FID seen once or three times does not qualify, and no match or any
        /// exception yields null.
        /// </summary>
        static UtilityFeature GetInteractingSections(Feature fittingFeature, FeatureClass sectionFeatureClass)
        {
            UtilityFeature uF = fittingFeature.GetUtilityFeatureFromAttributeFeature();

            // This is a lazy query that First enumerates a second time below.
            var ufLines = uF.GetInteractingFeatures(FeatureClassType.Line).Where(line => line.AttrFeature.FeatureClass.Name.Equals("WW_PI_SECTION"));

            try
            {
                Dictionary<long, int> hitSectionFids = new Dictionary<long, int>();
                foreach (UtilityFeature ufLine in ufLines)
                {
                    if (hitSectionFids.ContainsKey(ufLine.AttrFeature.FID))
                    {
                        int hit = hitSectionFids[ufLine.AttrFeature.FID];
                        hit++;
                        hitSectionFids[ufLine.AttrFeature.FID] = hit;
                    }
                    else
                        hitSectionFids.Add(ufLine.AttrFeature.FID, 1);
                }

                var doubleSectionFids = hitSectionFids.Where(kvp => kvp.Value == 2);
                if (doubleSectionFids.Any())
                {
                    long currentFid = doubleSectionFids.First().Key;
                    return ufLines.First(uf => uf.AttrFeature.FID == currentFid);
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// A fitting between two segments of the section is reported by both, so one Feature is
        /// kept per FID.
        /// </summary>
        static List<Feature> GetInteractingFittings(Feature sectionFeature)
        {
            Dictionary<long, Feature> interactingFittings = new Dictionary<long, Feature>();
            var ufc = UtilityFeatureClassFactory.GetInstance(sectionFeature.FeatureClass);
            var utilityFeatures = ufc.GetUtilityFeatures(sectionFeature);

            List<UtilityFeature> ufPointList = new List<UtilityFeature>();
            foreach (var uf in utilityFeatures)
            {
                ufPointList.AddRange(uf.GetInteractingFeatures(FeatureClassType.Point)
                    .Where(point => point.AttrFeature.FeatureClass.Name.Equals("WW_PO_FI_FITTING")));
            }
            foreach (var potentialFitting in ufPointList)
            {
                if (!interactingFittings.ContainsKey(potentialFitting.AttrFeature.FID))
                    interactingFittings.Add(potentialFitting.AttrFeature.FID, potentialFitting.AttrFeature);
            }

            return interactingFittings.Values.ToList();
        }
        /// <summary>
        /// Both heights must be present and at least 1; a value below 1, such as 0, counts as not
        /// entered.
        /// </summary>
        static bool IsSectionWithValidCalculationAttributes(Feature checkSection)
        {
            if (checkSection == null)
                return false;

            // Ist der INPUT_Z der Haltung auch eingetragen
            if (checkSection.Attributes["INPUT_Z"].IsDBNull || checkSection.Attributes["OUTPUT_Z"].IsDBNull)
                return false;

            if (checkSection.Attributes["INPUT_Z"].ValueDouble < 1 || checkSection.Attributes["OUTPUT_Z"].ValueDouble < 1)
                return false;

            return true;
        }
        /// <summary>
        /// The gradient is the drop per unit length from start to target. Example: start 500,
        /// target 498, total 100, 40 from the target: 498 + 0.02·40 = 498.8.
        /// </summary>
        static double CalculateReferenceFittingHeight(double startHeight, double targetHeight, double totalLength, double length, bool calculateFromStart)
        {
            var gradiant = (startHeight - targetHeight) / totalLength;

            if (calculateFromStart)
                return startHeight - gradiant * length;
            else
                return targetHeight + gradiant * length;
        }
    }
}
