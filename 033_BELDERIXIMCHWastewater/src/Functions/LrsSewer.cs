/*
 * Places points at a distance along a WW_PI_SEWER by chaining its WW_PI_SECTION features in flow
 * order. The constructor loads every section of the sewer and starts at the given section point.
 * It repeatedly takes the single section that continues from the current point, reversing it when
 * it is stored the other way round, and checks that each intermediate point is a fitting. The
 * sewer is ready only if the chain reaches fidTo. CreatePointOnSewer then walks the ordered
 * sections, adding for each joint the virtual fitting links scaled for the height step, then the
 * section's slope length.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using BELDERIX.API.Core.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
    internal sealed class LrsSewer
    {
        private Feature sewer;
        private ILogger logger;
        /// <summary>
        /// True only when the ordered chain ended exactly at fidTo.
        /// </summary>
        private bool isReady = false;
        /// <summary>
        /// Sections in walking order, each already reversed where needed so that its FidTo is the
        /// next joint.
        /// </summary>
        private List<LrsSection> Sections { get; set; } = new List<LrsSection>();
        private long fidFrom;
        private long fidTo;
        private long fidSectionPoint;

        internal LrsSewer(Feature sewer, long fidFrom, long fidTo, long fidSectionPoint, ILogger logger)
        {
            if (sewer is null) { throw new ArgumentNullException("sewer can not be null!"); }
            if (sewer.FeatureClass.Name != "WW_PI_SEWER") { throw new ArgumentException("Expected FeatureClass: WW_PI_SEWER"); }
            this.sewer = sewer;
            this.logger = logger;
            this.fidFrom = fidFrom;
            this.fidTo = fidTo;
            this.fidSectionPoint = fidSectionPoint;
            Init();
        }

        /// <summary>
        /// Walks the ordered sections, subtracting each part's length from the remaining distance
        /// until a part holds it. Each joint holds the previous section's virtual-to link and the
        /// current section's virtual-from link; no links are counted before the first section or
        /// after the last. A distance beyond the total gives an error.
        /// </summary>
        internal (Point point, string error) CreatePointOnSewer(double distance)
        {
            if (!isReady) { return (null, string.Empty); }
            bool first = true;
            double length = distance;
            LrsSection previousSection = null;
            if (distance < 0)
            {
                return (null, string.Format(BELDERIX.IM.CH.Wastewater.Properties.Resources.LrsSewerDistanzSmallerZero));
            }
            foreach (LrsSection section in Sections)
            {
                // Before the first section there is no joint, so the distance starts at the
                // beginning of the first section's slope axis.
                if (!first)
                {
                    if (!previousSection.SectionPointToToPointIsValidForFitting) { return (null, string.Format(BELDERIX.IM.CH.Wastewater.Properties.Resources.LrsSectionMoreThanOneLineAtEnd, section.FID)); }
                    if (!section.FromPointToSectionPointIsValidForFitting) { return (null, string.Format(BELDERIX.IM.CH.Wastewater.Properties.Resources.LrsSectionMoreThanOneLineAtStart, section.FID)); }
                    // Both links are plain lengths; they are stretched together so that the pair
                    // spans the height step between the two sections.
                    double fittingTotalLength = previousSection.LengthVirtualTo + section.LengthVirtualFrom;
                    if (fittingTotalLength > 0.0)
                    {
                        // Ratio of the sloped length to the plain length. Example: links 3 and 1
                        // (sum 4) with a height step of 3 give a sloped length of 5 and a ratio of
                        // 1.25, so the links count as 3.75 and 1.25.
                        double multiply = Math.Sqrt(Math.Pow(fittingTotalLength, 2) + Math.Pow(previousSection.EndHeight - section.StartHeight, 2)) / fittingTotalLength;
                        double virtualToLength = previousSection.LengthVirtualTo * multiply;
                        double virtualFromLength = section.LengthVirtualFrom * multiply;
                        // With those numbers, a remaining distance of 2 lands on the previous
                        // section's virtual-to axis at 2 / 1.25 = 1.6, mapped back to the axis's
                        // plain measure.
                        if (length <= virtualToLength)
                        {
                            // Point on previous LrsSection Virtual to
                            return previousSection.CreatePointOnSectionVirtualTo(length / multiply);
                        }
                        length -= virtualToLength;
                        if (length <= virtualFromLength)
                        {
                            // Point on LrsSection Virtual from
                            return section.CreatePointOnSectionVirtualFrom(length / multiply);
                        }
                        length -= virtualFromLength;
                    }
                }
                // The slope axis is already measured in slope length, so the remainder is passed
                // through without scaling.
                if (length <= section.SlopeLength)
                {
                    // Point on LrsSection
                    return section.CreatePointOnSectionSlope(length);
                }
                length -= section.SlopeLength;
                previousSection = section;
                first = false;
            }
            // Reached when the distance exceeds the chain's total length.
            return (null, string.Format(BELDERIX.IM.CH.Wastewater.Properties.Resources.LrsSewerDistanzToBig, sewer.FID));
        }

        private void Init()
        {
            List<LrsSection> unsortedSections = GetAllSections();
            SelectSortAndSetSections(unsortedSections);
        }

        /// <summary>
        /// Loads every section that belongs to this sewer; each one builds its axes in its own
        /// constructor.
        /// </summary>
        private List<LrsSection> GetAllSections()
        {
            List<LrsSection> sections = new List<LrsSection>();
            FeatureClass fc = sewer.FeatureClass.Connection.FeatureClasses["WW_PI_SECTION"];
            string whereClause = $"FID_PI_SEWER = {sewer.FID}";
            foreach (Feature f in fc.GetFeatures(whereClause))
            {
                sections.Add(new LrsSection(f, logger));
            }
            return sections;
        }

        /// <summary>
        /// Builds the chain: first from the start section point by section-point FIDs, then by the
        /// end-feature FIDs. It stops on a missing continuation (0), at fidTo, or when no sections
        /// are left, and aborts when an intermediate point is not a fitting.
        /// </summary>
        private void SelectSortAndSetSections(List<LrsSection> unsortedSections)
        {
            FeatureClass fittingClass = sewer.FeatureClass.Connection.FeatureClasses["WW_PO_FI_FITTING"];
            // Forward matches compare a section's start, reverse matches compare its end; the
            // first pair uses section-point FIDs and the second pair uses end-feature FIDs.
            Func<List<LrsSection>, long, IEnumerable<LrsSection>> functionFrom = (List<LrsSection> sections, long fid) => sections.Where(s => s.FidSectionPointFrom == fid);
            Func<List<LrsSection>, long, IEnumerable<LrsSection>> functionTo = (List<LrsSection> sections, long fid) => sections.Where(s => s.FidSectionPointTo == fid);
            Func<List<LrsSection>, long, IEnumerable<LrsSection>> functionFromReverse = (List<LrsSection> sections, long fid) => sections.Where(s => s.FidFrom == fid);
            Func<List<LrsSection>, long, IEnumerable<LrsSection>> functionToReverse = (List<LrsSection> sections, long fid) => sections.Where(s => s.FidTo == fid);
            long nextPointFid = SearchAndAddSection(fidSectionPoint, unsortedSections, functionFrom, functionTo, out unsortedSections);
            // search in SectionPoints and inside sections
            while (nextPointFid != fidTo && nextPointFid != 0 && unsortedSections.Count() > 0)
            {
                // Every joint between two sections must be a WW_PO_FI_FITTING feature; otherwise
                // the chain is abandoned and the sewer stays not ready.
                if (!fittingClass.GetFeatures().Contains(nextPointFid))
                {
                    logger.WriteWarning(string.Format(BELDERIX.IM.CH.Wastewater.Properties.Resources.LrsSewerNotAFitting, sewer.FID));
                    return;
                }
                nextPointFid = SearchAndAddSection(nextPointFid, unsortedSections, functionFromReverse, functionToReverse, out unsortedSections);
            }
            // error if no path could be created
            if (nextPointFid == fidTo)
            {
                // Sections not used by the chain are ignored.
                isReady = true;
                return;
            }
            // Covers a broken continuation, sections used up before fidTo, or a chain that ends
            // elsewhere.
            logger.WriteWarning(string.Format(BELDERIX.IM.CH.Wastewater.Properties.Resources.LrsSewerToManholeCouldNotBeFound, sewer.FID));
        }

        /// <summary>
        /// Takes the unique section starting at the point, or else the unique section ending there,
        /// which it reverses first. It appends that section, removes it from the pool and returns
        /// its FidTo. The out list is the same list object as the input, so the removal is seen by
        /// the caller.
        /// </summary>
        private long SearchAndAddSection(long fidPointToContinue, List<LrsSection> unsortedSections, Func<List<LrsSection>, long, IEnumerable<LrsSection>> funcFrom, Func<List<LrsSection>, long, IEnumerable<LrsSection>> funcTo, out List<LrsSection> outUnsortedSections)
        {
            outUnsortedSections = unsortedSections;
            long nextPointFid;
            var result = funcFrom(outUnsortedSections, fidPointToContinue);
            // Exactly one match is required; several candidates count as a failure, just like
            // none.
            if (result.Count() == 1)
            {
                LrsSection nextSection = result.First();
                Sections.Add(nextSection);
                nextPointFid = nextSection.FidTo;
                outUnsortedSections.Remove(nextSection);
            }
            else
            {
                var resultReverse = funcTo(outUnsortedSections, fidPointToContinue);
                if (resultReverse.Count() == 1)
                {
                    LrsSection nextSection = resultReverse.First();
                    // Reversing makes FidTo the far end, so the next lookup continues past this
                    // section.
                    nextSection.Reverse();
                    Sections.Add(nextSection);
                    nextPointFid = nextSection.FidTo;
                    outUnsortedSections.Remove(nextSection);
                }
                else
                {
                    logger.WriteWarning(string.Format(BELDERIX.IM.CH.Wastewater.Properties.Resources.LrsSewerContinuationNotFound, fidPointToContinue));
                    // 0 ends the caller's loop and is not equal to fidTo, so the sewer stays not
                    // ready.
                    return 0;
                }
            }
            return nextPointFid;
        }
    }
}
