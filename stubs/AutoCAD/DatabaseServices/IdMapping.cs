// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.IdMapping: the ids of a clone, each
// source object's id with the id of its copy.
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class IdMapping
    {
        internal Dictionary<ObjectId, ObjectId> Pairs { get; } = new Dictionary<ObjectId, ObjectId>();
    }
}
