// AutoCAD's and the Industry Model's own commands that the parts queue on the command line: each
// takes its answers from the command line and does its plain effect on the active drawing, or,
// where the effect lies outside the drawing, prints what it was asked.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using AcApplication = Autodesk.AutoCAD.ApplicationServices.Application;
using Nts = NetTopologySuite.Geometries;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>CMDDIA value: whether commands show their dialogs.</summary>
        [CommandMethod("CMDDIA")]
        public static void CommandDialogs() =>
            AcApplication.SetSystemVariable("CMDDIA", short.Parse(Editor.NextAnswer("Enter new value for CMDDIA:"), CultureInfo.InvariantCulture));

        /// <summary>
        /// MAPTRIM _define x,y x,y ... then the trim settings: the boundary's box is the window, and
        /// the side answer (Inside/Outside) says which side's entities go; polylines of straight
        /// segments that cross the boundary are cut there, other entities that cross it stay whole;
        /// entities on locked layers are left alone. The other settings change nothing in the
        /// stand-in drawing.
        /// </summary>
        [CommandMethod("MAPTRIM")]
        public static void MapTrim()
        {
            var option = Editor.NextAnswer("Select the trim boundary or [Define]:");
            if (!string.Equals(option?.TrimStart('_'), "define", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException($"MAPTRIM takes _define and the boundary's points, not \"{option}\".");
            }
            var points = new List<Point3d>();
            while (Editor.Answers.Count > 0 && Point(Editor.Answers.Peek()) is Point3d point)
            {
                Editor.NextAnswer("Next point:");
                points.Add(point);
            }
            var settings = new[] { "Erase the boundary [Yes/No]:", "Setting:", "Side to trim away [Inside/Outside]:", "Setting:", "Setting:", "Setting:", "Setting:" }
                .Select(Editor.NextAnswer).ToList();
            Point3d min = new Point3d(points.Min(p => p.X), points.Min(p => p.Y), 0), max = new Point3d(points.Max(p => p.X), points.Max(p => p.Y), 0);
            var editor = AcApplication.DocumentManager.MdiActiveDocument.Editor;
            var inside = settings[2]?.TrimStart('_').ToUpperInvariant() == "INSIDE";
            var database = editor.Document.Database;
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                // Entities on locked layers are left alone.
                bool Unlocked(ObjectId id) => !((LayerTableRecord)transaction.GetObject(((Entity)transaction.GetObject(id, OpenMode.ForRead)).LayerId, OpenMode.ForRead)).IsLocked;
                var within = Ids(editor.SelectWindow(min, max)).Where(Unlocked).ToList();
                var touching = Ids(editor.SelectCrossingWindow(min, max)).Where(Unlocked).ToList();
                var trimmed = (inside ? within : Ids(editor.SelectAll()).Where(Unlocked).Except(touching)).ToList();
                var crossing = touching.Except(within).ToList();
                trimmed.ForEach(id => transaction.GetObject(id, OpenMode.ForWrite).Erase());
                var box = new Nts.GeometryFactory().ToGeometry(new Nts.Envelope(min.X, max.X, min.Y, max.Y));
                var cut = crossing.Select(id => transaction.GetObject(id, OpenMode.ForWrite)).OfType<Polyline>().Count(polyline => Cut(polyline, box, inside, transaction));
                transaction.Commit();
                Editor.Output.WriteLine($"Trimmed away {trimmed.Count} entities {(inside ? "inside" : "outside")} {min} {max}");
                if (cut > 0)
                {
                    Editor.Output.WriteLine($"Cut {cut} entities at the boundary");
                }
            }
        }

        /// <summary>
        /// Cuts a polyline of straight segments at the box: what lies on the trimmed side goes, and
        /// the polyline keeps the first piece left (none: it is erased), new ones on its layer the
        /// others. False for a polyline with arcs, which stays whole.
        /// </summary>
        private static bool Cut(Polyline polyline, Nts.Geometry box, bool inside, Transaction transaction)
        {
            var vertices = Enumerable.Range(0, polyline.NumberOfVertices).ToList();
            if (vertices.Count < 2 || vertices.Any(i => polyline.GetSegmentType(i) == SegmentType.Arc))
            {
                return false;
            }
            var factory = box.Factory;
            var coordinates = vertices.Concat(vertices.Take(polyline.Closed ? 1 : 0)).Select(i => new Nts.Coordinate(polyline.GetPoint2dAt(i).X, polyline.GetPoint2dAt(i).Y)).ToArray();
            var shape = polyline.Closed && coordinates.Length > 3 ? factory.CreatePolygon(coordinates) : (Nts.Geometry)factory.CreateLineString(coordinates);
            var left = inside ? shape.Difference(box) : shape.Intersection(box);
            var pieces = Enumerable.Range(0, left.NumGeometries).Select(left.GetGeometryN)
                .SelectMany(g => g is Nts.Polygon polygon ? new[] { (Nts.LineString)polygon.ExteriorRing }.Concat(polygon.InteriorRings) : g is Nts.LineString line ? new[] { line } : new Nts.LineString[0])
                .ToList();
            if (pieces.Count == 0)
            {
                polyline.Erase();
                return true;
            }
            var database = polyline.Database;
            var modelSpace = (BlockTableRecord)transaction.GetObject(((BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead))[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
            for (var p = 0; p < pieces.Count; p++)
            {
                var target = p == 0 ? polyline : new Polyline { LayerId = polyline.LayerId, Color = polyline.Color, LinetypeId = polyline.LinetypeId, LineWeight = polyline.LineWeight };
                while (target.NumberOfVertices > 0)
                {
                    target.RemoveVertexAt(0);
                }
                target.Closed = pieces[p].IsClosed && polyline.Closed;
                var points = pieces[p].Coordinates.Take(pieces[p].NumPoints - (target.Closed ? 1 : 0)).ToList();
                points.ForEach(c => target.AddVertexAt(target.NumberOfVertices, new Point2d(c.X, c.Y), 0, 0, 0));
                if (p > 0)
                {
                    modelSpace.AppendEntity(target);
                    transaction.AddNewlyCreatedDBObject(target, true);
                }
            }
            return true;
        }

        /// <summary>QSAVE: saves the active drawing under its name.</summary>
        [CommandMethod("QSAVE")]
        public static void QuickSave()
        {
            var document = AcApplication.DocumentManager.MdiActiveDocument;
            document.Database.SaveAs(document.Name, DwgVersion.Current);
            Editor.Output.WriteLine($"Saved {document.Name}");
        }

        /// <summary>
        /// SAVEAS FORMAT [Dxf: _Version VERSION ... PRECISION] PATH [Yes|No]: saves the active drawing
        /// under the path (the stand-in has one file format); where the file exists, only on Yes.
        /// </summary>
        [CommandMethod("SAVEAS")]
        public static void SaveAs()
        {
            var format = Editor.NextAnswer("Enter file format [R14/2000/2004/2007/2010/2013/2018/Dxf/Template] <2018>:");
            if (string.Equals(format?.TrimStart('_'), "dxf", StringComparison.OrdinalIgnoreCase))
            {
                string option;
                while ((option = Editor.NextAnswer("Enter decimal places of accuracy (0 to 16) or [Objects/Version/Binary] <16>:")) != null && !int.TryParse(option, out _))
                {
                    Editor.NextAnswer("Enter version to save [R12/2000/2004/2007/2010/2013/2018] <2018>:");
                }
            }
            var fileName = Editor.NextAnswer("Save drawing as:");
            if (System.IO.File.Exists(fileName) && Editor.NextAnswer("A drawing with this name already exists. Replace it? [Yes/No] <N>:")?.TrimStart('_').ToUpperInvariant() != "YES")
            {
                return;
            }
            AcApplication.DocumentManager.MdiActiveDocument.Database.SaveAs(fileName, DwgVersion.Current);
            Editor.Output.WriteLine($"Saved {fileName}");
        }

        /// <summary>CLOSE Yes|No: closes the active drawing, saving it first on Yes.</summary>
        [CommandMethod("CLOSE")]
        public static void Close()
        {
            var document = AcApplication.DocumentManager.MdiActiveDocument;
            if (Editor.NextAnswer("Save changes? [Yes/No]:")?.TrimStart('_').ToUpperInvariant() == "YES")
            {
                document.Database.SaveAs(document.Name, DwgVersion.Current);
            }
            DocumentExtension.CloseAndDiscard(document);
            Editor.Output.WriteLine($"Closed {document.Name}");
        }

        /// <summary>-MAPTOACAD with its answers: prints the export it was asked for.</summary>
        [CommandMethod("-MAPTOACAD")]
        public static void MapToAcad()
        {
            var answers = Editor.Answers.ToList();
            Editor.Answers.Clear();
            Editor.Output.WriteLine($"Asked to export the map to a drawing: {string.Join(" ", answers)}");
        }

        /// <summary>TBWINCLOSEALL: the Industry Model's windows lie outside the drawing.</summary>
        [CommandMethod("TBWINCLOSEALL")]
        public static void CloseAllWindows() => Editor.Output.WriteLine("Asked to close all Industry Model windows.");

        /// <summary>TBFEATURESEARCH: the Industry Model's feature search lies outside the drawing.</summary>
        [CommandMethod("TBFEATURESEARCH")]
        public static void FeatureSearch() => Editor.Output.WriteLine("Asked to open the Industry Model's feature search.");

        /// <summary>The point that the answer "x,y" gives, or null.</summary>
        private static Point3d? Point(string answer)
        {
            var parts = answer.Split(',');
            return parts.Length == 2 && double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var x) && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var y)
                ? new Point3d(x, y, 0) : (Point3d?)null;
        }

        private static IEnumerable<ObjectId> Ids(PromptSelectionResult result) => result.Value?.GetObjectIds() ?? Enumerable.Empty<ObjectId>();
    }
}
