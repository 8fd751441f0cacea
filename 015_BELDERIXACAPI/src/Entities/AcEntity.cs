/*
 * Base for the entity builders: it holds an optional layer id and colour, which SetDefaults
 * applies over the database defaults of a new entity, and passes appends through to AcEntityUtil.
 */
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;

namespace BELDERIX.AC.API.Entities
{
    public class AcEntity
    {
        ObjectId layerId = ObjectId.Null;
        Color color;

        /// <summary>
        /// Stores whatever id AcLayer.GetObjectId returns for the name; SetDefaults applies it only
        /// when that id is valid.
        /// </summary>
        public void SetLayer(string layer)
        {
            var acLayer = new AcLayer(layer);
            layerId = acLayer.GetObjectId();
        }

        public void SetLayerId(ObjectId layerId)
        {
            this.layerId = layerId;
        }

        public void SetColor(Color color)
        {
            this.color = color;
        }

        /// <summary>
        /// The index is an AutoCAD Color Index value, stored as a colour with ColorMethod.ByAci.
        /// </summary>
        public void SetColorIndex(short colorIndex)
        {
            if (color == null) color = new Color();
            color = Color.FromColorIndex(ColorMethod.ByAci, colorIndex);
        }

        /// <summary>
        /// Database defaults go first, so the stored layer and colour override them; an unset layer
        /// or colour keeps the default.
        /// </summary>
        public void SetDefaults(Entity entity)
        {
            entity.SetDatabaseDefaults();
            if (layerId.IsValid)
            {
                entity.LayerId = layerId;
            }
            if (color != null)
            {
                entity.Color = color;
            }
        }

        public ObjectId AppendToDatabase(Entity entity, Transaction tr)
        {
            return AcEntityUtil.AppendToDatabase(entity, tr);
        }

        public ObjectId AppendToDatabase(Entity entity)
        {
            return AcEntityUtil.AppendToDatabase(entity);
        }
    }
}
