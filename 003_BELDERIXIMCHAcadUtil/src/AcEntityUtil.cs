using Autodesk.AutoCAD.DatabaseServices;

namespace BELDERIX.IM.CH.AcadUtil
{
    /// <summary>
    /// Appends entities to model space of the active drawing, through the API's
    /// BELDERIX.AC.API.Entities.AcEntityUtil.
    /// </summary>
    public static class AcEntityUtil
    {
        /// <summary>
        /// Appends the entity in a transaction of its own and commits it.
        /// </summary>
        public static ObjectId AppendToDatabase(Entity entity)
        {
            return BELDERIX.AC.API.Entities.AcEntityUtil.AppendToDatabase(entity);
        }

        /// <summary>
        /// Appends the entity within the caller's transaction, which the caller commits.
        /// </summary>
        public static ObjectId AppendToDatabase(Entity entity, Transaction tr)
        {
            return BELDERIX.AC.API.Entities.AcEntityUtil.AppendToDatabase(entity, tr);
        }
    }
}
