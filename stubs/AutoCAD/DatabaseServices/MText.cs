// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.MText: multiline text. Without fonts the
// stand-in takes a character as 0.6 text heights wide and a line break as 5/3 text heights.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class MText : Entity
    {
        public Point3d Location { get; set; }

        public string Contents { get; set; } = string.Empty;

        public AttachmentPoint Attachment { get; set; } = AttachmentPoint.TopLeft;

        public double TextHeight { get; set; } = 2.5;

        /// <summary>The angle in radians.</summary>
        public double Rotation { get; set; }

        public ObjectId TextStyleId { get; set; }

        public Color BackgroundFillColor { get; set; }

        public bool UseBackgroundColor { get; set; }

        public bool BackgroundFill { get; set; }

        public double BackgroundScaleFactor { get; set; } = 1.5;

        public override Extents3d? Bounds => Extents3d.Around(GetBoundingPoints().Cast<Point3d>());

        /// <summary>The corners of the text box: top left, top right, bottom left, bottom right.</summary>
        public Point3dCollection GetBoundingPoints()
        {
            var (width, height) = Measure(Contents, TextHeight);
            var column = (int)(Attachment - 1) % 3;
            var row = (int)(Attachment - 1) / 3;
            var left = -width * column / 2;
            var top = height * row / 2;
            var corners = new Point3dCollection();
            foreach (var (x, y) in new[] { (left, top), (left + width, top), (left, top - height), (left + width, top - height) })
            {
                corners.Add(new Point3d(Location.X + x * Math.Cos(Rotation) - y * Math.Sin(Rotation), Location.Y + x * Math.Sin(Rotation) + y * Math.Cos(Rotation), Location.Z));
            }
            return corners;
        }

        /// <summary>Width and height of the text's box, formatting codes left out.</summary>
        internal static (double Width, double Height) Measure(string contents, double textHeight)
        {
            var lines = Regex.Split(contents ?? string.Empty, @"\\P|\n").Select(l => Regex.Replace(l, @"\\[A-OQ-Za-z][^;\\]*;|[{}]", string.Empty)).ToList();
            return (lines.Max(l => l.Length) * textHeight * 0.6, textHeight * (1 + (lines.Count - 1) * 5.0 / 3));
        }
    }
}
