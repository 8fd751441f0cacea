/*
 * Contract for entities that create themselves in a drawing database inside the caller's
 * transaction and return the new ObjectId.
 */
using Autodesk.AutoCAD.DatabaseServices;

namespace BELDERIX.AC.API.Entities
{
    public interface IEntity
    {
        ObjectId CreateAndAppendToDB(Transaction transaction);
    }
}
