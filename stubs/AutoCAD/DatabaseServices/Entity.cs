// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.Entity: an object with geometry in a
// block, with layer, colour, linetype and line weight. Layer and linetype names are looked up in
// the entity's database (or the working one while the entity is in none).
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public abstract class Entity : DBObject
    {
        public Color Color { get; set; } = Color.FromColorIndex(ColorMethod.ByLayer, 256);

        public ObjectId LayerId { get; set; }

        public string Layer
        {
            get => NameOf(LayerId);
            set => LayerId = Find(OwnDatabase.LayerTableId, value);
        }

        public ObjectId LinetypeId { get; set; }

        /// <summary>The linetype's name; "ByLayer" while none is set.</summary>
        public string Linetype
        {
            get => LinetypeId.IsNull ? "ByLayer" : NameOf(LinetypeId);
            set => LinetypeId = Find(OwnDatabase.LinetypeTableId, value);
        }

        public LineWeight LineWeight { get; set; } = LineWeight.ByLayer;

        public double LinetypeScale { get; set; } = 1.0;

        /// <summary>Gives the entity the drawing's current colour (ByLayer) and current layer.</summary>
        public void SetDatabaseDefaults()
        {
            Color = Color.FromColorIndex(ColorMethod.ByLayer, 256);
            LayerId = OwnDatabase.Clayer;
        }

        /// <summary>Shows the entity's changes on screen; the stand-in host has no screen.</summary>
        public void Draw()
        {
        }

        internal override void Joined()
        {
            if (LayerId.IsNull)
            {
                LayerId = database.Clayer;
            }
        }

        /// <summary>The entity as a line of the stand-in's drawing files (see Database.ReadDwgFile): id, type, geometry, layer.</summary>
        internal string FileLine(string layer) => string.Join(" ", new[] { Id.ToString(), GetType().Name }.Concat(GeometryWords()).Concat(new[] { layer }));

        /// <summary>The words that give the entity's geometry in a drawing file (none for types that a drawing file does not rebuild).</summary>
        internal virtual IEnumerable<string> GeometryWords() => Enumerable.Empty<string>();

        private Database OwnDatabase => database ?? HostApplicationServices.WorkingDatabase;

        private static string NameOf(ObjectId id) => id.IsNull ? string.Empty : ((SymbolTableRecord)id.Database.Lookup(id.Handle)).Name;

        private static ObjectId Find(ObjectId tableId, string name)
        {
            var table = (SymbolTable)tableId.Database.Lookup(tableId.Handle);
            return name != null && table.Has(name) ? table[name] : throw new Exception(ErrorStatus.KeyNotFound);
        }
    }
}
