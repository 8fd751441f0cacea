/*
 * Snapshots a Relation's column names, table names, active flag and merge and split modes into
 * public fields, with no write-back method.
 */
using BELDERIX.IM.CH.InterlisExport.API;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.InterlisExport.Configuration
{
    public class CIliRelation
    {
        public CIliRelation()
        { }

        public CIliRelation(Relation relation)
        {
            this.Create(relation);
        }
        public long ID;
        public bool ACTIVE;
        public string CHILD_COLUMN_NAME;
        public string CHILD_TABLE_NAME;
        public bool CREATE_CHILD;
        public string DELETE_CHILD;
        public string PARENT_COLUMN_NAME;
        public string PARENT_TABLE_NAME;
        /// <summary>
        /// MERGE_MODE and SPLIT_MODE keep the library's enum types, so the values are stored as
        /// they are, without conversion.
        /// </summary>
        public RelationMergeMode MERGE_MODE;
        public RelationSplitMode SPLIT_MODE;

        private void Create(Relation relation)
        {
            this.ID = relation.ID;
            this.ACTIVE = relation.Active;
            this.CHILD_COLUMN_NAME = relation.ChildColumnName;
            this.CHILD_TABLE_NAME = relation.ChildTableName;
            // CREATE_CHILD is always set to false here; no relation value feeds it.
            this.CREATE_CHILD = false;
            this.DELETE_CHILD = relation.RelationType;
            this.PARENT_COLUMN_NAME = relation.ParentColumnName;
            this.PARENT_TABLE_NAME = relation.ParentTableName;
            this.MERGE_MODE = relation.MergeMode;
            this.SPLIT_MODE = relation.SplitMode;
        }
    }
}
