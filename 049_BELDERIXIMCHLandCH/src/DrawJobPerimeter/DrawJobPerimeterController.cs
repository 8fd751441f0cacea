using System;
using Autodesk.AutoCAD.Geometry;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.Graphic;
using BELDERIX.AC.API.Entities;
using BELDERIX.IM.CH.LandCH.Properties;
using log4net;

namespace BELDERIX.IM.CH.LandCH.DrawJobPerimeter
{
    /// <summary>
    /// Draws the perimeters of jobs as closed polylines on the job perimeter layer of the drawing.
    /// A job that does not exist, or a perimeter without an area, is logged and drawn not.
    /// </summary>
    internal class DrawJobPerimeterController
    {
        private readonly TBConnection connection;
        private readonly ILog logger;

        internal DrawJobPerimeterController(TBConnection connection, ILog logger)
        {
            this.connection = connection;
            this.logger = logger;
        }

        /// <summary>
        /// Whether a job or one of its perimeters could not be drawn.
        /// </summary>
        internal bool HasErrors { get; private set; }

        internal void DrawPerimeters(long[] jobIds)
        {
            // The layer is added when the drawing has none of that name.
            new AcLayer(Resources.DrawJobPerimeterAcLayerName).Create();
            foreach (long jobId in jobIds)
            {
                Job job = connection.Jobs[jobId];
                if (job == null)
                {
                    logger.ErrorFormat("{0} {1}", Resources.DrawJobPerimeterErrorMessageJob, jobId);
                    HasErrors = true;
                    continue;
                }

                foreach (JobPerimeter jobPerimeter in job.GetJobPerimeters())
                {
                    ConversionObject conversion = new ConversionObject { jobPerimeter = jobPerimeter, polyline = ToPolyline(jobPerimeter.Geometry) };
                    if (conversion.polyline == null)
                    {
                        logger.ErrorFormat("{0} {1} ({2})", Resources.DrawJobPerimeterErrorMessageJobPerimeter, jobPerimeter.ID, job.Name);
                        HasErrors = true;
                        continue;
                    }
                    conversion.polyline.SetLayer(Resources.DrawJobPerimeterAcLayerName);
                    conversion.polyline.CreateAndAppendToDatabase();
                }
            }
        }

        /// <summary>
        /// The closed polyline of the perimeter's outer ring; null for a geometry that is no area.
        /// </summary>
        private static AcPolyline ToPolyline(Geometry geometry)
        {
            Polygon polygon = geometry as Polygon;
            if (polygon == null || polygon.Ring.Count < 3)
            {
                return null;
            }
            Point2dCollection points = new Point2dCollection();
            foreach (Point point in polygon.Ring)
            {
                points.Add(new Point2d(point.X, point.Y));
            }
            AcPolyline polyline = new AcPolyline(points);
            polyline.SetClosed(true);
            return polyline;
        }
    }
}
