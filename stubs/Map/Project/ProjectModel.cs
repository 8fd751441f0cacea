// Stand-in for Map 3D's Autodesk.Gis.Map.Project.ProjectModel: the Map project of one drawing.
using Autodesk.Gis.Map.ObjectData;

namespace Autodesk.Gis.Map.Project
{
    public class ProjectModel
    {
        /// <summary>The object data tables of the drawing.</summary>
        public Tables ODTables { get; } = new Tables();
    }
}
