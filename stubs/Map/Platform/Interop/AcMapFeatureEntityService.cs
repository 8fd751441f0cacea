// Stand-in for Map 3D's Autodesk.Gis.Map.Platform.Interop.AcMapFeatureEntityService: which drawing
// entities show map features. The stand-in draws each feature as its own entities (a point, or a
// polyline per line or ring), so every feature entity is a main entity of one feature.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using OSGeo.MapGuide;
using AcApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Autodesk.Gis.Map.Platform.Interop
{
    public static class AcMapFeatureEntityService
    {
        public enum FeatureEntityType
        {
            kAcMapFeatureEntityType_None = 0,
            kAcMapFeatureEntityType_Main = 1,
            kAcMapFeatureEntityType_Sub = 2,
        }

        private static readonly Dictionary<ObjectId, (MgLayerBase Layer, int Feature)> features = new Dictionary<ObjectId, (MgLayerBase, int)>();

        public static int GetEntityType(ObjectId id) =>
            (int)(id.IsValid && features.ContainsKey(id) ? FeatureEntityType.kAcMapFeatureEntityType_Main : FeatureEntityType.kAcMapFeatureEntityType_None);

        /// <summary>The features of the main feature entities in the selection set.</summary>
        public static MgSelectionBase GetSelection(SelectionSet selectionSet) =>
            Selection(selectionSet.GetObjectIds().Where(id => GetEntityType(id) == (int)FeatureEntityType.kAcMapFeatureEntityType_Main));

        /// <summary>The map layer whose feature the entity shows, or null.</summary>
        public static MgLayerBase GetLayer(ObjectId id) => features.TryGetValue(id, out var feature) ? feature.Layer : null;

        /// <summary>The features of the entities.</summary>
        public static MgSelectionBase GetFeatures(ObjectId[] ids) => Selection(ids);

        private static MgSelectionBase Selection(IEnumerable<ObjectId> ids) =>
            new MgSelectionBase(ids.Where(id => id.IsValid && features.ContainsKey(id)).Select(id => features[id]));

        /// <summary>The entities of the layers' features that are not erased, a line each as the AutoCAD stand-in saves a drawing (id, type, geometry, map layer).</summary>
        internal static IEnumerable<string> Listing(IEnumerable<MgLayerBase> layers)
        {
            var shown = layers.ToList();
            using (var transaction = AcApplication.DocumentManager.MdiActiveDocument.Database.TransactionManager.StartTransaction())
            {
                return features.Where(f => shown.Contains(f.Value.Layer) && f.Key.IsValid)
                    .Select(f => ((Entity)transaction.GetObject(f.Key, OpenMode.ForRead)).FileLine(f.Value.Layer.Name)).ToList();
            }
        }

        /// <summary>Draws the feature's geometry in model space of the active drawing and records its entities.</summary>
        internal static ObjectId[] Draw(MgLayerBase layer, int feature, MgGeometry geometry)
        {
            var database = AcApplication.DocumentManager.MdiActiveDocument.Database;
            using (var transaction = database.TransactionManager.StartTransaction())
            {
                var blockTable = (BlockTable)transaction.GetObject(database.BlockTableId, OpenMode.ForRead);
                var modelSpace = (BlockTableRecord)transaction.GetObject(blockTable[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                var ids = Entities(geometry).Select(entity =>
                {
                    var id = modelSpace.AppendEntity(entity);
                    transaction.AddNewlyCreatedDBObject(entity, true);
                    features[id] = (layer, feature);
                    return id;
                }).ToArray();
                transaction.Commit();
                return ids;
            }
        }

        private static IEnumerable<Entity> Entities(MgGeometry geometry)
        {
            switch (geometry)
            {
                case MgPoint point:
                    return new[] { new DBPoint(new Point3d(point.Coordinate.X, point.Coordinate.Y, 0)) };
                case MgLineString line:
                    return new[] { Polyline(line.Coordinates.Select(c => (c, 0.0)), false) };
                case MgPolygon polygon:
                    return new[] { polygon.ExteriorRing }.Concat(Enumerable.Range(0, polygon.GetInteriorRingCount()).Select(polygon.GetInteriorRing))
                        .Select(ring => Polyline(ring.Coordinates.Select(c => (c, 0.0)), true));
                case MgCurveString curve:
                    return new[] { Polyline(Vertices(curve.Segments), false) };
                case MgCurvePolygon polygon:
                    return new[] { polygon.ExteriorRing }.Concat(Enumerable.Range(0, polygon.GetInteriorRingCount()).Select(polygon.GetInteriorRing))
                        .Select(ring => Polyline(Vertices(ring.Segments), true));
                default:
                    return geometry.Members.SelectMany(Entities);
            }
        }

        /// <summary>The vertices of a curve with the bulge of the piece that starts at each.</summary>
        private static IEnumerable<(MgCoordinate, double)> Vertices(IEnumerable<MgCurveSegment> segments) =>
            segments.SelectMany(segment => segment is MgArcSegment arc
                ? new[] { (arc.StartCoordinate, arc.Bulge) }
                : ((MgLinearSegment)segment).Coordinates.Take(((MgLinearSegment)segment).Coordinates.Count - 1).Select(c => (c, 0.0)))
            .Concat(new[] { (segments.Last().End, 0.0) });

        /// <summary>A polyline through the vertices; a closed one leaves out a last vertex that repeats the first.</summary>
        private static Polyline Polyline(IEnumerable<(MgCoordinate Coordinate, double Bulge)> vertices, bool closed)
        {
            var list = vertices.ToList();
            if (closed && list.Count > 1 && list[0].Coordinate.X == list[list.Count - 1].Coordinate.X && list[0].Coordinate.Y == list[list.Count - 1].Coordinate.Y)
            {
                list.RemoveAt(list.Count - 1);
            }
            var polyline = new Polyline { Closed = closed };
            for (var i = 0; i < list.Count; i++)
            {
                polyline.AddVertexAt(i, new Point2d(list[i].Coordinate.X, list[i].Coordinate.Y), list[i].Bulge, 0, 0);
            }
            return polyline;
        }
    }
}
