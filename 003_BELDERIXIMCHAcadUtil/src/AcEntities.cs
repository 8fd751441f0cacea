using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace BELDERIX.IM.CH.AcadUtil
{
    public class AcEntities
    {
        public AcEntities()
        {

        }

        /// <summary>
        /// Create a new line from walk line to draw in the AutoCAD workspace
        /// </summary>
        /// <param name="pts">Collection of points of the new line to be created</param>
        /// <returns>The line created</returns>
        public static Line CreateLine(Point3dCollection pts)
        {
            try
            {
                // Create a line that starts at point - pts[0], and ends at point - pts[1]
                return new Line(pts[0], pts[1]);
            }
            catch (System.Exception)
            {
                throw;
            }
        }
    }
}
