namespace BELDERIX.LM.SO.Kantonskit.CalculateJobSegments
{
    /// <summary>
    /// A piece of LM_IS_ESTATE_OLDNEW (old/new real estate intersection) with its area and the
    /// corrected area the rounding difference gives it.
    /// </summary>
    internal sealed class OldNewSegement
    {
        internal OldNewSegement(long segmentFid, double area)
        {
            SegemntFid = segmentFid;
            Area = area;
            CorrectionArea = area;
        }

        internal long SegemntFid { get; }

        internal double Area { get; }

        internal double CorrectionArea { get; private set; }

        /// <summary>Pieces that round to no whole unit (slivers) take no share of the difference.</summary>
        internal bool IsAviableForCorrection => Area >= 0.5;

        internal bool HasCorrection { get; private set; }

        internal void SetCorrectionArea(double area)
        {
            CorrectionArea = area;
            HasCorrection = true;
        }
    }
}
