using System.Data;

using Autodesk.Map.IM.Documents;
using Autodesk.Map.IM.Forms.Report.PlugIn;

namespace BELDERIX.IM.CH.LandCH
{
    /// <summary>
    /// Report Plugin for Geometry Definition.
    /// </summary>
    public class GeometryDefinitionReportPlugIn : Autodesk.Map.IM.Forms.Report.PlugIn.Scripting 
    {
        /// <summary>
        /// This method returns the list of all Vertices linked to geometry definition.
        /// </summary>
        public DataTable GetVertices()
        {
            // Read from the record the report is bound to. FID_GEOM selects the surface geometry
            // definition whose vertices are listed.
            long geometryDefinitionKey = this.ParentRecord.LngValue("FID_GEOM");
            SurfaceGeometryDefinition geometryDefinition = new SurfaceGeometryDefinition(connection: Connection);
            // A new definition object is made per call, so nothing is cached between report rows.
            return geometryDefinition.GetVertices(id: geometryDefinitionKey);
        }

        /// <summary>
        /// Lists the vertices of the area topology surface that the parent record refers to through
        /// FID_TSUR.
        /// </summary>
        public DataTable GetAreaTopoSurfaceVertices()
        {
            long areaTopoSurfacekey = this.ParentRecord.LngValue("FID_TSUR");
            SurfaceGeometryDefinition geometryDefinition = new SurfaceGeometryDefinition(connection: Connection);
            return geometryDefinition.GetAreaTopoSurfaceVertices(id: areaTopoSurfacekey);
        }
    }
}
