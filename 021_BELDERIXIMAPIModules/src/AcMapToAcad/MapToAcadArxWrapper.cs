/*
 * Declares native functions in two ARX modules as P/Invoke calls. Both overloads are named
 * ExportDWG but bind to different libraries, and their string arguments are marshalled as Unicode.
 */
using BELDERIX.IM.API.Modules.Properties;
using OSGeo.MapGuide;
using System.IO.Compression;

namespace BELDERIX.IM.API.Modules.AcMapToAcad
{
    internal static class MapToAcadArxWrapper
    {
        [System.Runtime.InteropServices.DllImport("MapToAcad.arx", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern int ExportDWG(bool generateXData, bool generateOneEntityPerFeature, string saveFilePath, int saveFormat, string dwtFilePath);

        [System.Runtime.InteropServices.DllImport("AcMapDisplayManagement.arx", CharSet = System.Runtime.InteropServices.CharSet.Unicode)]
        public static extern void ExportDWG(string fileName);
    }
}
