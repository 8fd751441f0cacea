// Stand-in for Map 3D's Autodesk.Gis.Map.Platform.AcMapMap: the map of a drawing.
using System.Runtime.CompilerServices;
using Autodesk.AutoCAD.ApplicationServices;

namespace Autodesk.Gis.Map.Platform
{
    public class AcMapMap : OSGeo.MapGuide.MgMap
    {
        private static readonly ConditionalWeakTable<Document, AcMapMap> maps = new ConditionalWeakTable<Document, AcMapMap>();

        /// <summary>The native map-to-drawing export writes the maps' features from the start.</summary>
        static AcMapMap() => NativeMapExport.Join();

        /// <summary>The map of the active drawing.</summary>
        public static AcMapMap GetCurrentMap() => maps.GetValue(Application.DocumentManager.MdiActiveDocument, document => new AcMapMap());
    }
}
