// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.Database: a drawing, kept in memory as
// its objects by handle. A default drawing has model and paper space, layer 0, the linetypes
// ByBlock, ByLayer and Continuous, the text style and multiline style Standard and the
// registered application ACAD.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class Database : IDisposable
    {
        private readonly Dictionary<long, DBObject> objects = new Dictionary<long, DBObject>();
        private long nextHandle = 1;

        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            TransactionManager = new TransactionManager(this);
            BlockTableId = Register(new BlockTable());
            LayerTableId = Register(new LayerTable());
            LinetypeTableId = Register(new LinetypeTable());
            TextStyleTableId = Register(new TextStyleTable());
            RegAppTableId = Register(new RegAppTable());
            MLStyleDictionaryId = Register(new DBDictionary());
            if (buildDefaultDrawing)
            {
                var blockTable = (BlockTable)Lookup(BlockTableId.Handle);
                blockTable.Add(new BlockTableRecord { Name = BlockTableRecord.ModelSpace });
                blockTable.Add(new BlockTableRecord { Name = BlockTableRecord.PaperSpace });
                Clayer = ((LayerTable)Lookup(LayerTableId.Handle)).Add(new LayerTableRecord { Name = "0", Color = Color.FromColorIndex(ColorMethod.ByAci, 7) });
                var linetypes = (LinetypeTable)Lookup(LinetypeTableId.Handle);
                linetypes.Add(new LinetypeTableRecord { Name = "ByBlock" });
                Celtype = linetypes.Add(new LinetypeTableRecord { Name = "ByLayer" });
                linetypes.Add(new LinetypeTableRecord { Name = "Continuous", AsciiDescription = "Solid line" });
                ((TextStyleTable)Lookup(TextStyleTableId.Handle)).Add(new TextStyleTableRecord { Name = "Standard", FileName = "arial.ttf" });
                ((RegAppTable)Lookup(RegAppTableId.Handle)).Add(new RegAppTableRecord { Name = "ACAD" });
                ((DBDictionary)Lookup(MLStyleDictionaryId.Handle)).SetAt("Standard", new MlineStyle { Name = "Standard" });
            }
            Modified = false;
        }

        public TransactionManager TransactionManager { get; }

        public ObjectId BlockTableId { get; }

        public ObjectId LayerTableId { get; }

        public ObjectId LinetypeTableId { get; }

        public ObjectId TextStyleTableId { get; }

        public ObjectId RegAppTableId { get; }

        public ObjectId MLStyleDictionaryId { get; }

        /// <summary>The current layer.</summary>
        public ObjectId Clayer { get; set; }

        /// <summary>The current linetype.</summary>
        public ObjectId Celtype { get; set; }

        /// <summary>The number of decimal places of linear units (LUPREC), 4 in a new drawing.</summary>
        public int Luprec { get; set; } = 4;

        /// <summary>The lower corner of the model space entities' box (1e20 each way when there are none).</summary>
        public Point3d Extmin => ModelSpaceExtents()?.MinPoint ?? new Point3d(1e20, 1e20, 1e20);

        /// <summary>The upper corner of the model space entities' box (-1e20 each way when there are none).</summary>
        public Point3d Extmax => ModelSpaceExtents()?.MaxPoint ?? new Point3d(-1e20, -1e20, -1e20);

        /// <summary>True once a transaction has committed a change since the drawing was opened or saved.</summary>
        internal bool Modified { get; set; }

        public void Dispose()
        {
        }

        /// <summary>The stand-in saves a drawing as a text listing of its model space entities (id, type, layer), one a line.</summary>
        public void SaveAs(string fileName, DwgVersion version)
        {
            System.IO.File.WriteAllLines(fileName, ModelSpaceEntities().Select(entity => $"{entity.Id} {entity.GetType().Name} {entity.Layer}"));
            Modified = false;
        }

        internal DBObject Lookup(long handle) => objects.TryGetValue(handle, out var dbObject) ? dbObject : null;

        internal ObjectId Register(DBObject dbObject)
        {
            dbObject.database = this;
            dbObject.handle = nextHandle++;
            objects[dbObject.handle] = dbObject;
            dbObject.Joined();
            return dbObject.Id;
        }

        internal void Replace(long handle, DBObject newObject)
        {
            newObject.database = this;
            newObject.handle = handle;
            objects[handle] = newObject;
        }

        /// <summary>The entities of model space that are not erased.</summary>
        internal IEnumerable<Entity> ModelSpaceEntities()
        {
            var blockTable = (BlockTable)Lookup(BlockTableId.Handle);
            return blockTable.Has(BlockTableRecord.ModelSpace) ? ((BlockTableRecord)Lookup(blockTable[BlockTableRecord.ModelSpace].Handle)).Entities() : Enumerable.Empty<Entity>();
        }

        private Extents3d? ModelSpaceExtents() =>
            Extents3d.Around(ModelSpaceEntities().Select(e => e.Bounds).Where(b => b != null).SelectMany(b => new[] { b.Value.MinPoint, b.Value.MaxPoint }));
    }
}
