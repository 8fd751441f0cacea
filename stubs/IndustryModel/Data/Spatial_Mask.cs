// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Spatial_Mask: the spatial relations of a
// query (Oracle's SDO_RELATE mask names, "INSIDE+COVEREDBY+...") and their parsed form.
using System;

namespace Autodesk.Map.IM.Data
{
    public static class Spatial_Mask
    {
        public struct Struct
        {
            public bool Touch;
            public bool OverlapBdyDisjoint;
            public bool OverlapBdyIntersect;
            public bool Equal;
            public bool Inside;
            public bool CoveredBy;
            public bool Contains;
            public bool Covers;
            public bool AnyInteract;
            public bool On;
        }

        /// <summary>The mask of the names joined by '+' (case does not matter); unknown names are an error.</summary>
        public static Struct GetStruct(string mask)
        {
            var result = new Struct();
            foreach (var name in (mask ?? string.Empty).Split(new[] { '+' }, StringSplitOptions.RemoveEmptyEntries))
            {
                switch (name.Trim().ToUpperInvariant())
                {
                    case "TOUCH": result.Touch = true; break;
                    case "OVERLAPBDYDISJOINT": result.OverlapBdyDisjoint = true; break;
                    case "OVERLAPBDYINTERSECT": result.OverlapBdyIntersect = true; break;
                    case "EQUAL": result.Equal = true; break;
                    case "INSIDE": result.Inside = true; break;
                    case "COVEREDBY": result.CoveredBy = true; break;
                    case "CONTAINS": result.Contains = true; break;
                    case "COVERS": result.Covers = true; break;
                    case "ANYINTERACT": result.AnyInteract = true; break;
                    case "ON": result.On = true; break;
                    default: throw new ArgumentException("Unknown spatial mask " + name, nameof(mask));
                }
            }
            return result;
        }
    }
}
