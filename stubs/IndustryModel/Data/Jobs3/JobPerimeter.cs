// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Jobs3.JobPerimeter: a row of the
// TB_JOB_PERIMETER table (ID, JOB_ID, PERIMETER_TYPE, GEOM).
namespace Autodesk.Map.IM.Data.Jobs3
{
    public class JobPerimeter
    {
        internal JobPerimeter(long id, Graphic.Geometry geometry)
        {
            ID = id;
            Geometry = geometry;
        }

        public long ID { get; }

        public Graphic.Geometry Geometry { get; }

        /// <summary>The topology the perimeter was made on (TB_JOB_PERIMETER.TOPOLOGY_ID, 0 without).</summary>
        public long TopologyID { get; internal set; }
    }
}
