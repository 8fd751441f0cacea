// Stand-in for the Industry Model's map of a document (Autodesk.Map.IM.Map): the drawing window in
// which the user picks, digitizes and highlights features. Every pick is a prompt on the command
// line that takes the next answer the host was given (a FID, "x,y" coordinates, a keyword).
// Digitized geometry goes to the GEOM column as WKT text when the table has one.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Map.MapLogic;
using Autodesk.Map.IM.Map.MeasuringUnitOptions;
using Autodesk.Map.IM.Map.PromptResults;
using AcApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Autodesk.Map.IM.Map
{
    public class MapControl
    {
        private readonly Document document;
        private int drawBursts;

        internal MapControl(Document document)
        {
            this.document = document;
        }

        /// <summary>The FIDs highlighted in the map, in the order they were highlighted.</summary>
        public List<long> HighlightedFids { get; } = new List<long>();

        /// <summary>Raised before the user digitizes features of a class.</summary>
        public event EventHandler<MapServices.DigitizeService.BeforeDigitizeFeaturesEventArgs> BeforeDigitizeFeatures;

        /// <summary>Raised after the user digitized features of a class.</summary>
        public event EventHandler<MapServices.DigitizeService.AfterDigitizeFeaturesEventArgs> AfterDigitizeFeatures;

        /// <summary>How temporary outlines are drawn.</summary>
        public DocumentSettings DocumentSettings { get; } = new DocumentSettings();

        /// <summary>Whether the map offers the function (the stand-in offers all while connected).</summary>
        public bool IsValid(Members member) => IsConnected();

        /// <summary>Writes a message to the command line.</summary>
        public void WriteMessage(string message) => Editor.Output.WriteLine(message);

        /// <summary>Lets the user pick a feature (its FID is answered).</summary>
        public MapPromptFeatureResult SelectFeature(string prompt) =>
            ChooseFeature(prompt, out var feature, out _, out _, out _) ? new MapPromptFeatureResult(Status.Normal, feature) : new MapPromptFeatureResult(Status.Cancel, null);

        /// <summary>Lets the user pick features (their FIDs are answered, separated by commas).</summary>
        public MapPromptFeatureListResult SelectFeatures(string prompt)
        {
            var features = new FeatureList();
            foreach (var text in (Editor.NextAnswer(prompt) ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (long.TryParse(text.Trim(), out var fid) && document.Connection.FeatureClasses.GetFeatureClassWithFID(fid)?.GetFeature(fid) is Feature feature)
                {
                    features.Add(feature);
                }
            }
            return new MapPromptFeatureListResult(features.Count > 0 ? Status.Normal : Status.Cancel, features);
        }

        /// <summary>Places a label of the feature at the point answered ("x,y").</summary>
        public Feature CreateLabel(string prompt, string orientationPrompt, MeasuringUnitDoubleOption orientation, Feature parentFeature, LabelDef labelDefinition)
        {
            var point = GetPoint(prompt);
            return point == null ? null : CreateLabel(parentFeature, labelDefinition, point, 100);
        }

        /// <summary>Places a label of each feature of the selection at the point answered for it.</summary>
        public FeatureList CreateLabel(LabelDef labelDefinition, string prompt, string orientationPrompt, MeasuringUnitDoubleOption orientation, DefaultSelectionProvider selection)
        {
            var labels = new FeatureList();
            foreach (var feature in selection.Features)
            {
                var label = CreateLabel(prompt, orientationPrompt, orientation, feature, labelDefinition);
                if (label != null)
                {
                    labels.Add(label);
                }
            }
            return labels;
        }

        /// <summary>Inserts a label of the feature at the point.</summary>
        public Feature CreateLabel(Feature parentFeature, LabelDef labelDefinition, Graphic.Point position, double size) =>
            parentFeature.FeatureClass.LabelFeatureClass?.InsertLabelFeature(parentFeature.FID, labelDefinition, position.X, position.Y, 0);

        private long nextEntity;

        /// <summary>The temporary outlines drawn, by entity id.</summary>
        public Dictionary<long, Graphic.Polygon> NativeEntities { get; } = new Dictionary<long, Graphic.Polygon>();

        /// <summary>Draws a temporary outline of the polygon; the ids of the entities drawn.</summary>
        public long[] DrawNativeEntityPolygon(Graphic.Polygon polygon, short colorIndex, string patternName, double patternSpace, double patternScale)
        {
            NativeEntities[++nextEntity] = polygon;
            return new[] { nextEntity };
        }

        public void EraseNativeEntities(long[] ids)
        {
            foreach (var id in ids)
            {
                NativeEntities.Remove(id);
            }
        }

        public DrawBurstToken InitiateDrawBurst(bool regenerate) => InitiateDrawBurst();

        /// <summary>The index of the keyword answered, or -1.</summary>
        public int GetKeyword(string message, string[] keywords) => GetKeyword(new MapPromptKeywordOptions(message, keywords));

        /// <summary>The map is connected while a drawing is open.</summary>
        public bool IsConnected(bool askToConnect = false) => AcApplication.DocumentManager.MdiActiveDocument != null;

        /// <summary>
        /// Lets the user pick a feature; the answer is its FID, or "FID,N" to pick it at the segment
        /// from vertex N to N + 1 (the two indices come back). False when nothing is picked.
        /// </summary>
        public bool ChooseFeature(string prompt, out Feature feature, out FeatureClass featureClass, out int subIndex, out int subLayerIndex)
        {
            feature = null;
            featureClass = null;
            subIndex = 0;
            subLayerIndex = 0;
            var answer = (Editor.NextAnswer(prompt) ?? string.Empty).Split(',');
            if (!long.TryParse(answer[0], out var fid))
            {
                return false;
            }
            if (answer.Length > 1 && int.TryParse(answer[1], out var vertex))
            {
                subIndex = vertex;
                subLayerIndex = vertex + 1;
            }
            featureClass = document.Connection.FeatureClasses.GetFeatureClassWithFID(fid);
            feature = featureClass?.GetFeature(fid);
            return feature != null;
        }

        /// <summary>
        /// Lets the user pick a feature at a segment: the answer is "FID" or "FID,N", N the index of the
        /// picked segment's first vertex (counted over the outline and then the holes); the indices of
        /// the segment's two vertices come back. False when nothing is picked. (Called as ChooseFeature
        /// with ref arguments, see MapControlExtensions.)
        /// </summary>
        internal bool ChooseSegment(string prompt, ref Feature feature, ref FeatureClass featureClass, ref int firstVertex, ref int secondVertex)
        {
            var answer = (Editor.NextAnswer(prompt) ?? string.Empty).Split(',');
            if (!long.TryParse(answer[0], out var fid) || document.Connection.FeatureClasses.GetFeatureClassWithFID(fid) is not FeatureClass picked
                || picked.GetFeature(fid) is not Feature found)
            {
                return false;
            }
            feature = found;
            featureClass = picked;
            firstVertex = answer.Length > 1 && int.TryParse(answer[1], out var index) ? index : 0;
            secondVertex = firstVertex + 1;
            return true;
        }

        /// <summary>Whether the map redraws at once after each change.</summary>
        public bool AutoRegenerate { get; set; } = true;

        /// <summary>Redraws what changed while the map did not redraw.</summary>
        public void RegenenerateFromModificationLog() => Editor.Output.WriteLine("Map regenerated");

        public void HighlightFeatures(FeatureList features, HighlightModes mode, bool zoomTo = false) => HighlightFeatures(features.FIDs, mode, zoomTo);

        public void HighlightFeatures(long[] fids, HighlightModes mode, bool zoomTo = false)
        {
            if (mode == HighlightModes.Replace || mode == HighlightModes.igeHighlightReplace || mode == HighlightModes.Set)
            {
                HighlightedFids.Clear();
            }
            HighlightedFids.AddRange(fids.Where(f => !HighlightedFids.Contains(f)));
            Editor.Output.WriteLine($"Highlighted FIDs: {string.Join(", ", HighlightedFids)}");
        }

        public void UnhighlightFeatures()
        {
            HighlightedFids.Clear();
            Editor.Output.WriteLine("Highlighted FIDs: none");
        }

        /// <summary>Holds back redraws until the token is disposed; the map redraws once then.</summary>
        public DrawBurstToken InitiateDrawBurst()
        {
            drawBursts++;
            return new DrawBurstToken(() => drawBursts--);
        }

        /// <summary>The index of the keyword answered, or -1.</summary>
        public int GetKeyword(MapPromptKeywordOptions options)
        {
            var answer = Editor.NextAnswer($"{options.Message} [{string.Join("/", options.KeyWordList.Select(k => k.GlobalNameShortCut))}]");
            return options.KeyWordList.FindIndex(k => string.Equals(k.GlobalNameShortCut, answer, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Digitizes features of the class: each answer is the "x,y;x,y..." vertices of one
        /// geometry (of a point: one "x,y"); the features are inserted, below the parent feature (FID_PARENT) when one is
        /// given. Stops at the first missing answer, or after one feature for a single digitize.
        /// </summary>
        public FeatureList DigitizeFeatures(FeatureClass featureClass, FeatureClassType type, string prompt)
            => DigitizeFeatures(featureClass, type, prompt, null, false);

        public FeatureList DigitizeFeatures(FeatureClass featureClass, FeatureClassType type, string prompt, object template, bool digitizeSinglePart, Feature parentFeature = null)
            => InsertGeometries(featureClass, type, prompt, digitizeSinglePart, parentFeature);

        /// <summary>
        /// Makes features of drawing entities the user selects; each answer gives the vertices of
        /// one selected entity, as for <see cref="DigitizeFeatures"/>.
        /// </summary>
        public FeatureList InsertEntitiesFromGraphics(FeatureClass featureClass, string prompt, bool singleSelection, Feature parentFeature = null)
            => InsertGeometries(featureClass, featureClass.Type, prompt, singleSelection, parentFeature);

        /// <summary>The features of the class whose area holds the point the user picks ("x,y"); null when cancelled.</summary>
        /// <summary>As <see cref="GetGeometricRelatedFeatures(FeatureClass)"/>; the outline's colour and pattern are not drawn.</summary>
        public FeatureList GetGeometricRelatedFeatures(FeatureClass featureClass, short colorIndex, string patternName, double patternSpace, double patternScale) =>
            GetGeometricRelatedFeatures(featureClass);

        public FeatureList GetGeometricRelatedFeatures(FeatureClass featureClass)
        {
            var point = GetPoint($"Pick a point in {featureClass.Caption}:");
            return point == null ? null : featureClass.GetFeatures(true, point);
        }

        /// <summary>The point answered as "x,y", or null.</summary>
        /// <summary>The point answered as "x,y"; the status says Cancel when none was given.</summary>
        public Graphic.Point GetPoint(string prompt, ref PromptResults.MapPromptStatus status)
        {
            var point = GetPoint(prompt);
            status = point == null ? PromptResults.MapPromptStatus.Cancel : PromptResults.MapPromptStatus.Normal;
            return point;
        }

        public Graphic.Point GetPoint(string prompt)
        {
            var points = ParsePoints(Editor.NextAnswer(prompt));
            return points.Count == 1 ? points[0] : null;
        }

        /// <summary>The line answered as its "x,y;x,y..." vertices (two at least); its LineString is null otherwise.</summary>
        public MapPromptLineStringResult GetLineString(MapPromptLineStringOptions options)
        {
            var points = ParsePoints(Editor.NextAnswer(options.Message));
            return new MapPromptLineStringResult(points.Count >= 2 ? new Graphic.LineString(points) : null);
        }

        /// <summary>The area answered as its "x,y;x,y..." ring (three vertices at least), or null.</summary>
        public Graphic.Polygon GetPolygon(string prompt)
        {
            var points = ParsePoints(Editor.NextAnswer(prompt));
            return points.Count >= 3 ? new Graphic.Polygon(points) : null;
        }

        /// <summary>The axis-parallel rectangle between two corners the user picks ("x,y" each), closed, counter-clockwise; null when cancelled.</summary>
        public Graphic.Polygon GetRectangle(string firstPrompt, string secondPrompt)
        {
            var first = GetPoint(firstPrompt);
            var second = first == null ? null : GetPoint(secondPrompt);
            if (second == null)
            {
                return null;
            }
            double x1 = System.Math.Min(first.X, second.X), x2 = System.Math.Max(first.X, second.X), y1 = System.Math.Min(first.Y, second.Y), y2 = System.Math.Max(first.Y, second.Y);
            return new Graphic.Polygon(new[] { new Graphic.Point(x1, y1), new Graphic.Point(x2, y1), new Graphic.Point(x2, y2), new Graphic.Point(x1, y2), new Graphic.Point(x1, y1) });
        }

        /// <summary>The orientation answered (in the option's unit); false when none is given.</summary>
        public bool GetOrientation(string prompt, Graphic.Point basePoint, MeasuringUnitDoubleOption option, ref double orientation)
        {
            if (!double.TryParse(Editor.NextAnswer($"{prompt} <{option.Value.ToString(CultureInfo.InvariantCulture)}>"), NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
            {
                return false;
            }
            orientation = value;
            return true;
        }

        /// <summary>The orientation answered; false when none is given.</summary>
        public bool GetOrientation(string prompt, Graphic.Point basePoint, out double orientation) =>
            double.TryParse(Editor.NextAnswer(prompt), NumberStyles.Float, CultureInfo.InvariantCulture, out orientation);

        /// <summary>Gives the map window the input focus.</summary>
        public void SetFocus() => Editor.Output.WriteLine("Map focused");

        private FeatureList InsertGeometries(FeatureClass featureClass, FeatureClassType type, string prompt, bool single, Feature parentFeature)
        {
            var features = new FeatureList();
            List<Graphic.Point> points;
            while ((points = Vertices(type, Editor.NextAnswer(prompt))).Count > 0)
            {
                var feature = featureClass.CreateFeature();
                if (featureClass.Columns.Any(c => string.Equals(c, "GEOM", StringComparison.OrdinalIgnoreCase)))
                {
                    feature.Attributes["GEOM"].Value = Wkt(type, points);
                }
                if (parentFeature != null)
                {
                    feature.Attributes["FID_PARENT"].Value = parentFeature.FID;
                }
                featureClass.InsertFeature(ref feature);
                features.Add(feature);
                if (single)
                {
                    break;
                }
            }
            return features;
        }

        private static string Wkt(FeatureClassType type, List<Graphic.Point> points)
        {
            var coordinates = string.Join(", ", points.Select(p => string.Format(CultureInfo.InvariantCulture, "{0} {1}", p.X, p.Y)));
            switch (type)
            {
                case FeatureClassType.Point:
                    return $"POINT ({coordinates})";
                case FeatureClassType.Polygon:
                case FeatureClassType.CompoundAreaFeature:
                    return $"POLYGON (({coordinates}))";
                default:
                    return points.Count == 1 ? $"POINT ({coordinates})" : $"LINESTRING ({coordinates})";
            }
        }

        /// <summary>The vertices of a digitized geometry: a point takes one, so an answer of several gives none.</summary>
        private static List<Graphic.Point> Vertices(FeatureClassType type, string answer)
        {
            var points = ParsePoints(answer);
            return type == FeatureClassType.Point && points.Count > 1 ? new List<Graphic.Point>() : points;
        }

        private static List<Graphic.Point> ParsePoints(string answer)
        {
            var points = new List<Graphic.Point>();
            foreach (var vertex in (answer ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var xy = vertex.Split(',');
                if (xy.Length != 2 || !double.TryParse(xy[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var x) || !double.TryParse(xy[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var y))
                {
                    return new List<Graphic.Point>();
                }
                points.Add(new Graphic.Point(x, y));
            }
            return points;
        }
    
        /// <summary>
        /// Digitizes features of the class as <see cref="DigitizeFeatures(FeatureClass, FeatureClassType, string, object, bool, Feature)"/>;
        /// a feature for which the callback answers true is handed back without being inserted (a temporary feature).
        /// </summary>
        public FeatureList DigitizeFeatures(FeatureClass featureClass, FeatureClassType type, string prompt, object template, bool singleFeature, Feature parentFeature, InsertTemporaryFeatureDelegate temporaryFeature)
        {
            var features = new FeatureList();
            List<Graphic.Point> points;
            while ((points = Vertices(type, Editor.NextAnswer(prompt))).Count > 0)
            {
                var feature = featureClass.CreateFeature();
                feature.Attributes["GEOM"].Value = Wkt(type, points);
                if (parentFeature != null)
                {
                    feature.Attributes["FID_PARENT"].Value = parentFeature.FID;
                }
                if (!temporaryFeature(ref feature, true))
                {
                    featureClass.InsertFeature(ref feature);
                }
                features.Add(feature);
                if (singleFeature)
                {
                    break;
                }
            }
            return features;
        }
}
}
