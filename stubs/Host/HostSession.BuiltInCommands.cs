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
        /// the side answer (Inside/Outside) says which side's entities go; entities that cross the
        /// boundary stay whole. The other settings change nothing in the stand-in drawing.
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
            var trimmed = (inside ? Ids(editor.SelectWindow(min, max)) : Ids(editor.SelectAll()).Except(Ids(editor.SelectCrossingWindow(min, max)))).ToList();
            var database = editor.Document.Database;
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                trimmed.ForEach(id => transaction.GetObject(id, OpenMode.ForWrite).Erase());
                transaction.Commit();
            }
            Editor.Output.WriteLine($"Trimmed away {trimmed.Count} entities {(inside ? "inside" : "outside")} {min} {max}");
        }

        /// <summary>QSAVE: saves the active drawing under its name.</summary>
        [CommandMethod("QSAVE")]
        public static void QuickSave()
        {
            var document = AcApplication.DocumentManager.MdiActiveDocument;
            document.Database.SaveAs(document.Name, DwgVersion.Current);
            Editor.Output.WriteLine($"Saved {document.Name}");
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
