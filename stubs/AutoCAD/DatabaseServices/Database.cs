// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.Database: a drawing, kept in memory as
// its objects by handle. A default drawing has model and paper space, layer 0, the linetypes
// ByBlock, ByLayer and Continuous, the text style and multiline style Standard and the
// registered application ACAD.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;

// The map stand-in's export writes its entities as this stand-in's drawing files hold them (Entity.FileLine).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Stubs.Map")]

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

        /// <summary>The stand-in saves a drawing as a text listing of its model space entities (id, type, geometry, layer), one a line.</summary>
        public void SaveAs(string fileName, DwgVersion version)
        {
            System.IO.File.WriteAllLines(fileName, ModelSpaceEntities().Select(entity => entity.FileLine(entity.Layer)));
            Modified = false;
        }

        /// <summary>
        /// Reads a drawing file into this database. The stand-in's drawing files are text, one table record a line:
        /// "BLOCK name [ATTDEF]" (ATTDEF: the block defines attributes), "LINETYPE name [description]",
        /// "TEXTSTYLE name [font file]", "LAYER name" (a name the table holds already is kept), and the entity lines SaveAs
        /// writes, "(id) type geometry layer": points ("x,y,z") and polylines ("x,y,bulge" a vertex, "Closed") join model
        /// space on their layer (added when missing); other lines are passed over.
        /// </summary>
        public void ReadDwgFile(string fileName, FileOpenMode mode, bool allowCPConversion, string password)
        {
            if (!System.IO.File.Exists(fileName))
            {
                throw new Runtime.Exception(Runtime.ErrorStatus.FileNotFound);
            }
            foreach (var line in System.IO.File.ReadAllLines(fileName))
            {
                var words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length < 2)
                {
                    continue;
                }
                var rest = words.Length > 2 ? words[2] : string.Empty;
                switch (words[0].ToUpperInvariant())
                {
                    case "BLOCK":
                        Add(BlockTableId, new BlockTableRecord { Name = words[1], HasAttributeDefinitions = rest.Equals("ATTDEF", StringComparison.OrdinalIgnoreCase) });
                        break;
                    case "LINETYPE":
                        Add(LinetypeTableId, new LinetypeTableRecord { Name = words[1], AsciiDescription = rest });
                        break;
                    case "TEXTSTYLE":
                        Add(TextStyleTableId, new TextStyleTableRecord { Name = words[1], FileName = rest });
                        break;
                    case "LAYER":
                        Add(LayerTableId, new LayerTableRecord { Name = words[1] });
                        break;
                    default:
                        ReadEntity(line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
                        break;
                }
            }
        }

        /// <summary>The record's id in the table: the one of that name that the table holds, else the record added.</summary>
        private ObjectId Add(ObjectId tableId, SymbolTableRecord record)
        {
            var table = (SymbolTable)Lookup(tableId.Handle);
            return table.Has(record.Name) ? table[record.Name] : table.Add(record);
        }

        /// <summary>Puts the point or polyline of an entity line ("(id) type geometry layer") into model space.</summary>
        private void ReadEntity(string[] words)
        {
            var blockTable = (BlockTable)Lookup(BlockTableId.Handle);
            var geometry = words.Skip(2).TakeWhile(w => w == "Closed" || w.Split(',').Length == 3).ToList();
            var numbers = geometry.Where(w => w != "Closed").Select(w => w.Split(',').Select(n => double.Parse(n, System.Globalization.CultureInfo.InvariantCulture)).ToArray()).ToList();
            Entity entity;
            switch (words[0].StartsWith("(") && words.Length > geometry.Count + 2 && numbers.Count > 0 && blockTable.Has(BlockTableRecord.ModelSpace) ? words[1] : null)
            {
                case nameof(DBPoint):
                    entity = new DBPoint(new Point3d(numbers[0][0], numbers[0][1], numbers[0][2]));
                    break;
                case nameof(Polyline):
                    var polyline = new Polyline { Closed = geometry.Contains("Closed") };
                    numbers.ForEach(n => polyline.AddVertexAt(polyline.NumberOfVertices, new Point2d(n[0], n[1]), n[2], 0, 0));
                    entity = polyline;
                    break;
                default:
                    return;
            }
            entity.LayerId = Add(LayerTableId, new LayerTableRecord { Name = string.Join(" ", words.Skip(geometry.Count + 2)) });
            ((BlockTableRecord)Lookup(blockTable[BlockTableRecord.ModelSpace].Handle)).AppendEntity(entity);
        }

        /// <summary>
        /// Copies these table records into the table of another database (ownerId); a record whose name the table
        /// already holds is kept there with Ignore (else the copy is refused). The mapping gets each copy's id.
        /// </summary>
        public void WblockCloneObjects(ObjectIdCollection identifiers, ObjectId ownerId, IdMapping mapping, DuplicateRecordCloning cloning, bool deferTranslation)
        {
            var owner = ownerId.Database?.Lookup(ownerId.Handle) as SymbolTable ?? throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput);
            foreach (var id in identifiers)
            {
                var record = (SymbolTableRecord)Lookup(id.Handle);
                if (owner.Has(record.Name) && cloning == DuplicateRecordCloning.Ignore)
                {
                    mapping.Pairs[id] = owner[record.Name];
                    continue;
                }
                var copy = (SymbolTableRecord)Activator.CreateInstance(record.GetType(), true);
                copy.RestoreState(record.SaveState());
                mapping.Pairs[id] = owner.Add(copy);
            }
        }

        /// <summary>
        /// Loads the multiline style of that name from a multiline style file (.mln: group code and value lines;
        /// code 2 names a style, code 3 gives its description) into the multiline style dictionary.
        /// </summary>
        public void LoadMlineStyleFile(string name, string fileName)
        {
            var lines = System.IO.File.ReadAllLines(fileName).Select(l => l.Trim()).ToList();
            var dictionary = (DBDictionary)Lookup(MLStyleDictionaryId.Handle);
            MlineStyle style = null;
            for (var i = 0; i + 1 < lines.Count && (style == null || lines[i] != "0" && lines[i] != "2"); i += 2)
            {
                if (lines[i] == "2" && string.Equals(lines[i + 1], name, StringComparison.OrdinalIgnoreCase))
                {
                    style = new MlineStyle { Name = name };
                }
                else if (lines[i] == "3" && style != null)
                {
                    style.Description = lines[i + 1];
                }
            }
            if (style != null)
            {
                if (dictionary.Contains(name))
                {
                    throw new Runtime.Exception(Runtime.ErrorStatus.DuplicateRecordName);
                }
                dictionary.SetAt(name, style);
                return;
            }
            throw new Runtime.Exception(Runtime.ErrorStatus.KeyNotFound);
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
