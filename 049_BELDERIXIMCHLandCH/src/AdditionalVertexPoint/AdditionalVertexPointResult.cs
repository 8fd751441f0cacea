/*
 * Holds the outcome of one vertex check: the feature id, a status and the vertices found on only
 * one side.
 */
namespace BELDERIX.IM.CH.LandCH.AdditionalVertexPoint
{
    using System.Collections.Generic;

    internal enum AdditionalVertexPointStatus
    {
        /// <summary>
        /// Status starts as NotChecked; the finder sets every other value.
        /// </summary>
        NoAdditionalVerticeFound,
        NotChecked,
        AdditionalVerticeTsurFound,
        AdditionalVerticeLineFound,
        NoTsurError,
        NoGeometrieError,
        VerticeTsurError,
        VerticeLineError,
        VerticeUnknownPositionError
    }

    internal class AdditionalVertexPointResult
    {
        internal long Fid { get; private set; }

        internal AdditionalVertexPointStatus Status { get; private set; } = AdditionalVertexPointStatus.NotChecked;

        /// <summary>
        /// Results built without a point list keep this empty list, so callers can always enumerate
        /// AdditionalPoints.
        /// </summary>
        internal List<CoordinatePairWithTextValue> AdditionalPoints { get; private set; } = new List<CoordinatePairWithTextValue>();

        public AdditionalVertexPointResult(long fid, AdditionalVertexPointStatus status)
        {
            this.Fid = fid;
            this.Status = status;
        }

        public AdditionalVertexPointResult(long fidTsur, AdditionalVertexPointStatus status, List<CoordinatePairWithTextValue> additionalPoints)
        {
            this.Fid = fidTsur;
            this.Status = status;
            // The caller's list reference is stored as given.
            this.AdditionalPoints = additionalPoints;
        }
    }
}
