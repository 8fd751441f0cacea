/*
 * Takes a section's attribute feature, finds the points where the section starts and ends, and
 * turns their attributes into display strings and numbers. The constructor does every lookup once
 * and stores the results in fields: the utility features of the section, the first of them as the
 * section line, the line's 2D end points, the points named by FID_FEATURE_FROM and FID_FEATURE_TO,
 * and any WW_PO_SE_SECTION_P features that link the section to those points. Every other method
 * reads these fields and never refreshes them. The length and slope helpers sum the lines held in
 * fUtilitys, and can skip lines flagged ISVIRTUAL.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.GDOUtilities;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Utilities;
using BELDERIX.API.Core.Extensions;
using BELDERIX.IM.API.CoordHelper;
using BELDERIX.IM.CH.Wastewater.Properties;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
    /// <summary>
    /// Encapsulates the information from the utility points in a section initial and final
    /// </summary>
    internal class SectionFromToHandler
    {
        /// <summary>
        /// Used only by IsConstructionLine, to log a warning when a line has no start or end point.
        /// </summary>
        private ILog logger;

        #region Sections from GraphicFeatures
        /// <summary>
        /// The LINE of the Section
        /// </summary>
        private UtilityLine fUtilLine;
        /// <summary>
        /// The POINT from which this Section originates (in 2D)
        /// </summary>
        private UtilityPoint sUtilPoint;
        /// <summary>
        /// The POINT to which this Section ends (in 2D)
        /// </summary>
        private UtilityPoint eUtilPoint;
        /// <summary>
        /// The POINT from which this Section originates (in 3D)
        /// </summary>
        private UtilityPoint sFidPoint;
        /// <summary>
        /// The POINT to which this Section ends (in 3D)
        /// </summary>
        private UtilityPoint eFidPoint;
        /// <summary>
        /// The POINT from which this Section originates
        /// </summary>
        private UtilityPoint sectionPointFrom;
        /// <summary>
        /// The POINT to which this Section ends
        /// </summary>
        private UtilityPoint sectionPointTo;
        /// <summary>
        /// All utility features of the section's attribute feature. The first one becomes
        /// fUtilLine; the length, vertex and construction helpers treat every entry as a
        /// UtilityLine.
        /// </summary>
        private UtilityFeature[] fUtilitys;
        /// <summary>
        /// Feature class name used in two places: to look up the section-point features in the
        /// constructor, and to recognise section-point ends in IsConstructionLine.
        /// </summary>
        private const string FCNAME_SECTIONPOINT = "WW_PO_SE_SECTION_P";
        #endregion

        #region Properties
        /// <summary>
        /// Each Is* property reports whether the constructor resolved the matching point. Public
        /// getters check these before they read a point, and return the no-value resource when it
        /// is missing.
        /// </summary>
        internal bool IsUtilStartPoint
        {
            get { return sUtilPoint != null; }
        }
        internal bool IsUtilEndPoint
        {
            get { return eUtilPoint != null; }
        }
        internal bool IsFidStartPoint
        {
            get { return sFidPoint != null; }
        }
        internal bool IsFidEndPoint
        {
            get { return eFidPoint != null; }
        }
        internal bool IsSectionPointFrom
        {
            get { return sectionPointFrom != null; }
        }
        internal bool IsSectionPointTo
        {
            get { return sectionPointTo != null; }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SectionFromToHandler"/> class.
        /// </summary>
        /// <param name="attrFeature">The attribute feature.</param>
        internal SectionFromToHandler(Feature attrFeature, ILog logInstance)
        {
            // The logger must be set before any other method runs, because IsConstructionLine logs
            // through it.
            logger = logInstance;
            var fUtilClass = UtilityFeatureClassFactory.GetInstance(attrFeature);
            // Every later step uses this array. The length helpers sum it, and
            // GetVerticesFromSection orders it.
            fUtilitys = fUtilClass.GetUtilityFeatures(attrFeature);

            /* 2D */
            fUtilLine = fUtilitys.FirstOrDefault() as UtilityLine;
            // Fills sUtilPoint and eUtilPoint from the geometric ends of the first line. Either
            // one can stay null.
            if (fUtilLine != null) { fUtilLine.GetExteriorPointsOfLine(ref sUtilPoint, ref eUtilPoint); }
            // If the first utility feature is not a line, every point field stays null. All Is*
            // properties then return false, and the string getters return the no-value resource.
            if (fUtilLine == null) { return; }

            /* 3D */
            if (fUtilLine.AttrFeature.Attributes["FID_FEATURE_FROM"].ValueLong > 0)
            {
                // A positive FID_FEATURE_FROM names the 3D start feature. Zero or a negative value
                // leaves sFidPoint null.
                var startfid = fUtilLine.AttrFeature.Attributes["FID_FEATURE_FROM"].ValueLong;
                // When the 2D start point already is the referenced feature, it is reused and no
                // database lookup is needed.
                if (this.IsUtilStartPoint && sUtilPoint.AttrFeature.FID == startfid)
                {
                    sFidPoint = sUtilPoint;
                }
                else
                {
                    // Otherwise the feature is fetched by FID across the connection's feature
                    // classes.
                    IEnumerable<Feature> startFeatures =
                        fUtilClass.Connection.FeatureClasses.GetFeatures(new[] { startfid }, true);
                    Feature startFidFeature = null;
                    // Only an unambiguous result is used. Zero matches or several matches leave
                    // sFidPoint null.
                    if (startFeatures.Count() == 1)
                    {
                        startFidFeature = startFeatures.First();
                    }
                    if (startFidFeature != null)
                    {
                        var fidFeatureFromUtilityFeatureClass = UtilityFeatureClassFactory.GetInstance(startFidFeature);
                        if (fidFeatureFromUtilityFeatureClass != null)
                        {
                            var fromFidUtilityPoints = fidFeatureFromUtilityFeatureClass.GetUtilityFeatures(startFidFeature);
                            // The feature must map to exactly one utility feature. The 'as' cast
                            // leaves sFidPoint null if that feature is not a point.
                            if (fromFidUtilityPoints.Length == 1)
                            {
                                var uPoint = fromFidUtilityPoints[0];
                                sFidPoint = uPoint as UtilityPoint;
                            }
                        }
                    }
                }
            }
            // Same resolution as for the start, driven by FID_FEATURE_TO and filling eFidPoint.
            if (fUtilLine.AttrFeature.Attributes["FID_FEATURE_TO"].ValueLong > 0)
            {
                var endfid = fUtilLine.AttrFeature.Attributes["FID_FEATURE_TO"].ValueLong;
                // Reuses the 2D end point when its FID matches, so no lookup is needed.
                if (this.IsUtilEndPoint && eUtilPoint.AttrFeature.FID == endfid)
                {
                    eFidPoint = eUtilPoint;
                }
                else
                {
                    // Fetches the referenced end feature by FID. As for the start, only a single
                    // match is accepted.
                    IEnumerable<Feature> endFeatures = fUtilClass.Connection.FeatureClasses.GetFeatures(new[] { endfid }, true);
                    Feature endFidFeature = null;
                    if (endFeatures.Count() == 1)
                    {
                        endFidFeature = endFeatures.First();
                    }
                    if (endFidFeature != null)
                    {
                        var endureUtilityFeatureClass = UtilityFeatureClassFactory.GetInstance(endFidFeature);
                        if (endureUtilityFeatureClass != null)
                        {
                            var startFidUtilityPoints = endureUtilityFeatureClass.GetUtilityFeatures(endFidFeature);
                            if (startFidUtilityPoints.Length == 1)
                            {
                                var uPoint = startFidUtilityPoints[0];
                                eFidPoint = uPoint as UtilityPoint;
                            }
                        }
                    }
                }
            }
            /* Section points */
            var sectionPoints = fUtilClass.Connection.FeatureClasses[FCNAME_SECTIONPOINT];
            // A section point is looked up only when the 3D start point is known, because its FID
            // is part of the filter.
            if (sectionPoints != null && this.IsFidStartPoint)
            {
                try
                {
                    long sSectionID = fUtilLine.AttrFeature.FID;
                    long sPointID = sFidPoint.AttrFeature.FID;
                    // The filter combines the section line's FID and the start point's FID. For
                    // example, section 501 and point 77 give "FID_SECTION = 501 and FID_FEATURE =
                    // 77".
                    var sectionPointFrom = sectionPoints.GetFeatures(
                        "FID_SECTION = " + sSectionID + " and FID_FEATURE = " + sPointID);
                    // Only a single matching row is used. No match, or several, leaves the field
                    // null.
                    if (sectionPointFrom.Count == 1)
                    {
                        // there is a part in this section, maybe a node part. take this to commit into the upcoming section
                        var uCls = UtilityFeatureClassFactory.GetInstance(sectionPointFrom[0]);
                        // The local variable has the same name as the field, so 'this.' is needed
                        // to store the result in the field.
                        this.sectionPointFrom = uCls.GetUtilityFeaturesFromAttrFeatures(new List<Feature>() { sectionPointFrom[0] }).FirstOrDefault() as UtilityPoint;
                    }
                }
                catch { /* do nothing, since there might not be a section-split-point */}
            }
            // Same lookup for the end side, keyed on the 3D end point's FID.
            if (sectionPoints != null && this.IsFidEndPoint)
            {

                try
                {
                    long eSectionID = fUtilLine.AttrFeature.FID;
                    long ePointID = eFidPoint.AttrFeature.FID;
                    var sectionPointTo = sectionPoints.GetFeatures(
                        "FID_SECTION = " + eSectionID + " and FID_FEATURE = " + ePointID);
                    if (sectionPointTo.Count == 1)
                    {
                        // there is a part in this section, maybe a node part. take this to commit into the upcoming section
                        var uCls = UtilityFeatureClassFactory.GetInstance(sectionPointTo[0]);
                        this.sectionPointTo = uCls.GetUtilityFeaturesFromAttrFeatures(new List<Feature>() { sectionPointTo[0] }).FirstOrDefault() as UtilityPoint;
                    }
                }
                catch { /* do nothing, since there might not be a section-split-point */}
            }
        }

        /// <summary>
        /// Gets the information string.
        /// </summary>
        internal string GetInfoString(SectionFromTo secFromTo)
        {
            // From and To map to the points resolved through FID_FEATURE_FROM/TO, not to the
            // line's 2D end points.
            switch (secFromTo)
            {
                case SectionFromTo.From:
                    // A missing point yields the no-value resource text instead of an empty
                    // string.
                    if (!this.IsFidStartPoint) { return Resources.DlgPiLabelInfoNoValue; }
                    return GetInfo(ref this.sFidPoint);
                case SectionFromTo.To:
                    if (!this.IsFidEndPoint) { return Resources.DlgPiLabelInfoNoValue; }
                    return GetInfo(ref this.eFidPoint);
                default: return Resources.DlgPiLabelInfoNoValue;
            }
        }

        /// <summary>
        /// Gets the information string of the section point.
        /// </summary>
        internal string GetSectionPointString(SectionFromTo secFromTo)
        {
            switch (secFromTo)
            {
                case SectionFromTo.From:
                    if (!this.IsSectionPointFrom) { return Resources.DlgPiLabelInfoNoValue; }
                    return GetInfo(ref this.sectionPointFrom);
                case SectionFromTo.To:
                    if (!this.IsSectionPointTo) { return Resources.DlgPiLabelInfoNoValue; }
                    return GetInfo(ref this.sectionPointTo);
                default: return Resources.DlgPiLabelInfoNoValue;
            }
        }

        /// <summary>
        /// Gets the information.
        /// </summary>
        private string GetInfo(ref UtilityPoint uPoint)
        {
            // The no-value resource is the result whenever the point is null.
            string info = Resources.DlgPiLabelInfoNoValue;
            if (uPoint != null)
            {
                StringBuilder sb = new StringBuilder();
                // The text has three lines: "DESIGNATION (FID)", the feature class caption, and
                // REF_Z. For example, REF_Z 412.5 shows as "412.500", followed by the resource
                // suffix for metres above sea level.
                sb.AppendLine(uPoint.AttrFeature.Attributes["DESIGNATION"].ValueString + " (" + uPoint.AttrFeature.FID.ToString() + ")");
                sb.AppendLine(uPoint.AttrFeature.FeatureClass.Caption);
                sb.AppendLine(uPoint.AttrFeature.Attributes["REF_Z"].ValueDouble.ToString("#,##0.000") + Resources.SectionFromToHandlerGetInfoMetersOverSea);
                info = sb.ToString();
            }
            return info;
        }

        /// <summary>
        /// Gets the coordinate string.
        /// </summary>
        internal string GetCoordString(SectionFromTo secFromTo)
        {
            switch (secFromTo)
            {
                case SectionFromTo.From:
                    if (!this.IsFidStartPoint) { return Resources.DlgPiLabelInfoNoValue; }
                    return GetCoord(ref sFidPoint);
                case SectionFromTo.To:
                    if (!this.IsFidEndPoint) { return Resources.DlgPiLabelInfoNoValue; }
                    return GetCoord(ref eFidPoint);
                default:
                    return Resources.DlgPiLabelInfoNoValue;
            }
        }

        /// <summary>
        /// Gets the coord.
        /// </summary>
        private string GetCoord(ref UtilityPoint uPoint)
        {
            // -1 marks "no coordinate". It also fails the positive check below, so a point without
            // geometry shows the no-value text.
            double x = -1;
            double y = -1;
            // uPoint itself is not checked for null here. The public caller checks the Is*
            // property first.
            if (uPoint.Point != null)
            {
                x = uPoint.Point.X;
                y = uPoint.Point.Y;
            }
            // Only strictly positive coordinates are shown. A zero or negative X or Y gives the
            // no-value text.
            if (x > 0 && y > 0)
            {
                // Formats the coordinates as "X/Y" with three decimals and group separators. For
                // example, 2600000.5 and 1200000.25 give "2,600,000.500/1,200,000.250" in a
                // culture that groups digits with commas.
                return x.ToString("#,#.000") + "/" + y.ToString("#,#.000");
            }
            else
                return Resources.DlgPiLabelInfoNoValue;
        }

        /// <summary>
        /// Gets the depth string.
        /// </summary>
        internal string GetDepthString(SectionFromTo secFromTo)
        {
            switch (secFromTo)
            {
                case SectionFromTo.From:
                    if (!this.IsFidStartPoint) { return Resources.DlgPiLabelInfoNoValue; }
                    return GetDepthString(ref this.sFidPoint);
                case SectionFromTo.To:
                    if (!this.IsFidEndPoint) { return Resources.DlgPiLabelInfoNoValue; }
                    return GetDepthString(ref this.eFidPoint);
                default: return Resources.DlgPiLabelInfoNoValue;
            }
        }

        /// <summary>
        /// Gets the depth string.
        /// </summary>
        private string GetDepthString(ref UtilityPoint uPoint)
        {
            // The value is formatted only when FeatureHelper reports success. A failed read keeps
            // the no-value text.
            string depthString = Resources.DlgPiLabelInfoNoValue;
            double value;
            if (GetDouble(ref uPoint, "DEPTH", out value))
            {
                depthString = value.ToString("#,##0.000");
            }
            return depthString;
        }

        /// <summary>
        /// Gets the deepest height of the inside.
        /// </summary>
        internal string GetBottomElevationString(SectionFromTo secFromTo)
        {
            switch (secFromTo)
            {
                case SectionFromTo.From:
                    if (!this.IsFidStartPoint) { return Resources.DlgPiLabelInfoNoValue; }
                    return GetBottomElevationString(ref this.sFidPoint);
                case SectionFromTo.To:
                    if (!this.IsFidEndPoint) { return Resources.DlgPiLabelInfoNoValue; }
                    return GetBottomElevationString(ref this.eFidPoint);
                default: return Resources.DlgPiLabelInfoNoValue;
            }
        }

        /// <summary>
        /// Gets the deepest height of the inside.
        /// </summary>
        private string GetBottomElevationString(ref UtilityPoint uPoint)
        {
            string bottomElevationString = Resources.DlgPiLabelInfoNoValue;
            double value;
            if (GetDouble(ref uPoint, "BOTTOM_ELEVATION", out value))
            {
                bottomElevationString = value.ToString("#,##0.000");
            }
            return bottomElevationString;
        }

        /// <summary>
        /// Returns true only when the 3D point exists and DEPTH could be read. If the point is
        /// missing, value stays -1; if the read fails, value is whatever the helper wrote.
        /// </summary>
        internal bool GetDepth(SectionFromTo secFromTo, out double value)
        {
            bool success = false;
            value = -1;
            switch (secFromTo)
            {
                case SectionFromTo.From:
                    if (this.IsFidStartPoint && GetDouble(ref this.sFidPoint, "DEPTH", out value))
                    {
                        success = true;
                    }
                    break;
                case SectionFromTo.To:
                    if (this.IsFidEndPoint && GetDouble(ref this.eFidPoint, "DEPTH", out value))
                    {
                        success = true;
                    }
                    break;
            }
            return success;
        }

        /// <summary>
        /// Same pattern as GetDepth, reading BOTTOM_ELEVATION from the resolved 3D point.
        /// </summary>
        internal bool GetBottomElevation(SectionFromTo secFromTo, out double value)
        {
            bool success = false;
            value = -1;
            switch (secFromTo)
            {
                case SectionFromTo.From:
                    if (this.IsFidStartPoint && GetDouble(ref this.sFidPoint, "BOTTOM_ELEVATION", out value))
                    {
                        success = true;
                    }
                    break;
                case SectionFromTo.To:
                    if (this.IsFidEndPoint && GetDouble(ref this.eFidPoint, "BOTTOM_ELEVATION", out value))
                    {
                        success = true;
                    }
                    break;
            }
            return success;
        }

        /// <summary>
        /// Same pattern as GetDepth, reading REF_Z from the resolved 3D point.
        /// </summary>
        internal bool GetRefZ(SectionFromTo secFromTo, out double value)
        {
            bool success = false;
            value = -1;
            switch (secFromTo)
            {
                case SectionFromTo.From:
                    if (this.IsFidStartPoint && GetDouble(ref this.sFidPoint, "REF_Z", out value))
                    {
                        success = true;
                    }
                    break;
                case SectionFromTo.To:
                    if (this.IsFidEndPoint && GetDouble(ref this.eFidPoint, "REF_Z", out value))
                    {
                        success = true;
                    }
                    break;
            }
            return success;
        }

        /// <summary>
        /// Gets the double.
        /// </summary>
        /// <param name="uPoint">The u point.</param>
        /// <param name="value">The value.</param>
        private bool GetDouble(ref UtilityPoint uPoint, string attrName, out double value)
        {
            // Precondition: uPoint must not be null. Every caller checks the matching Is* property
            // first, or guards with a short-circuit &&.
            return FeatureHelper.GetDoubleValue(uPoint.AttrFeature, attrName, out value);
        }

        /// <summary>
        /// Gets the Feature.
        /// </summary>
        internal Feature GetFeature(SectionFromTo secFromTo)
        {
            // Returns the attribute feature of the 3D point, or null when the point was not
            // resolved.
            switch (secFromTo)
            {
                case SectionFromTo.From:
                    if (this.sFidPoint != null)
                        return this.sFidPoint.AttrFeature;
                    break;
                case SectionFromTo.To:
                    if (this.eFidPoint != null)
                        return this.eFidPoint.AttrFeature;
                    break;
            }
            return null;
        }

        /// <summary>
        /// Gets the utility point.
        /// </summary>
        internal UtilityPoint GetUtilityPoint(SectionFromTo secFromTo)
        {
            // Unlike most getters, this returns the 2D geometric end points and not the
            // FID-referenced ones. It can return null.
            switch (secFromTo)
            {
                case SectionFromTo.From:
                    return this.sUtilPoint;
                case SectionFromTo.To:
                    return this.eUtilPoint;
            }
            return null;
        }

        /// <summary>
        /// Returns the attribute feature of the section point found in the constructor, or null
        /// when none was found.
        /// </summary>
        internal Feature GetSectionPoint(SectionFromTo secFromTo)
        {
            switch (secFromTo)
            {
                case SectionFromTo.From:
                    // The null-conditional operator turns a missing section point into a null
                    // result.
                    return this.sectionPointFrom?.AttrFeature;
                case SectionFromTo.To:
                    return this.sectionPointTo?.AttrFeature;
            }
            return null;
        }

        /// <summary>
        /// Gets the coordinates from the section in chronological order 
        /// </summary>
        internal bool GetVerticesFromSection(out Dictionary<int, CoordinatePair> coordDict)
        {
            // Orders the section's lines geometrically, so that the vertex numbering follows the
            // line from start to end.
            var ordered = UtilityLine.OrderLinesGeometrically(this.fUtilitys);
            coordDict = new Dictionary<int, CoordinatePair>();
            var lpointList = new List<LinePoint>();
            int cnt = 0;
            if (ordered.Length > 0)
            {
                for (int i = 0; i < ordered.Length; i++)
                {
                    // Walks each line's vertices in geometry order.
                    foreach (var lp in (ordered[i].GeomFeature.Geometry as LineString) ?? null)
                    {
                        // Skips a vertex that compares equal, by ==, to one already collected.
                        // This keeps the endpoint shared by two consecutive lines from being
                        // counted twice when the comparison matches.
                        if (!lpointList.Exists(x => x == lp))
                        {
                            // Keys run from 0 without gaps. For example, lines with 3 and 2
                            // vertices that share one give keys 0 to 3.
                            CoordinatePair cPair = new CoordinatePair(cnt, lp.X, lp.Y);
                            coordDict.Add(cnt, cPair);
                            lpointList.Add(lp);
                            cnt++;
                        }
                    }
                }
            }
            // True only when at least one vertex was collected. The dictionary is still returned,
            // empty, on false.
            if (coordDict.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns false only when both start points exist and their FIDs differ, meaning
        /// FID_FEATURE_FROM names a different feature than the line's geometric start. A missing
        /// point counts as valid.
        /// </summary>
        internal bool IsStartFidUtilPointValid()
        {
            // When either point is missing, there is nothing to compare, so the check passes.
            if (this.sUtilPoint == null || this.sFidPoint == null)
            {
                return true;
            }
            if (this.sUtilPoint.AttrFeature.FID == this.sFidPoint.AttrFeature.FID)
                return true;
            return false;
        }
        /// <summary>
        /// End-side counterpart of IsStartFidUtilPointValid, comparing eUtilPoint with eFidPoint.
        /// </summary>
        internal bool IsEndFidUtilPointValid()
        {
            if (this.eUtilPoint == null || this.eFidPoint == null)
            {
                return true;
            }
            if (this.eUtilPoint.AttrFeature.FID == this.eFidPoint.AttrFeature.FID)
                return true;
            return false;
        }

        /// <summary>
        /// Get FID from first (2d) Utility Point 
        /// </summary>
        internal long GetFIDUtilityFrom()
        {
            if (!this.IsUtilStartPoint)
                return -1;
            return this.sUtilPoint.AttrFeature.FID;
        }

        /// <summary>
        /// Get FID from last (2d) Utility Point  
        /// </summary>
        internal long GetFIDUtilityTo()
        {
            if (!this.IsUtilEndPoint)
                return -1;
            return this.eUtilPoint.AttrFeature.FID;
        }

        /// <summary>
        /// Combines the total plan length with the height difference by Pythagoras. For example, 40
        /// m plan length and a 3 m drop give √(1600 + 9) ≈ 40.112.
        /// </summary>
        internal bool GetVerticalLengthTotal(double inHeigth, double outHeigth, out double length)
        {
            length = GetLengthTotal();
            if (!BELDERIX.API.Core.Extensions.DoubleExtensions.EqualsZero(length))
            {
                // Squaring makes the order of inHeigth and outHeigth irrelevant to the result.
                length = Math.Sqrt(Math.Pow(length, 2) + Math.Pow(inHeigth - outHeigth, 2));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Slope in per mille, computed over the length the caller supplies. For example, heights
        /// 412.5 and 412.2 over 60 m give 0.3 / 60 × 1000 = 5. The slope is positive when the
        /// inflow end is higher.
        /// </summary>
        internal bool GetVerticalSlopeTotal(double inHeigth, double outHeigth, double totLength, out double slope)
        {
            slope = 0;
            if (!totLength.EqualsZero())
            {
                // Stays 0 and returns false when totLength counts as zero, which prevents a
                // division by zero.
                slope = (inHeigth - outHeigth) / totLength * 1000;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same as GetVerticalLengthTotal, but uses only the non-virtual lines.
        /// </summary>
        internal bool GetVerticalLengthEffectiv(double inHeigth, double outHeigth, out double length)
        {
            length = GetLengthTotal(false);
            if (!BELDERIX.API.Core.Extensions.DoubleExtensions.EqualsZero(length))
            {
                length = Math.Sqrt(Math.Pow(length, 2) + Math.Pow(inHeigth - outHeigth, 2));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Unlike GetVerticalSlopeTotal, this computes the plan length itself, from non-virtual
        /// lines only, and divides by that plan length rather than a 3D length.
        /// </summary>
        internal bool GetVerticalSlopeEffectiv(double inHeigth, double outHeigth, out double slope)
        {
            slope = 0;
            var length = GetLengthTotal(false);
            if (!length.EqualsZero())
            {
                slope = (inHeigth - outHeigth) / length * 1000;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the length of the effecitve section
        /// </summary>
        internal double GetEffecitveSegmentLength()
        {
            // Sums only the lines whose ISVIRTUAL is not true.
            return GetLengthTotal(false);
        }

        /// <summary>
        /// returns the total length of the section
        /// </summary>
        internal double GetTotalSegmentLength()
        {
            // Sums every line of the section, virtual ones included.
            return GetLengthTotal(true);
        }

        /// <summary>
        /// Gets the length total.
        /// </summary>
        private double GetLengthTotal(bool total = true)
        {
            // Example: lines of 20, 15 (virtual) and 25 m give 60 for total and 45 for effective.
            double length = 0;
            if (total)
            {
                // The foreach casts each entry to UtilityLine.
                foreach (UtilityLine fUtilLine in fUtilitys)
                {
                    length += fUtilLine.Line.Length;
                }
            }
            else
            {
                // Virtual lines are skipped. A DBNull ISVIRTUAL counts as not virtual.
                foreach (UtilityLine fUtilLine in fUtilitys)
                {
                    if (!IsVirtualLine(fUtilLine))
                    { length += fUtilLine.Line.Length; }
                }
            }
            return length;
        }

        /// <summary>
        /// Returns one pair per line, in fUtilitys order. The flag comes from IsConstructionLine
        /// and the feature is the line's geometry feature.
        /// </summary>
        internal IEnumerable<Tuple<bool, Feature>> GetAllGeomFeaturesWithIsConstructionValue()
        {
            List<Tuple<bool, Feature>> list = new List<Tuple<bool, Feature>>();
            foreach (UtilityLine uLine in fUtilitys)
            {
                Tuple<bool, Feature> tuple = new Tuple<bool, Feature>(this.IsConstructionLine(uLine), uLine.GeomFeature);
                list.Add(tuple);
            }
            return list;
        }

        /// <summary>
        /// Checks whether or not the wisted utility line is a construction or a workline 
        /// and returns the results as a boolean value: 
        /// - "true" if the list of the fUtilLines contains a utility line (other line: network full or network initial) that represents a construction
        /// - "false"  in all other cases
        /// </summary>
        internal bool IsConstructionLine(UtilityLine utilityLine)
        {
            // get the start and stop point from the 'given' line
            UtilityPoint start, stop;
            // Uses the line's own start and stop points, not the section's resolved points.
            utilityLine.GetStartEndPoints(out start, out stop);
            // A line without both end points cannot be classified, so it is logged by FID and
            // treated as not construction.
            if (start==null || stop == null)
            {
                logger.WarnFormat(Properties.Resources.norlavan10010msg, utilityLine.AttrFeature.FID);
                return false;
            }
            // Analyse this section mathematically ///// 
            // example: 
            //  point A (sectionpoint)
            //  point B
            //  point C 
            // and the following sectionsparts:
            //      AB (work)
            //      BC (network_full)
            // then 
            //  - section points are A and B
            // then 
            //  - start: A & end: B => work (1)
            //  - start: B & end: C => network (2)
            //       OR
            //  - start: C & end: B => network (3)
            //  - start: B & end: A => work (4)
            //  in order to have a 'work'-section, the endpoints are not allowed to be network points! 
            //  which means that if A and B are network-points the A-AB-B styled sections will { be work } and the B-BC-C styled sections { be network} (1)
            // & if A and B are both work-points the A-B-C styled section will { be work } (3)            
            if (start.AttrFeature.FeatureClass.Name == Wastewater.Functions.SectionFromToHandler.FCNAME_SECTIONPOINT)
            {
                // The result is true only when one end is a section point whose FID_FEATURE names
                // the feature at the other end. A section-point start with an unrelated stop falls
                // through to the false at the bottom.
                if (stop.AttrFeature.FeatureClass.Name == Wastewater.Functions.SectionFromToHandler.FCNAME_SECTIONPOINT)
                { return false; }// network => curcuit completley built
                else if (stop.AttrFeature.FID.Equals(start.AttrFeature.Attributes["FID_FEATURE"].ValueLong))
                { return true; } // work => curcuit completley planned (2 or 4)
            }
            else if (stop.AttrFeature.FeatureClass.Name == Wastewater.Functions.SectionFromToHandler.FCNAME_SECTIONPOINT)
            {
                // Mirror of the case above, for a line whose stop end is the section point.
                if (start.AttrFeature.FID.Equals(stop.AttrFeature.Attributes["FID_FEATURE"].ValueLong))
                { return true; }            
            }          
            else { return false; }

            // fallback
            return false;
        }

        /// <summary>
        /// The flag is read from the geometry feature, not the attribute feature.
        /// </summary>
        internal bool IsVirtualLine(UtilityLine utilityLine)
        {
            var iv = utilityLine.GeomFeature.Attributes["ISVIRTUAL"];
            // A missing (DBNull) value counts as not virtual.
            if (iv.IsDBNull) { return false; }
            return iv.ValueBool;
        }

        internal bool SectionContainsPoint(long fidPoint)
        {
            // get section
            var fSection = fUtilLine.AttrFeature;
            // Rebuilds the utility lines from the section's attribute feature here, instead of
            // reusing fUtilitys.
            var sectionuFeatureClass = UtilityFeatureClassFactory.GetInstance(fSection);
            var uLines = sectionuFeatureClass.GetUtilityFeaturesFromAttrFeatures(new FeatureList(fSection));
            foreach (UtilityLine uLine in uLines)
            {
                if (uLine != null)
                {
                    UtilityPoint start, end;
                    uLine.GetStartEndPoints(out start, out end);
                    // A null end is mapped to long.MinValue, so it never matches a real FID. Only
                    // the two ends of each line are checked, not its inner vertices.
                    if ((start?.AttrFeature.FID ?? long.MinValue) == fidPoint || (end?.AttrFeature.FID ?? long.MinValue) == fidPoint)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds a name from the two 3D points' designations. For example, "A12" and "A13" give
        /// "A12-A13".
        /// </summary>
        internal bool GetSectionDesignation(out string newName)
        {
            newName = string.Empty;
            string iDes = string.Empty;
            string oDes = string.Empty;
            // Both 3D points must be resolved. Otherwise newName stays empty and false is
            // returned.
            if (!this.IsFidStartPoint || !this.IsFidEndPoint)
                return false;
            // A DBNull designation on either end also aborts, with newName still empty.
            if (!this.sFidPoint.AttrFeature.Attributes["DESIGNATION"].IsDBNull)
                iDes = this.sFidPoint.AttrFeature.Attributes["DESIGNATION"].ValueString;
            else return false;
            if (!this.eFidPoint.AttrFeature.Attributes["DESIGNATION"].IsDBNull)
                oDes = this.eFidPoint.AttrFeature.Attributes["DESIGNATION"].ValueString;
            else return false;
            // The start designation comes first, joined to the end designation by a hyphen.
            newName = iDes + "-" + oDes;
            return true;
        }
    }
}
