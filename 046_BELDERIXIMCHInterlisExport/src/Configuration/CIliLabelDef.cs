/*
 * Carries one ILI_LABELDEF row in public fields and can write it back as a new row. The
 * IliLabelDef constructor copies every wrapped value. Insert creates a row through the factory,
 * copies alignment, name, sort order and TB_LABELDEF_ID, and links the row to the supplied table
 * id. It returns the new Id, or 0 on failure.
 */
using BELDERIX.IM.CH.InterlisExport.API;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.InterlisExport.Configuration
{
    public class CIliLabelDef
    {
        public CIliLabelDef()
        { }

        public CIliLabelDef(IliLabelDef iliLabelDef)
        {
            this.create(iliLabelDef);
        }
        public long ID;
        public long HORIZONTAL_ALIGNMENT;
        public string ILI_LABELDEF_NAME;
        public long ILI_TABLE_ID;
        public long SORT_ORDER;
        /// <summary>
        /// TB_LABELDEF_ID is copied unchanged by Insert, unlike ILI_TABLE_ID, which Insert replaces
        /// with its tableId argument.
        /// </summary>
        public long TB_LABELDEF_ID;
        public long VERTICAL_ALIGNMENT;
       
        private void create(IliLabelDef iliLabelDef)
        {
            this.ID = iliLabelDef.Id;
            this.HORIZONTAL_ALIGNMENT = iliLabelDef.HorizontalAlignment;
            this.ILI_LABELDEF_NAME = iliLabelDef.IliLabelDefName;
            this.ILI_TABLE_ID = iliLabelDef.IliTableId;
            this.SORT_ORDER = iliLabelDef.SortOrder;
            this.TB_LABELDEF_ID = iliLabelDef.TbLabelDefId;
            this.VERTICAL_ALIGNMENT = iliLabelDef.VerticalAlignment;
           
        }

        /// <summary>
        /// Inserts a label definition.
        /// </summary>
        /// <param name="tableId"></param>
        /// <param name="ieLabelDef"></param>
        /// <param name="factory"></param>
        /// <returns></returns>
        public static long Insert(long tableId, CIliLabelDef ieLabelDef, TableFactory factory)
        {
            DBTable table = factory.GetTable("ILI_LABELDEF");
            var row = table.CreateRow();

            IliLabelDef cor = new IliLabelDef(row);

            // The new row keeps its own Id and is linked to the given tableId.
            cor.HorizontalAlignment = ieLabelDef.HORIZONTAL_ALIGNMENT;
            cor.IliLabelDefName = ieLabelDef.ILI_LABELDEF_NAME;
            cor.IliTableId = tableId;
            cor.SortOrder = ieLabelDef.SORT_ORDER;
            cor.TbLabelDefId = ieLabelDef.TB_LABELDEF_ID;
            cor.VerticalAlignment = ieLabelDef.VERTICAL_ALIGNMENT;
            

            bool ignoreWarnings = false;
            bool traceInfo = false;


            // On a failed insert the method returns 0 rather than throwing, and the caller has to
            // treat 0 as no row.
            if (!table.InsertRow(ref row, ignoreWarnings, traceInfo))
            {
                return 0;
            }

            // Returns the Id of the inserted row.
            return cor.Id;
        }




    }
}
