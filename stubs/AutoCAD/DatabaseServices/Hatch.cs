// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.Hatch: a filled or patterned area.
using System.Linq;
using Autodesk.AutoCAD.Colors;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Hatch : Entity
    {
        public HatchPatternType PatternType { get; private set; } = HatchPatternType.PreDefined;

        public string PatternName { get; private set; } = "SOLID";

        public double PatternScale { get; set; } = 1.0;

        /// <summary>The angle in radians.</summary>
        public double PatternAngle { get; set; }

        public Color BackgroundColor { get; set; }

        public void SetHatchPattern(HatchPatternType patternType, string patternName)
        {
            PatternType = patternType;
            PatternName = patternName;
        }

        /// <summary>Whether the hatch follows its boundary entities.</summary>
        public bool Associative { get; set; }

        /// <summary>The loops: their kind and their boundary entities.</summary>
        public System.Collections.Generic.List<(HatchLoopTypes LoopType, ObjectId[] Boundary)> Loops { get; } = new System.Collections.Generic.List<(HatchLoopTypes, ObjectId[])>();

        /// <summary>Adds a loop bounded by those entities (each must be in the drawing).</summary>
        public void AppendLoop(HatchLoopTypes loopType, ObjectIdCollection boundaryIds)
        {
            foreach (var id in boundaryIds)
            {
                if (!id.IsValid)
                {
                    throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput);
                }
            }
            UpgradeOpen();
            Loops.Add((loopType, boundaryIds.ToArray()));
        }

        /// <summary>Computes the hatch from its loops: its box is that of the boundary entities.</summary>
        public void EvaluateHatch(bool underEstimateNumLines)
        {
            if (Loops.Count == 0)
            {
                throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput);
            }
            evaluated = Extents3d.Around(Loops.SelectMany(l => l.Boundary)
                .Select(id => database.Lookup(id.Handle) is Entity entity ? entity.Bounds : null)
                .Where(b => b != null).SelectMany(b => new[] { b.Value.MinPoint, b.Value.MaxPoint }));
        }

        private Extents3d? evaluated;

        public override Extents3d? Bounds => evaluated;
    }
}
