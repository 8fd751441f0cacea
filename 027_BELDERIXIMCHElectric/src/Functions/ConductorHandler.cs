using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Utilities;
using log4net;

namespace BELDERIX.IM.CH.Electric.Functions
{
    /// <summary>
    /// The geometry of a conductor (its lines joined into one) and the point features at its start
    /// and its end.
    /// </summary>
    public class ConductorHandler
    {
        private readonly Feature conductor;
        private readonly ILog logger;
        private readonly UtilityPoint startPoint;
        private readonly UtilityPoint endPoint;
        private Geometry concatedLine;

        public ConductorHandler(Feature conductor, ILog logger)
        {
            this.conductor = conductor;
            this.logger = logger;
            UtilityLine.GetExteriorPointsOfLine(conductor, out startPoint, out endPoint);
        }

        /// <summary>
        /// The conductor's lines joined into one line; null when it has none.
        /// </summary>
        internal Geometry GetConcatedLineGeometry()
        {
            if (concatedLine == null)
            {
                var lines = UtilityFeatureClassFactory.GetInstance(conductor)?.GetUtilityFeatures(conductor)
                    .Select(u => u.GeomFeature.Geometry).ToList() ?? new List<Geometry>();
                concatedLine = ConcatLineHelper.ConcatLines(lines, logger);
            }
            return concatedLine;
        }

        /// <summary>
        /// The length of the joined line (0 without one).
        /// </summary>
        internal double GetLineLength() => (GetConcatedLineGeometry() as LineString)?.Length ?? 0;

        internal bool HasStartPoint() => startPoint != null;

        internal bool HasEndPoint() => endPoint != null;

        internal Feature GetStartPointAttributFeature() => startPoint?.AttrFeature;

        internal Feature GetEndPointAttributFeature() => endPoint?.AttrFeature;

        internal Geometry GetStartPointGeometry() => startPoint?.GeomFeature.Geometry;

        internal Geometry GetEndPointGeometry() => endPoint?.GeomFeature.Geometry;
    }
}
