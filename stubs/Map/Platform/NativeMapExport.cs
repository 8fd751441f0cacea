// Stand-in's own join between the native export module's stand-in (libMapToAcad.arx.so,
// Native/maptoacad.c) and the map: the export appends the entities of the current map's visible
// layers' features to the drawing it writes, a line each as the AutoCAD stand-in saves a drawing.
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Autodesk.Gis.Map.Platform.Interop;

namespace Autodesk.Gis.Map.Platform
{
    internal static class NativeMapExport
    {
        private delegate void AppendFeatures(string saveFilePath);

        /// <summary>Kept here so that the native side's pointer to it stays valid.</summary>
        private static readonly AppendFeatures append = saveFilePath =>
            File.AppendAllLines(saveFilePath, AcMapFeatureEntityService.Listing(AcMapMap.GetCurrentMap().GetLayers().Where(layer => layer.Visible)));

        [DllImport("MapToAcad.arx")]
        private static extern void StandInSetAppendFeatures(AppendFeatures appendFeatures);

        internal static void Join() => StandInSetAppendFeatures(append);
    }
}
