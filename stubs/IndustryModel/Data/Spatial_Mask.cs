// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Spatial_Mask: the spatial relations a feature
// query can ask for (Oracle's SDO_RELATE mask names, "INSIDE+COVEREDBY+...") and their parsed form.
using System;

namespace Autodesk.Map.IM.Data
{
    public static class Spatial_Mask
    {
        public struct Struct
        {
            internal string Mask;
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

        /// <summary>The relations of the names joined by '+' (for example "inside"; case does not matter).</summary>
        public static Struct GetStruct(string mask)
        {
            var result = new Struct { Mask = mask.ToLowerInvariant() };
            foreach (var name in mask.Split(new[] { '+' }, StringSplitOptions.RemoveEmptyEntries))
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
                }
            }
            return result;
        }
    }
}
