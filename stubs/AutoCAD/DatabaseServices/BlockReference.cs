// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.BlockReference: an insert of a block
// definition, placed by position, rotation (radians) and scale.
using System;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class BlockReference : Entity
    {
        public BlockReference(Point3d position, ObjectId blockTableRecord)
        {
            Position = position;
            BlockTableRecord = blockTableRecord;
        }

        public Point3d Position { get; set; }

        public ObjectId BlockTableRecord { get; set; }

        public double Rotation { get; set; }

        public Scale3d ScaleFactors { get; set; } = new Scale3d();

        /// <summary>The box around the block's entities as placed by this insert.</summary>
        public override Extents3d? Bounds
        {
            get
            {
                var block = (BlockTableRecord)BlockTableRecord.Database?.Lookup(BlockTableRecord.Handle);
                if (block == null)
                {
                    return null;
                }
                return Extents3d.Around(block.Entities().Select(e => e.Bounds).Where(b => b != null).SelectMany(b => b.Value.Corners()).Select(p =>
                {
                    double x = (p.X - block.Origin.X) * ScaleFactors.X, y = (p.Y - block.Origin.Y) * ScaleFactors.Y;
                    return new Point3d(Position.X + x * Math.Cos(Rotation) - y * Math.Sin(Rotation), Position.Y + x * Math.Sin(Rotation) + y * Math.Cos(Rotation),
                        Position.Z + (p.Z - block.Origin.Z) * ScaleFactors.Z);
                }));
            }
        }
    }
}
