/*
 * Derives a direction flag for a section from the azimuth, in gon, between its line's from and to
 * points. All of the work happens in the constructor. It first uses the exterior points of the
 * first utility line, and falls back on the start and end of a utility line with geometry. It then
 * passes both coordinates to CoordinatePairCalculator and classifies the azimuth. When no utility
 * features or coordinates are found, IsCalcOk stays false and ArrowDir stays 0.
 */
namespace BELDERIX.IM.CH.Wastewater
{
    using System;
    using Autodesk.Map.IM.Data;
    using BELDERIX.IM.API;
    using BELDERIX.IM.API.CoordHelper;
    using Autodesk.Map.IM.Utilities;
    using log4net;
    using Autodesk.Map.IM.Graphic;
    using BELDERIX.IM.CH.Wastewater.Properties;
    using BELDERIX.API.Core.Extensions;

    internal class SectionArrowDirCalulate
    {
        private ILog logger;
        private int arrowDir;
        private bool isCalcOk;

        /// <summary>
        /// Holds 1 for azimuths from 0 to 200 gon and 0 for azimuths from 200.001 to 399.999 gon.
        /// Read it only when IsCalcOk is true.
        /// </summary>
        internal int ArrowDir
        {
            get { return this.arrowDir; }
        }

        internal bool IsCalcOk
        {
            get { return this.isCalcOk; }
        }

        internal SectionArrowDirCalulate(Feature attrFeature, ILog logInstance)
        {
            CoordinatePair coordFrom = null;
            CoordinatePair coordTo = null;
            this.logger = logInstance;

            // get all UtilityFeatures
            UtilityFeature[] utilityFeatures = UtilityFeatureClassFactory.GetInstance(attrFeature).GetUtilityFeatures(attrFeature);
            // With no utility features, the constructor returns and both properties keep their
            // default values.
            if (utilityFeatures.Length == 0)
            {
                return;
            }

            // get excpterior points from UtilityLine
            UtilityPoint utilityPointFrom = null;
            UtilityPoint utilityPointTo = null;
            ((UtilityLine)utilityFeatures[0]).GetExteriorPointsOfLine(ref utilityPointFrom, ref utilityPointTo);

            // if excpterior points not exist, get Points from real line
            if (utilityPointFrom != null && utilityPointTo != null)
            {
                coordFrom = new CoordinatePair(0, utilityPointFrom.Point.X, utilityPointFrom.Point.Y);
                coordTo = new CoordinatePair(1, utilityPointTo.Point.X, utilityPointTo.Point.Y);
            }
            else
            {
                // get UtilityLine
                UtilityLine utilityLine = null;
                // The loop does not break, so the last utility line with geometry supplies the
                // coordinates.
                foreach (UtilityLine utLine in utilityFeatures)
                {
                    if (utLine.Line != null)
                    {
                        utilityLine = utLine;
                    }
                }

                if (utilityLine != null)
                {
                    coordFrom = new CoordinatePair(0, utilityLine.Line.StartPoint.X, utilityLine.Line.StartPoint.Y);
                    coordTo = new CoordinatePair(1, utilityLine.Line.EndPoint.X, utilityLine.Line.EndPoint.Y);
                }
            }

            if (coordFrom != null && coordTo != null)
            {
                CoordinatePairCalculator calculator = new CoordinatePairCalculator(coordFrom, coordTo);
                this.SetArrowDir(calculator.AzimuthGon);
            }
        }

        private void SetArrowDir(double azimuth)
        {
            // Rounding to three decimals makes the bands meet without gaps. For example, 150.2
            // gives 1, 200.0004 rounds to 200.000 and gives 1, and 250 gives 0. A value that
            // rounds above 399.999, such as 399.9996 rounding to 400.000, or any negative value,
            // leaves IsCalcOk false.
            double azimuthRounded = Math.Round(azimuth, 3);
            double maxUpstream = 399.999;
            double minDownstream = 200 + 0.001;
            double maxDownstream = 200;
            double minUpstream = 0;

            if (azimuthRounded >= minUpstream && azimuthRounded <= maxDownstream)
            {
                this.arrowDir = 1;
                this.isCalcOk = true;
            }
            else if (azimuthRounded >= minDownstream && azimuthRounded <= maxUpstream)
            {
                this.arrowDir = 0;
                this.isCalcOk = true;
            }
            else
            {
                this.isCalcOk = false;
            }
        }
    }
}
