/*
 * Holds one ILI_ATTRIBUTE row as plain public fields and writes such a holder back as a new row.
 * The IliAttribute constructor copies every wrapped value across. Insert builds a fresh
 * ILI_ATTRIBUTE row through the given TableFactory and copies the fields back. It uses the
 * caller's table and label definition ids in place of the stored ILI_TABLE_ID and ILI_LABELDEF_ID.
 * The result is the new row's Id, or 0 when InsertRow reports failure.
 */
using BELDERIX.IM.CH.InterlisExport.API;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.InterlisExport.Configuration
{
    public class CIliAttribute
    {
        /// <summary>
        /// Leaves all fields at their defaults, so a holder can be filled field by field before
        /// Insert.
        /// </summary>
        public CIliAttribute()
        { }

        public CIliAttribute(IliAttribute iliAttribute)
        {
            this.create(iliAttribute);
        }
        /// <summary>
        /// ID is the source row's Id; Insert never writes it, so the new row keeps its own.
        /// </summary>
        public long ID;
        public bool ACTIVE;
        public long ILI_LABELDEF_ID;
        public string ILI_NAME;
        public string ILI_PATTERN;
        public long ILI_TABLE_ID;
        public string ILI_TYPE;
        public bool OPTIONAL;
        public string SELECT_STATEMENT;
        public long SORT_ORDER;
        public string SPATIAL_RELATE;
        public string TB_NAME;

        private void create(IliAttribute iliAttribute)
        {
            this.ID = iliAttribute.Id;
            this.ACTIVE = iliAttribute.Active;
            this.ILI_LABELDEF_ID = iliAttribute.IliLabelId;
            this.ILI_NAME = iliAttribute.IliName;
            this.ILI_PATTERN = iliAttribute.IliPattern;
            this.ILI_TABLE_ID = iliAttribute.IliTableId;
            this.ILI_TYPE = iliAttribute.IliType;
            this.OPTIONAL = iliAttribute.Optional;
            this.SELECT_STATEMENT = iliAttribute.SelectStatement;
            this.SORT_ORDER = iliAttribute.SortOrder;
            this.SPATIAL_RELATE = iliAttribute.SpatialRelate;
            this.TB_NAME = iliAttribute.TbName;
        }

        /// <summary>
        /// Inserts an attribute of a table.
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="labelDefId"></param>
        /// <param name="ieAttribute"></param>
        /// <param name="factory"></param>
        /// <returns></returns>
        public static long Insert(long tableId, long labelDefId, CIliAttribute ieAttribute, TableFactory factory)
        {
            DBTable table = factory.GetTable("ILI_ATTRIBUTE");
            var row = table.CreateRow();

            IliAttribute cor = new IliAttribute(row);

            cor.Active = ieAttribute.ACTIVE;
            // The label definition id is the one its label definition got in this database.
            cor.IliLabelId = labelDefId;
            cor.IliName = ieAttribute.ILI_NAME;
            cor.IliPattern = ieAttribute.ILI_PATTERN;
            // The table link is remapped to the newly inserted table.
            cor.IliTableId = tableId;
            cor.IliType = ieAttribute.ILI_TYPE;
            cor.Optional = ieAttribute.OPTIONAL;
            cor.SelectStatement = ieAttribute.SELECT_STATEMENT;
            cor.SortOrder = ieAttribute.SORT_ORDER;
            cor.SpatialRelate = ieAttribute.SPATIAL_RELATE;
            cor.TbName = ieAttribute.TB_NAME;


            bool ignoreWarnings = false;
            bool traceInfo = false;


            // A false result returns 0 without throwing, so callers must check for 0 before using
            // the value as a parent id for further inserts.
            if (!table.InsertRow(ref row, ignoreWarnings, traceInfo))
            {
                return 0;
            }

            return cor.Id;
        }
    }
}
