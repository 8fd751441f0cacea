// The host's ZOOM command on the active drawing's view, which the system variables VIEWCTR (centre)
// and VIEWSIZE (height) describe: a window, or a scale relative to the current view ("2x").
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using AcApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>ZOOM _window x,y x,y | ZOOM _scale Nx: sets the view and prints it.</summary>
        [HostAction("ZOOM")]
        public void Zoom(IList<string> words)
        {
            var option = words.FirstOrDefault()?.TrimStart('_').ToUpperInvariant();
            var size = (double)AcApplication.GetSystemVariable("VIEWSIZE");
            if (option == "WINDOW" && words.Count >= 3)
            {
                var corners = words.Skip(1).Take(2).Select(w => w.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray()).ToList();
                var screen = (Point2d)AcApplication.GetSystemVariable("SCREENSIZE");
                double width = Math.Abs(corners[1][0] - corners[0][0]), height = Math.Abs(corners[1][1] - corners[0][1]);
                AcApplication.SetSystemVariable("VIEWCTR", new Point3d((corners[0][0] + corners[1][0]) / 2, (corners[0][1] + corners[1][1]) / 2, 0));
                size = Math.Max(height, width * screen.Y / screen.X);
            }
            else if (option == "SCALE" && words.Count >= 2 && words[1].EndsWith("x", StringComparison.OrdinalIgnoreCase))
            {
                size /= double.Parse(words[1].TrimEnd('x', 'X'), CultureInfo.InvariantCulture);
            }
            else
            {
                throw new ArgumentException($"ZOOM takes _window with two corners or _scale Nx, not \"{string.Join(" ", words)}\".");
            }
            AcApplication.SetSystemVariable("VIEWSIZE", size);
            output.WriteLine($"View centre {AcApplication.GetSystemVariable("VIEWCTR")}, height {size.ToString(CultureInfo.InvariantCulture)}");
        }
    }
}
