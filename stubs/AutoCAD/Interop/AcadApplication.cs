// Stand-in for AutoCAD's COM automation object Autodesk.AutoCAD.Interop.AcadApplication, which the
// parts call late-bound: its zooms act on the active drawing's view (the system variables VIEWCTR,
// centre, and VIEWSIZE, height). The stand-in drawing has no limits, so ZoomAll shows the extents.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using AcApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Autodesk.AutoCAD.Interop
{
    public class AcadApplication
    {
        private readonly Stack<(object Centre, object Size)> previousViews = new Stack<(object, object)>();

        public AcadPreferences Preferences { get; } = new AcadPreferences();

        /// <summary>Fits the model space entities into the view; without entities the view stays.</summary>
        public void ZoomExtents()
        {
            var database = AcApplication.DocumentManager.MdiActiveDocument.Database;
            Point3d min = database.Extmin, max = database.Extmax;
            if (min.X > max.X)
            {
                return;
            }
            var screen = (Point2d)AcApplication.GetSystemVariable("SCREENSIZE");
            previousViews.Push((AcApplication.GetSystemVariable("VIEWCTR"), AcApplication.GetSystemVariable("VIEWSIZE")));
            AcApplication.SetSystemVariable("VIEWCTR", new Point3d((min.X + max.X) / 2, (min.Y + max.Y) / 2, 0));
            AcApplication.SetSystemVariable("VIEWSIZE", Math.Max(max.Y - min.Y, (max.X - min.X) * screen.Y / screen.X));
        }

        public void ZoomAll() => ZoomExtents();

        /// <summary>Goes back to the view before the last zoom made here.</summary>
        public void ZoomPrevious()
        {
            if (previousViews.Count > 0)
            {
                var (centre, size) = previousViews.Pop();
                AcApplication.SetSystemVariable("VIEWCTR", centre);
                AcApplication.SetSystemVariable("VIEWSIZE", size);
            }
        }
    }
}
