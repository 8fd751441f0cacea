// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Spatial_Mask: the spatial relations a feature
// query can ask for.
using System;

namespace Autodesk.Map.IM.Data
{
    public static class Spatial_Mask
    {
        public struct Struct
        {
            internal string Mask;

            /// <summary>Any interaction of the geometries (the "anyinteract" relation).</summary>
            public bool AnyInteract
            {
                get => Mask == "anyinteract";
                set => Mask = value ? "anyinteract" : null;
            }
        }

        /// <summary>The relation of that name (for example "inside").</summary>
        public static Struct GetStruct(string mask) => new Struct { Mask = mask.ToLowerInvariant() };
    }
}
