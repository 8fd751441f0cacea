// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.ObjectIdCollection: an ordered list of
// object ids.
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ObjectIdCollection : Collection<ObjectId>
    {
        public ObjectIdCollection()
        {
        }

        public ObjectIdCollection(ObjectId[] ids)
            : base(new List<ObjectId>(ids))
        {
        }
    }
}
