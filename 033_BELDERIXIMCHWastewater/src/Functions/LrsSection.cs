/*
 * Builds linear-referencing axes for one WW_PI_SECTION feature so that points can be placed at a
 * distance along it: over its real (non-virtual) lines, over all its lines including virtual ones,
 * or over the single virtual line that joins each end feature to its section point. The
 * constructor runs Init. Init reads the end FIDs and section points through SectionFromToHandler
 * and collects the section's lines with their virtual flag and end-point FIDs. It then builds each
 * axis and reads the input and output heights to derive SlopeLength. isReady is set only when
 * every required step succeeds; until then the public point methods return a null point. Reverse
 * swaps every from/to value so that an owning sewer can walk the section in either direction.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.UnitSupport;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.LRS.API;
using Autodesk.Map.IM.LRS.API.Tracing;
using Autodesk.Map.IM.PlaneGeometry;
using Autodesk.Map.IM.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
    internal sealed class LrsSection
    {
        private Feature section;
        private BELDERIX.API.Core.Logging.ILogger logger;
        /// <summary>
        /// Set only at the very end of Init, after the with-virtual and slope axes were both built;
        /// a false value makes Reverse a no-op and makes every point method return a null point.
        /// </summary>
        private bool isReady = false;

        internal long FID { get { return section.FID; } }
        /// <summary>
        /// Length the real lines are measured with; it comes from SectionFromToHandler using the
        /// start and end heights, so distances along the slope axis run from 0 to this value.
        /// </summary>
        internal double SlopeLength { get; private set; }
        /// <summary>
        /// Total segment length from the handler; used as the end measure of the axis over all
        /// lines, virtual ones included.
        /// </summary>
        internal double LengthWithVirtual { get; private set; }
        /// <summary>
        /// Plain length of the virtual line between the from feature and the from section point; it
        /// stays 0 when there is no such single virtual line.
        /// </summary>
        internal double LengthVirtualFrom { get; private set; }
        internal double LengthVirtualTo { get; private set; }
        internal double StartHeight { get; private set; }
        internal double EndHeight { get; private set; }
        internal long FidFrom { get; set; }
        internal long FidTo { get; set; }
        internal long FidSectionPointFrom { get; set; }
        internal long FidSectionPointTo { get; set; }
        /// <summary>
        /// False when more or fewer than one line runs from FidFrom to the from section point; true
        /// when there is no section point or exactly one such line, whether virtual or not.
        /// </summary>
        internal bool FromPointToSectionPointIsValidForFitting { get; private set; }
        internal bool SectionPointToToPointIsValidForFitting { get; private set; }

        private Axis axisSlopeWithoutVirtual;
        private Axis axisWithVirtual;
        private Axis axisVirtualFrom;
        private Axis axisVirtualTo;
        /// <summary>
        /// Tolerance of the geometry feature class, filled by GetUtilityFeatures; GetAxis relies on
        /// it, so the lines must be read before any axis is built.
        /// </summary>
        private double tolerance;
        /// <summary>
        /// Every line of the section with its FID, the FIDs of the attribute features at its start
        /// and end, and whether it is virtual.
        /// </summary>
        private List<LineStringWithAttr> lines;

        /// <summary>
        /// Rejects null and any feature of another class, then builds everything at once in Init; a
        /// failed Init leaves the object usable but not ready.
        /// </summary>
        internal LrsSection(Feature section, BELDERIX.API.Core.Logging.ILogger logger)
        {
            if (section is null) { throw new ArgumentNullException("section can not be null!"); }
            if (section.FeatureClass.Name != "WW_PI_SECTION") { throw new ArgumentException("Expected FeatureClass: WW_PI_SECTION"); }
            this.section = section;
            this.logger = logger;
            Init();
        }

        /// <summary>
        /// Reverses the geometry of every existing axis and swaps each from/to pair (virtual axes
        /// and lengths, heights, end FIDs, section-point FIDs and fitting flags), so a later FidTo
        /// lookup continues from what was the start. LengthWithVirtual and SlopeLength are
        /// direction-free and stay as they are.
        /// </summary>
        internal void Reverse()
        {
            if (!isReady) { return; }

            if (axisSlopeWithoutVirtual != null) { axisSlopeWithoutVirtual.ReverseAxis(); }
            if (axisWithVirtual != null) { axisWithVirtual.ReverseAxis(); }

            if (axisVirtualFrom != null) { axisVirtualFrom.ReverseAxis(); }
            if (axisVirtualTo != null) { axisVirtualTo.ReverseAxis(); }
            // The virtual axes are swapped as well as reversed: after reversal the old "to" link
            // lies at the new start.
            var tempAxis = axisVirtualFrom;
            axisVirtualFrom = axisVirtualTo;
            axisVirtualTo = tempAxis;
            var tempDouble = LengthVirtualFrom;
            LengthVirtualFrom = LengthVirtualTo;
            LengthVirtualTo = tempDouble;

            var tempHeight = StartHeight;
            StartHeight = EndHeight;
            EndHeight = tempHeight;
            var tempFid = FidFrom;
            FidFrom = FidTo;
            FidTo = tempFid;
            tempFid = FidSectionPointFrom;
            FidSectionPointFrom = FidSectionPointTo;
            FidSectionPointTo = tempFid;
            var tempBool = FromPointToSectionPointIsValidForFitting;
            FromPointToSectionPointIsValidForFitting = SectionPointToToPointIsValidForFitting;
            SectionPointToToPointIsValidForFitting = tempBool;
        }

        /// <summary>
        /// Distance is measured along the slope axis, from 0 to SlopeLength.
        /// </summary>
        internal (Point point, string error) CreatePointOnSectionSlope(double distance)
        {
            if (!isReady) { return (null, string.Empty); }
            return CreatePointOnAxis(axisSlopeWithoutVirtual, distance);
        }

        /// <summary>
        /// Unlike the other point methods this one logs any error itself and returns only the
        /// point.
        /// </summary>
        internal Point CreatePointOnSectionWithVirtual(double distance)
        {
            Point p = null;
            if (!isReady) { return p; }
            var tuple = CreatePointOnAxis(axisWithVirtual, distance);
            // A null axis yields an error text, while a failed TryGetPoint yields an empty text,
            // so a null point can arrive here without a warning.
            if (!string.IsNullOrEmpty(tuple.error))
            {
                logger.WriteWarning($"[FID: {section.FID}] - {tuple.error}");
            }
            return tuple.point;
        }

        /// <summary>
        /// Returns an error text when the start had no single link line; a null axis (the link is
        /// not virtual) is reported by CreatePointOnAxis.
        /// </summary>
        internal (Point point, string error) CreatePointOnSectionVirtualFrom(double distance)
        {
            if (!isReady) { return (null, string.Empty); }
            if (!FromPointToSectionPointIsValidForFitting) { return (null, string.Format(BELDERIX.IM.CH.Wastewater.Properties.Resources.LrsSectionMoreThanOneLineAtStart, section.FID)); }
            return CreatePointOnAxis(axisVirtualFrom, distance);
        }

        internal (Point point, string error) CreatePointOnSectionVirtualTo(double distance)
        {
            if (!isReady) { return (null, string.Empty); }
            if (!SectionPointToToPointIsValidForFitting) { return (null, string.Format(BELDERIX.IM.CH.Wastewater.Properties.Resources.LrsSectionMoreThanOneLineAtEnd, section.FID)); }
            return CreatePointOnAxis(axisVirtualTo, distance);
        }

        /// <summary>
        /// Looks up the point at the given measure with zero side offset. A missing axis gives a
        /// null point with an error message, and an out-of-range or failed lookup gives a null
        /// point with an empty message.
        /// </summary>
        private (Point point, string error) CreatePointOnAxis(Axis axis, double distance)
        {
            if (axis is null) { return (null, string.Format(BELDERIX.IM.CH.Wastewater.Properties.Resources.LrsSectionUnableToReadLinesFidInText, section.FID)); }
            Point result = default;
            MathOrientation mathOrientation = default;
            if (!axis.TryGetPoint(distance, 0.0, ref result, ref mathOrientation, null)) { return (null, string.Empty); }
            return (result, string.Empty);
        }

        /// <summary>
        /// Builds the axis for the virtual link at the start. The return value only says whether
        /// the start is usable for fitting, not whether an axis was made.
        /// </summary>
        private bool InitAxisVirtualFrom()
        {

            if (FidSectionPointFrom == 0)
            {
                return true;
            }

            // Exactly one line must run from the from feature to the from section point; zero or
            // several mean the start cannot be fitted.
            var fromLines = lines.Where(l => l.FidStart == FidFrom && l.FidEnd == FidSectionPointFrom).ToList();
            if (fromLines.Count != 1) { return false; }
            var virtualLines = fromLines.Where(l => l.IsVirtual).Select(l => l.Line).ToList();
            // The single link is real rather than virtual: the start is still valid, but no
            // virtual axis or length is set and both stay null and 0.
            if (virtualLines.Count() != 1) { return true; }

            LineString line = virtualLines.First();
            // The virtual axis is measured by its own plain length, so its measures match the
            // drawn geometry.
            LengthVirtualFrom = line.Length;
            axisVirtualFrom = GetAxis(LengthVirtualFrom, virtualLines);
            return true;
        }

        private bool InitAxisVirtualTo()
        {

            if (FidSectionPointTo == 0)
            {
                return true;
            }

            // Mirror of the from case: the single line must start at the to section point and end
            // at the to feature.
            var toLines = lines.Where(l => l.FidEnd == FidTo && l.FidStart == FidSectionPointTo).ToList();
            if (toLines.Count != 1) { return false; }
            var virtualLines = toLines.Where(l => l.IsVirtual).Select(l => l.Line).ToList();
            if (virtualLines.Count() != 1) { return true; }

            LineString line = virtualLines.First();
            LengthVirtualTo = line.Length;
            axisVirtualTo = GetAxis(LengthVirtualTo, virtualLines);
            return true;
        }

        /// <summary>
        /// Requires at least one real line. These lines are concatenated and measured from 0 to
        /// SlopeLength, so SlopeLength must already be set when this runs.
        /// </summary>
        private bool InitAxisSlope()
        {
            List<LineString> slopeLinesWithoutVirtual = lines.Where(l => !l.IsVirtual).Select(l => l.Line).ToList();
            if (slopeLinesWithoutVirtual.Count == 0) { return false; }
            axisSlopeWithoutVirtual = GetAxis(SlopeLength, slopeLinesWithoutVirtual);
            if (axisSlopeWithoutVirtual is null)
            {
                logger.WriteWarning(string.Format(BELDERIX.IM.CH.Wastewater.Properties.Resources.LrsSectionUnableToReadLines, section.FID));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Concatenates every line, virtual ones included, into one axis measured from 0 to
        /// LengthWithVirtual.
        /// </summary>
        private bool InitAxisWithVirtual()
        {
            List<LineString> lineWithVirtual = lines.Select(l => l.Line).ToList();
            if (lineWithVirtual.Count == 0) { return false; }
            axisWithVirtual = GetAxis(LengthWithVirtual, lineWithVirtual);
            if (axisWithVirtual is null)
            {
                logger.WriteWarning(string.Format(BELDERIX.IM.CH.Wastewater.Properties.Resources.LrsSectionUnableToReadLines, section.FID));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Concatenates the lines into one LineString and wraps it in a single segment with ID 1
        /// whose measures run from 0 to the given length. A null result means there were no lines
        /// or the concatenation failed.
        /// </summary>
        private Axis GetAxis(double lenght, List<LineString> lines)
        {
            if (lines is null || lines.Count == 0) { return null; }
            var line = (LineString)ConcatLines(lines);
            if (line is null) { return null; }
            // Uses the tolerance field set while reading the lines.
            Tolerance tolerance = Tolerance.Create(this.tolerance);
            Axis axis = new Axis(calculateSideOffsets: false, (Graph<ISegment>)null);
            double measureStart = 0.0;
            double measureEnd = lenght;
            Segment segment = new Segment(1L, line, tolerance, 2)
            {
                MeasureStart = new DoubleWithTolerance(measureStart, tolerance),
                MeasureEnd = new DoubleWithTolerance(measureEnd, tolerance)
            };
            axis.Segments.Add(segment);
            if (axis.Segments.Count == 0) { return null; }
            return axis;
        }

        /// <summary>
        /// Order matters: the lines must be read before any axis (this also sets the tolerance),
        /// and the heights must be read before the slope axis because SlopeLength depends on them.
        /// An early return leaves isReady false.
        /// </summary>
        private void Init()
        {
            SectionFromToHandler handler = new SectionFromToHandler(section, log4net.LogManager.GetLogger(GetType()));
            FidFrom = section.Attributes["FID_FEATURE_FROM"].ValueLong;
            FidTo = section.Attributes["FID_FEATURE_TO"].ValueLong;
            // A missing section point gives FID 0, which the virtual-axis builders treat as "no
            // link, still valid".
            FidSectionPointFrom = handler.GetSectionPoint(SectionFromTo.From)?.FID ?? 0;
            FidSectionPointTo = handler.GetSectionPoint(SectionFromTo.To)?.FID ?? 0;
            LengthWithVirtual = handler.GetTotalSegmentLength();
            lines = GetLineStringsWithAttr();
            if (lines is null)
            {
                return;
            }
            // The fitting flags are set even if a later step fails, although the point methods
            // check isReady first.
            FromPointToSectionPointIsValidForFitting = InitAxisVirtualFrom();
            SectionPointToToPointIsValidForFitting = InitAxisVirtualTo();
            if (!InitAxisWithVirtual()) { return; }
            bool valueOk = true;
            // A missing INPUT_Z sets StartHeight to 0 and also forces EndHeight to 0 below, even
            // when OUTPUT_Z has a value.
            if (section.Attributes["INPUT_Z"].IsDBNull == true)
            {
                valueOk = false;
                StartHeight = 0.0;
                logger.WriteWarning(string.Format(BELDERIX.IM.CH.Wastewater.Properties.Resources.LrsSectionInputZNotDefined, section.FID));
            }
            else
            {
                StartHeight = section.Attributes["INPUT_Z"].ValueDouble;
            }
            if (section.Attributes["OUTPUT_Z"].IsDBNull == true)
            {
                valueOk = false;
                EndHeight = 0.0;
                logger.WriteWarning(string.Format(BELDERIX.IM.CH.Wastewater.Properties.Resources.LrsSectionOutputZNotDefined, section.FID));
            }
            else if (valueOk)
            {
                // Reached only when both heights are present.
                EndHeight = section.Attributes["OUTPUT_Z"].ValueDouble;
            }
            else
            {
                EndHeight = 0.0;
            }
            // The handler derives the effective length from the two heights; with a missing height
            // both are 0.
            handler.GetVerticalLengthEffectiv(StartHeight, EndHeight, out var length);
            SlopeLength = length;
            if (!InitAxisSlope()) { return; }
            isReady = true;
        }

        /// <summary>
        /// Joins the lines in list order: the first becomes the base Line2D and the rest are
        /// appended by GetConcatenatedWith. GetAxis ensures the list is not empty, so firstLine is
        /// set.
        /// </summary>
        private Geometry ConcatLines(List<LineString> lines)
        {
            List<Line2D> nextLines = new List<Line2D>();
            Line2D firstLine = null;
            bool first = true;
            foreach (LineString line in lines)
            {
                if (first)
                {
                    firstLine = line.ToLine2D();
                    first = false;
                }
                else
                {
                    nextLines.Add(line.ToLine2D());
                }
            }
            // A null result or an exception while building the geometry both log a warning and
            // return null.
            var concated = firstLine.GetConcatenatedWith(nextLines, true);
            if (concated is null)
            {
                logger.WriteWarning(string.Format(BELDERIX.IM.CH.Wastewater.Properties.Resources.LrsSectionUnableToConcatLines, section.FID));
                return null;
            }
            try
            {
                return concated.BuildGeometry();
            }
            catch
            {
                logger.WriteWarning(string.Format(BELDERIX.IM.CH.Wastewater.Properties.Resources.LrsSectionUnableToConcatLines, section.FID));
                return null;
            }
        }

        /// <summary>
        /// Resolves the geometry features of the section through its utility feature class and
        /// stores that class's tolerance as a side effect.
        /// </summary>
        private List<UtilityFeature> GetUtilityFeatures()
        {
            UtilityFeatureClass utilityFeatureClass = UtilityFeatureClassFactory.GetInstance(section);
            var utilityFeatures = utilityFeatureClass.GetUtilityFeaturesFromAttrFeatures(new FeatureList(section));
            tolerance = utilityFeatureClass.GeomFeatureClass.Tolerance;
            return utilityFeatures;
        }

        /// <summary>
        /// Converts each feature into a LineStringWithAttr. Any exception, including a feature that
        /// is not a UtilityLine in the foreach cast, logs a warning and discards the whole list by
        /// returning null.
        /// </summary>
        private List<LineStringWithAttr> GetLineStringsWithAttr()
        {
            List<UtilityFeature> utilityFeatures = GetUtilityFeatures();
            if (utilityFeatures is null) {
                logger.WriteWarning(string.Format(BELDERIX.IM.CH.Wastewater.Properties.Resources.DamageSectionPointSectionGeometriesNotFound, section.FID));
                return null;
            }
            List<LineStringWithAttr> lineStrings = new List<LineStringWithAttr>();
            try
            {
                foreach (UtilityLine utilityLine in utilityFeatures)
                {
                    if (utilityLine != null && utilityLine.Line != null)
                    {
                        var isVirtualVal = utilityLine.GeomFeature.Attributes["ISVIRTUAL"];
                        // A null ISVIRTUAL counts as a real line.
                        var isVirtual = !isVirtualVal.IsDBNull && isVirtualVal.ValueBool;
                        utilityLine.GetStartEndPoints(out var p1, out var p2);
                        // A missing start or end point gives a null FID, which never matches the
                        // FID filters used for the virtual links.
                        lineStrings.Add(new LineStringWithAttr(utilityLine.Line, utilityLine.GeomFeature.FID, p1?.AttrFeature.FID, p2?.AttrFeature.FID, isVirtual));
                    }
                }
            }
            catch
            {
                logger.WriteWarning(string.Format(BELDERIX.IM.CH.Wastewater.Properties.Resources.DamageSectionPointSectionGeometriesNotFound, section.FID));
                return null;
            }
            return lineStrings;
        }
    }
}
