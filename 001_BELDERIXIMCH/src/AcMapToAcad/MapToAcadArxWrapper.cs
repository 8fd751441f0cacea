/*
 * Declares two native export entry points and the save-format numbers for them. Both entry points
 * are named ExportDWG but live in different native modules, so each call site picks its module by
 * the arguments it passes.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;


using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

using BELDERIX.IM.CH.AcadUtil;


namespace BELDERIX.IM.CH.AcMapToAcad
{
    static class MapToAcadArxWrapper
    {
        /// <summary>
        /// CharSet.Unicode marshals the strings as UTF-16, and each managed bool goes over as a
        /// 4-byte Win32 BOOL by default.
        /// </summary>
        [DllImport("MapToAcad.arx", CharSet = CharSet.Unicode)]
        public static extern int ExportDWG(bool generateXData, bool generateOneEntityPerFeature, string saveFilePath, int saveFormat, string dwtFilePath);

        [DllImport("AcMapDisplayManagement.arx", CharSet = CharSet.Unicode)]
        public static extern void ExportDWG(String fileName);

    }

    /// <summary>
    /// kNative and k2018_dwg share the value 64, so they compare equal, and converting 64 back to
    /// the enum cannot tell them apart.
    /// </summary>
    enum SaveFormat
    {
        kUnknown = -1,
        kR12_dxf = 1,
        kR13_dwg = 4,
        kR13_dxf = 5,
        kR14_dwg = 8,
        kR14_dxf = 9,
        k2000_dwg = 12,
        k2000_dxf = 13,
        k2000_Template = 14,
        k2000_Standard = 15,
        k2000_xml = 16,
        k2004_dwg = 24,
        k2004_dxf = 25,
        k2004_Template = 26,
        k2004_Standard = 27,
        k2007_dwg = 36,
        k2007_dxf = 37,
        k2007_Template = 38,
        k2007_Standard = 39,
        k2010_dwg = 48,
        k2010_dxf = 49,
        k2010_Template = 50,
        k2010_Standard = 51,
        k2013_dwg = 60,
        k2013_dxf = 61,
        k2013_Template = 62,
        k2013_Standard = 63,
        k2018_dwg = 64,
        k2018_dxf = 65,
        k2018_Template = 66,
        k2018_Standard = 67,
        kNative = 64
    }
}
