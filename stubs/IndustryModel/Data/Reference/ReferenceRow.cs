// Stand-in for the Industry Model's Autodesk.Map.IM.Data.Reference.ReferenceRow: a named set of
// default values for new features of one feature class, owned by a user (public rows are shared).
// Create, Update and Delete write it to the document's reference rows (TBConnection.ReferenceRows).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Data.Reference
{
    public class ReferenceRow
    {
        public ReferenceRow(FeatureClass featureClass, string name)
        {
            FeatureClass = featureClass;
            Name = name;
        }

        /// <summary>A new row, named later (its name is empty until then).</summary>
        public ReferenceRow(FeatureClass featureClass)
            : this(featureClass, string.Empty)
        {
        }

        public FeatureClass FeatureClass { get; }

        public FeatureClass Table => FeatureClass;

        public string Name { get; set; }

        public long ID { get; private set; }

        public bool IsPublic { get; set; }

        public bool SetLastValue { get; set; }

        public string UserId { get; set; }

        /// <summary>Whether the signed-in user owns the row.</summary>
        public bool IsOwner => FeatureClass.Connection.TBSysConnection.Users[FeatureClass.Connection.TBSysConnection.SelectedUser?.Name ?? string.Empty]?.ID.ToString() == UserId;

        public Attributes ReferenceAttributes { get; } = new Attributes(new Dictionary<string, object>());

        private List<ReferenceRow> Rows => FeatureClass.Connection.ReferenceRows.Rows(FeatureClass);

        /// <summary>Adds the row to its feature class's reference rows with a new id.</summary>
        public void Create()
        {
            var rows = FeatureClass.Connection.ReferenceRows;
            ID = rows.NextId();
            Rows.Add(this);
        }

        /// <summary>Saves the row's values; the rows are kept in memory, so a created row holds them already.</summary>
        public void Update()
        {
            if (!Rows.Contains(this))
            {
                throw new InvalidOperationException($"Reference row {Name} is not created.");
            }
        }

        public void Delete() => Rows.Remove(this);
    }
}
