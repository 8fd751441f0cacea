// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.BlockTableRecord: a block definition
// (model space and paper space are two of them) holding its entities. Entities appended before the
// block is in a database join it together with the block.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class BlockTableRecord : SymbolTableRecord, IEnumerable
    {
        public const string ModelSpace = "*Model_Space";
        public const string PaperSpace = "*Paper_Space";

        private List<ObjectId> entities = new List<ObjectId>();
        private List<Entity> waiting = new List<Entity>();

        public Point3d Origin { get; set; }

        /// <summary>Adds the entity; its id, or ObjectId.Null while the block is not in a database yet.</summary>
        public ObjectId AppendEntity(Entity entity)
        {
            if (database == null)
            {
                waiting.Add(entity);
                return ObjectId.Null;
            }
            UpgradeOpen();
            return Append(entity);
        }

        public BlockTableRecordEnumerator GetEnumerator() => new BlockTableRecordEnumerator(Entities().Select(e => e.Id).ToList());

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>The entities that are not erased.</summary>
        internal IEnumerable<Entity> Entities() => entities.Select(id => database.Lookup(id.Handle)).OfType<Entity>().Where(e => !e.IsErased);

        internal override void Joined()
        {
            waiting.ForEach(e => Append(e));
            waiting.Clear();
        }

        private ObjectId Append(Entity entity)
        {
            var id = database.Register(entity);
            entity.ownerId = Id;
            entities.Add(id);
            return id;
        }

        /// <summary>Whether the block is a layout's (model space, paper space).</summary>
        public bool IsLayout => Name.StartsWith(ModelSpace, System.StringComparison.OrdinalIgnoreCase) || Name.StartsWith(PaperSpace, System.StringComparison.OrdinalIgnoreCase);

        /// <summary>Whether the block is anonymous: a name beginning with "*" that is no layout's.</summary>
        public bool IsAnonymous => Name.StartsWith("*") && !IsLayout;

        /// <summary>Whether the block defines attributes (the stand-in's drawing files say so: see Database.ReadDwgFile).</summary>
        public bool HasAttributeDefinitions { get; internal set; }
    }
}
