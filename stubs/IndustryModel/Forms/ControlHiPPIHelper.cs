// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.ControlHiPPIHelper: scales pixel sizes for
// the screen's dpi.
using System;
using Autodesk.Gis.Map.HiPPI;

namespace Autodesk.Map.IM.Forms
{
    public static class ControlHiPPIHelper
    {
        /// <summary>The dpi that sizes are designed for.</summary>
        public const float StandardDPIX = 96f;

        public const float StandardDPIY = 96f;

        /// <summary>The size in pixels at the screen's scaling (23 at 150% gives 35).</summary>
        public static int ReCalcValueUnderHiPPI(int value) => (int)System.Math.Round(value * HiDpi.GetDpiScalingValue());
    }
}
