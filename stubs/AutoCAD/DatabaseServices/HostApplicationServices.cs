// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.HostApplicationServices: the host's
// services to the database layer; the working database is the active drawing's.
using Autodesk.AutoCAD.ApplicationServices;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public static class HostApplicationServices
    {
        public static Database WorkingDatabase => Application.DocumentManager.MdiActiveDocument?.Database;
    }
}
