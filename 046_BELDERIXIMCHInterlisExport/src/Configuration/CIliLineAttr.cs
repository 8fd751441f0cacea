/*
 * Holds one ILI_LINEATTR row in public fields and inserts such a holder as a new row. The
 * IliLineAttr constructor copies each value across. Insert creates a row through the factory and
 * copies the flags, names, type, select statement and sort order. It replaces the stored
 * ILI_TABLE_ID and ILI_ATTRIBUTE_ID with the ids passed in. It returns the new row's Id, or 0 if
 * InsertRow fails.
 */
using BELDERIX.IM.CH.InterlisExport.API;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.InterlisExport.Configuration
{
    public class CIliLineAttr
    {
        public CIliLineAttr()
        { }

        public CIliLineAttr(IliLineAttr iliLineAttr)
        {
            this.create(iliLineAttr);
        }
        /// <summary>
        /// ID is read from the source row only; Insert does not write it.
        /// </summary>
        public long ID;
        public bool ACTIVE;
        public long ILI_ATTRIBUTE_ID;
        public string ILI_NAME;
        public long ILI_TABLE_ID;
        public string ILI_TYPE;
        public bool OPTIONAL;
        public string SELECT_STATEMENT;
        public long SORT_ORDER;
        public string TB_NAME;

        private void create(IliLineAttr iliLineAttr)
        {
            this.ID = iliLineAttr.Id;
            this.ACTIVE = iliLineAttr.Active;
            this.ILI_ATTRIBUTE_ID = iliLineAttr.IliAttributeId;
            this.ILI_NAME = iliLineAttr.IliName;
            this.ILI_TABLE_ID = iliLineAttr.IliTableId;
            this.ILI_TYPE = iliLineAttr.IliType;
            this.OPTIONAL = iliLineAttr.Optional;
            this.SELECT_STATEMENT = iliLineAttr.SelectStatement;
            this.SORT_ORDER = iliLineAttr.SortOrder;
            this.TB_NAME = iliLineAttr.TbName;
        }

        /// <summary>
        /// Inserts a line attribute of a table attribute.
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="attributeId"></param>
        /// <param name="ieAttribute"></param>
        /// <param name="factory"></param>
        /// <returns></returns>
        public static long Insert(long tableId, long attributeId, CIliLineAttr ieAttribute, TableFactory factory)
        {
            DBTable table = factory.GetTable("ILI_LINEATTR");
            var row = table.CreateRow();

            IliLineAttr cor = new IliLineAttr(row);

            cor.Active = ieAttribute.ACTIVE;
            // attributeId and tableId come from the caller, so the line attribute is tied to the
            // parent rows the caller names, not to the ids held in ieAttribute.
            cor.IliAttributeId = attributeId;
            cor.IliName = ieAttribute.ILI_NAME;
            cor.IliTableId = tableId;
            cor.IliType = ieAttribute.ILI_TYPE;
            cor.Optional = ieAttribute.OPTIONAL;
            cor.SelectStatement = ieAttribute.SELECT_STATEMENT;
            cor.SortOrder = ieAttribute.SORT_ORDER;
            cor.TbName = ieAttribute.TB_NAME;


            bool ignoreWarnings = false;
            bool traceInfo = false;


            if (!table.InsertRow(ref row, ignoreWarnings, traceInfo))
            {
                return 0;
            }

            return cor.Id;
        }
    }
}
