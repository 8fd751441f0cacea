using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Colors;


namespace BELDERIX.IM.CH.AcadUtil
{
    /// <summary>
    /// Base class for every entity that will be drawed in AutoCAD model space.
    /// Any entity must be add to a transaction in order to appear on the AutoCAD editor
    /// </summary>
    public class AcEntity
    {
        /// <summary>
        /// ObjectId.Null means no layer was chosen, so setDefaults leaves the database default
        /// layer.
        /// </summary>
        private ObjectId m_layerId = ObjectId.Null;
        private Color m_color = null;

        /// <summary>
        /// Set the layer for the entity
        /// </summary>
        /// <param name="layer">layer name</param>
        public void setLayer(string layer)
        {
            // If the layer lookup does not yield a valid id, setDefaults skips the layer.
            AcLayer oLayer = new AcLayer(layer);
            m_layerId = oLayer.getObjectId();
        }

        /// <summary>
        /// Set the layer for the entity
        /// </summary>
        /// <param name="layerId">layer id</param>
        public void setLayerId(ObjectId layerId)
        {
            m_layerId = layerId;
        }

        /// <summary>
        /// Set the line color for the entity
        /// </summary>
        /// <param name="color">color</param>
        public void setColor(Color color)
        {
            m_color = color;
        }

        /// <summary>
        /// Set the line color for the entity
        /// </summary>
        /// <param name="colorIndex">colorIndex</param>
        public void setColorIndex(short colorIndex)
        {
            if (m_color == null)
            {
                m_color = new Color();
            }
            // The colour built above is always replaced here, so only the ByAci index result is
            // kept.
            m_color = Color.FromColorIndex(Autodesk.AutoCAD.Colors.ColorMethod.ByAci, colorIndex);
        }

        /// <summary>
        /// Set the default values for the entity
        /// </summary>
        /// <param name="entity">entity</param>
        public void setDefaults(Entity entity)
        {
            // Database defaults are applied first; a stored layer or colour then overrides them,
            // and unset ones keep the defaults.
            entity.SetDatabaseDefaults();
            if (m_layerId.IsValid)
            {
                entity.LayerId = m_layerId;
            }
            if (m_color != null)
            {
                entity.Color = m_color;
            }
        }

        /// <summary>
        /// Add the entity to the current transaction. 
        /// </summary>
        /// <param name="entity">entity</param>
        /// <returns>The ID of the new AcEntity.</returns>
        public ObjectId appendToDatabase(Entity entity, Transaction tr)
        {
            return AcEntityUtil.AppendToDatabase(entity, tr);
        }

        /// <summary>
        /// Add the entity to the current transaction. 
        /// </summary>
        /// <param name="entity">entity</param>
        /// <returns>The ID of the new AcEntity.</returns>
        public ObjectId appendToDatabase(Entity entity)
        {
            return AcEntityUtil.AppendToDatabase(entity);
        }
    }

}
