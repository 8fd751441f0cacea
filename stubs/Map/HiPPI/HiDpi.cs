// Stand-in for Map 3D's Autodesk.Gis.Map.HiPPI.HiDpi: the screen's scaling against 96 dpi.
using System;
using System.Drawing;

namespace Autodesk.Gis.Map.HiPPI
{
    public static class HiDpi
    {
        public static double GetDpiScalingValue()
        {
            using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return graphics.DpiX / 96.0;
            }
        }

        /// <summary>The vertical scaling of the monitor of that window (the primary one for IntPtr.Zero).</summary>
        public static double GetMonitorDpiYScale(IntPtr hwnd)
        {
            using (var graphics = Graphics.FromHwnd(hwnd))
            {
                return graphics.DpiY / 96.0;
            }
        }
    }
}
