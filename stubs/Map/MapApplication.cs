// Stand-in for Map 3D's Autodesk.Gis.Map.MapApplication: the running Map application, with one
// project per open drawing.
using System.Runtime.CompilerServices;
using Autodesk.Gis.Map.Project;
using AcApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Autodesk.Gis.Map
{
    public class MapApplication
    {
        private readonly ConditionalWeakTable<object, ProjectModel> projects = new ConditionalWeakTable<object, ProjectModel>();

        /// <summary>The project of the active drawing.</summary>
        public ProjectModel ActiveProject => projects.GetValue(AcApplication.DocumentManager.MdiActiveDocument ?? (object)this, _ => new ProjectModel());
    }
}
