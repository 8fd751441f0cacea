// Stand-in for the Industry Model's Autodesk.Map.IM.Construct.MapOperations: what a construction form
// does in the map: picks points, draws the elements it constructs as a preview, highlights the
// features its elements come from. The preview is kept in DrawnElements and printed.
using System.Collections.Generic;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Map.MapLogic;
using Mono.Data.Sqlite;

namespace Autodesk.Map.IM.Construct
{
    public class MapOperations
    {
        /// <summary>The table the COGO data model extension keeps its records in.</summary>
        public const string CoGoTable = "TB_COGO_RECORD";

        private readonly MatrixForm form;

        internal MapOperations(MatrixForm form)
        {
            this.form = form;
        }

        /// <summary>The map of the form's document.</summary>
        public MapControl MapLogic => form.Document.Map;

        /// <summary>The elements drawn as the preview, by their labels.</summary>
        public List<KeyValuePair<string, Element>> DrawnElements { get; } = new List<KeyValuePair<string, Element>>();

        /// <summary>Whether the document holds the COGO data model extension (its table); tells the user when not, if asked.</summary>
        public bool EnsureCoGoDataModel(bool showMessage)
        {
            using (var command = new SqliteCommand("SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = @name COLLATE NOCASE", form.Document.Connection.Database))
            {
                command.Parameters.AddWithValue("@name", CoGoTable);
                var found = System.Convert.ToInt64(command.ExecuteScalar()) > 0;
                if (!found && showMessage)
                {
                    MapLogic.WriteMessage($"The document has no COGO data model ({CoGoTable}).");
                }
                return found;
            }
        }

        /// <summary>Whether the map is ready for the user to pick (a drawing is open).</summary>
        public bool TestForSelectOperationInteractive() => MapLogic.IsConnected();

        /// <summary>Lets the user pick a point ("x,y"); no point answered cancels.</summary>
        public Element.Point SelectPoint(string prompt, ref bool cancel)
        {
            var point = MapLogic.GetPoint(prompt);
            cancel = point == null;
            return point == null ? null : new Element.Point(new Math.Point3D(point.X, point.Y, point.Z));
        }

        /// <summary>
        /// Draws the element and, where defined, the shifted element with their labels (the point labels
        /// and shifts are for elements the form shows with their end points).
        /// </summary>
        public void DrawElementsConditionally(Element element, string elementLabel, bool drawPoints, string point1Label, string point2Label,
            Element shiftedElement, string shiftedLabel, string shiftedPoint1Label, string shiftedPoint2Label, int shiftP1, int shiftP2, int shiftElement, int width, int color)
        {
            Draw(elementLabel, element);
            if (!ReferenceEquals(shiftedElement, element))
            {
                Draw(shiftedLabel, shiftedElement);
            }
        }

        /// <summary>Removes the preview.</summary>
        public void RemoveAllFeatures() => DrawnElements.Clear();

        public void UnHighlightFeatures() => MapLogic.UnhighlightFeatures();

        /// <summary>Highlights the feature the element block of that number (from 1) comes from.</summary>
        public void HighlightFeaturesAndZoom(int elementNumber)
        {
            var block = form.ElementBlocks[elementNumber - 1];
            if (block.Fid > 0)
            {
                MapLogic.HighlightFeatures(new[] { block.Fid }, HighlightModes.Replace, true);
            }
        }

        private void Draw(string label, Element element)
        {
            if (element == null || element is Element.Undefined)
            {
                return;
            }
            DrawnElements.Add(new KeyValuePair<string, Element>(label, element));
            var arc = element is Element.Circle circle ? $", arc radius {circle.Arc.Radius:0.000} through {circle.Arc.MidPoint.X:0.000},{circle.Arc.MidPoint.Y:0.000}" : string.Empty;
            Editor.Output.WriteLine($"Drawn {label}: {element.P1.X:0.000},{element.P1.Y:0.000} to {element.P2.X:0.000},{element.P2.Y:0.000}{arc}");
        }
    }
}
