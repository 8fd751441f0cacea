// Stand-in for the Industry Model's Autodesk.Map.IM.Utilities.SoftSplitUtilityLine: a utility line
// split into pieces (geometry features of one attribute feature), chained end to start.
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Utilities
{
    public class SoftSplitUtilityLine
    {
        internal SoftSplitUtilityLine(UtilityLine piece)
        {
            var pieces = UtilityFeatureClassFactory.GetInstance(piece.AttrFeature).GetUtilityFeatures(piece.AttrFeature).OfType<UtilityLine>().Where(l => l.Line != null).ToList();
            // The first piece is the one whose start no other piece ends in; the rest follow end to start.
            var ordered = new List<UtilityLine>();
            var current = pieces.FirstOrDefault(p => !pieces.Any(o => o != p && UtilityNetwork.Near(o.Line.EndPoint, p.Line.StartPoint, p.GeomFeature))) ?? pieces.FirstOrDefault();
            while (current != null)
            {
                ordered.Add(current);
                pieces.Remove(current);
                var end = current.Line.EndPoint;
                current = pieces.FirstOrDefault(p => UtilityNetwork.Near(p.Line.StartPoint, end, p.GeomFeature));
            }
            ordered.AddRange(pieces);
            UtilityLines = ordered.ToArray();
        }

        public UtilityLine[] UtilityLines { get; }
    }
}
