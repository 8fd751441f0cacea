// Stand-in for AutoCAD's Autodesk.AutoCAD.EditorInput.Editor: the command line. What a command
// writes goes to Output (and the console); its prompts take the answers queued in Answers, in
// the order they were typed after the command name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.EditorInput
{
    public class Editor
    {
        internal Editor(Document document)
        {
            Document = document;
        }

        public Document Document { get; }

        /// <summary>Answers to the next prompts.</summary>
        public static Queue<string> Answers { get; } = new Queue<string>();

        /// <summary>Where WriteMessage writes to.</summary>
        public static TextWriter Output { get; set; } = Console.Out;

        public void WriteMessage(string message, params object[] parameter)
        {
            Output.Write(parameter == null || parameter.Length == 0 ? message : string.Format(message, parameter));
        }

        /// <summary>
        /// Asks for a point: the answer "x,y" or "x,y,z"; an empty answer gives None, no answer
        /// Cancel, and one that is no point is asked again.
        /// </summary>
        public PromptPointResult GetPoint(PromptPointOptions options) => AskPoint(options.Message);

        /// <summary>Asks for the other corner of a box, answered like GetPoint.</summary>
        public PromptPointResult GetCorner(PromptCornerOptions options) => AskPoint(options.Message);

        /// <summary>Selects the model space entities that lie wholly inside the box.</summary>
        public PromptSelectionResult SelectWindow(Point3d pt1, Point3d pt2) =>
            SelectByBox(b => b.MinPoint.X >= Math.Min(pt1.X, pt2.X) && b.MaxPoint.X <= Math.Max(pt1.X, pt2.X) && b.MinPoint.Y >= Math.Min(pt1.Y, pt2.Y) && b.MaxPoint.Y <= Math.Max(pt1.Y, pt2.Y));

        /// <summary>Selects the model space entities whose box meets the box.</summary>
        public PromptSelectionResult SelectCrossingWindow(Point3d pt1, Point3d pt2) =>
            SelectByBox(b => b.MaxPoint.X >= Math.Min(pt1.X, pt2.X) && b.MinPoint.X <= Math.Max(pt1.X, pt2.X) && b.MaxPoint.Y >= Math.Min(pt1.Y, pt2.Y) && b.MinPoint.Y <= Math.Max(pt1.Y, pt2.Y));

        /// <summary>Selects the model space entities that the fence line meets (their box, for others than polylines).</summary>
        public PromptSelectionResult SelectFence(Point3dCollection fence)
        {
            var legs = fence.Zip(fence.Skip(1), (a, b) => new LineSegment2d(new Point2d(a.X, a.Y), new Point2d(b.X, b.Y))).ToList();
            return Select(entity => legs.Any(leg => Crosses(entity, leg)));
        }

        public PromptSelectionResult SelectAll() => Select(entity => true);

        /// <summary>The objects selected before the command started: the host keeps no such selection, so none is implied.</summary>
        public PromptSelectionResult SelectImplied() => new PromptSelectionResult(PromptStatus.Error, null);

        /// <summary>
        /// Asks for objects: the answer ALL, or W (window) or C (crossing) followed by two corner
        /// answers "x,y"; no answer cancels.
        /// </summary>
        public PromptSelectionResult GetSelection() => GetSelection(new PromptSelectionOptions());

        public PromptSelectionResult GetSelection(PromptSelectionOptions options)
        {
            var message = options.MessageForAdding ?? "Select objects:";
            while (true)
            {
                var answer = NextAnswer(message)?.ToUpperInvariant();
                if (answer == null || answer.Length == 0)
                {
                    return new PromptSelectionResult(answer == null ? PromptStatus.Cancel : PromptStatus.None, null);
                }
                if (answer == "ALL")
                {
                    return SelectAll();
                }
                if (answer == "W" || answer == "C")
                {
                    var first = AskPoint("First corner:");
                    var second = first.Status == PromptStatus.OK ? AskPoint("Other corner:") : first;
                    if (second.Status != PromptStatus.OK)
                    {
                        return new PromptSelectionResult(PromptStatus.Cancel, null);
                    }
                    return answer == "W" ? SelectWindow(first.Value, second.Value) : SelectCrossingWindow(first.Value, second.Value);
                }
                Output.WriteLine("Invalid selection.");
            }
        }

        /// <summary>Asks for a text: the answer (up to its first blank unless spaces are allowed); no answer cancels.</summary>
        public PromptResult GetString(PromptStringOptions options)
        {
            var answer = NextAnswer(options.Message);
            if (answer == null)
            {
                return new PromptResult(PromptStatus.Cancel, null);
            }
            return new PromptResult(PromptStatus.OK, options.AllowSpaces ? answer : answer.Split(' ')[0]);
        }

        /// <summary>
        /// Asks for a number: an empty answer gives None when allowed, no answer Cancel, and one
        /// that is no number (or empty when not allowed) is asked again.
        /// </summary>
        public PromptDoubleResult GetDouble(PromptDoubleOptions options)
        {
            while (true)
            {
                var answer = NextAnswer(options.Message);
                if (answer == null)
                {
                    return new PromptDoubleResult(PromptStatus.Cancel, 0);
                }
                if (answer.Length == 0 && options.AllowNone)
                {
                    return new PromptDoubleResult(PromptStatus.None, 0);
                }
                if (double.TryParse(answer, NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                {
                    return new PromptDoubleResult(PromptStatus.OK, value);
                }
                Output.WriteLine("Requires numeric value.");
            }
        }

        /// <summary>Regenerates the drawing's display; the stand-in host has no screen.</summary>
        public void Regen()
        {
        }

        /// <summary>Draws a temporary vector on screen; the stand-in host has no screen.</summary>
        public void DrawVector(Point3d from, Point3d to, int color, bool drawHighlighted)
        {
        }

        /// <summary>The world point at a screen pixel, from the view's centre and height (VIEWCTR, VIEWSIZE) and SCREENSIZE.</summary>
        public Point3d PointToWorld(System.Drawing.Point pt)
        {
            var screen = (Point2d)Application.GetSystemVariable("SCREENSIZE");
            var center = (Point3d)Application.GetSystemVariable("VIEWCTR");
            var unitsPerPixel = (double)Application.GetSystemVariable("VIEWSIZE") / screen.Y;
            return new Point3d(center.X + (pt.X - screen.X / 2) * unitsPerPixel, center.Y + (screen.Y / 2 - pt.Y) * unitsPerPixel, 0);
        }

        private PromptPointResult AskPoint(string message)
        {
            while (true)
            {
                var answer = NextAnswer(message);
                if (answer == null || answer.Length == 0)
                {
                    return new PromptPointResult(answer == null ? PromptStatus.Cancel : PromptStatus.None, Point3d.Origin);
                }
                var parts = answer.Split(',');
                var values = new double[3];
                if (parts.Length >= 2 && parts.Length <= 3 && parts.Select((p, i) => double.TryParse(p, NumberStyles.Float, CultureInfo.InvariantCulture, out values[i])).All(ok => ok))
                {
                    return new PromptPointResult(PromptStatus.OK, new Point3d(values[0], values[1], values[2]));
                }
                Output.WriteLine("Invalid point.");
            }
        }

        /// <summary>The selection of the model space entities that pass the test; Error when there are none.</summary>
        private PromptSelectionResult Select(Func<Entity, bool> test)
        {
            var ids = Document.Database.ModelSpaceEntities().Where(test).Select(e => e.Id).ToArray();
            return ids.Length == 0 ? new PromptSelectionResult(PromptStatus.Error, null) : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(ids));
        }

        private PromptSelectionResult SelectByBox(Func<Extents3d, bool> test) => Select(entity => entity.Bounds is Extents3d box && test(box));

        private static bool Crosses(Entity entity, LineSegment2d leg)
        {
            if (entity is Polyline polyline)
            {
                return Enumerable.Range(0, polyline.NumberOfVertices).Any(i =>
                    polyline.GetSegmentType(i) == SegmentType.Arc ? polyline.GetArcSegment2dAt(i).IntersectWith(leg) != null
                    : polyline.GetSegmentType(i) == SegmentType.Line && polyline.GetLineSegment2dAt(i).IntersectWith(leg) != null);
            }
            if (!(entity.Bounds is Extents3d box))
            {
                return false;
            }
            var corners = new[] { new Point2d(box.MinPoint.X, box.MinPoint.Y), new Point2d(box.MaxPoint.X, box.MinPoint.Y), new Point2d(box.MaxPoint.X, box.MaxPoint.Y), new Point2d(box.MinPoint.X, box.MaxPoint.Y) };
            return Enumerable.Range(0, 4).Any(i => new LineSegment2d(corners[i], corners[(i + 1) % 4]).IntersectWith(leg) != null);
        }

        /// <summary>Takes the next queued answer, echoing the prompt; null when none is left.</summary>
        public static string NextAnswer(string prompt)
        {
            var answer = Answers.Count > 0 ? Answers.Dequeue() : null;
            Output.WriteLine($"{prompt} {answer}");
            return answer;
        }
    }
}
