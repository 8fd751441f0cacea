/*
 * Holds an ILI_TABLE row together with its attributes, line attributes and label definitions, and
 * inserts a table row from such a holder. The IliTable constructor copies the row's scalar values
 * but leaves the three child lists empty. Insert writes the scalar values, links the row to the
 * given topic id instead of ILI_TOPIC_ID, and returns the new Id or 0. Child rows are written
 * separately by the Insert methods of CIliAttribute, CIliLineAttr and CIliLabelDef, each of which
 * takes a table id.
 */
using BELDERIX.IM.CH.InterlisExport.API;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.InterlisExport.Configuration
{
    public class CIliTable
    {
        public CIliTable()
        { }

        public CIliTable(IliTable iliTable)
        {
            this.create(iliTable);
        }
        public long ID;
        public bool ACTIVE;
        public string ILI_TABLE_NAME;
        public long ILI_TOPIC_ID;
        public bool INSIDE_SELECT;
        public string SELECT_STATEMENT;
        public long SORT_ORDER;
        public string SPATIAL_RELATE;
        public bool SCAN_FOR_CHILD;
        public bool SCAN_FOR_PARENT;
        public string F_CLASS_NAME;
        public long JOB_ID;
        /// <summary>
        /// Each child list starts empty and is replaced, not merged, when its setter is used.
        /// </summary>
        private List<CIliAttribute> m_Attributes = new List<CIliAttribute>();
        public List<CIliAttribute> Attributes
        {
            get { return m_Attributes; }
            set { m_Attributes = value; }
        }
        private List<CIliLineAttr> m_LineAttributes = new List<CIliLineAttr>();
        public List<CIliLineAttr> LineAttributes
        {
            get { return m_LineAttributes; }
            set { m_LineAttributes = value; }
        }
        private List<CIliLabelDef> m_LabelDefs = new List<CIliLabelDef>();
        public List<CIliLabelDef> LabelDefs
        {
            get { return m_LabelDefs; }
            set { m_LabelDefs = value; }
        }

        private void create(IliTable iliTable)
        {
            this.ID = iliTable.Id;
            this.ACTIVE = iliTable.Active;
            this.ILI_TABLE_NAME = iliTable.IliTableName;
            this.ILI_TOPIC_ID = iliTable.IliTopicId;
            this.INSIDE_SELECT = iliTable.InsideSelect;
            this.SELECT_STATEMENT = iliTable.SelectStatement;
            this.SORT_ORDER = iliTable.SortOrder;
            this.SPATIAL_RELATE = iliTable.SpatialRelate;
            this.SCAN_FOR_CHILD = iliTable.ScanForChild;
            this.SCAN_FOR_PARENT = iliTable.ScanForParent;
            this.F_CLASS_NAME = iliTable.FClassName;
            this.JOB_ID = iliTable.JobId;
        }

        /// <summary>
        /// Inserts a table of a topic.
        /// </summary>
        /// <param name="topicId"></param>
        /// <param name="ieTable"></param>
        /// <param name="factory"></param>
        /// <returns></returns>
        public static long Insert(long topicId, CIliTable ieTable, TableFactory factory)
        {
            DBTable table = factory.GetTable("ILI_TABLE");
            var row = table.CreateRow();

            IliTable cor = new IliTable(row);

            cor.Active = ieTable.ACTIVE;
            cor.IliTableName = ieTable.ILI_TABLE_NAME;
            // topicId replaces ieTable.ILI_TOPIC_ID, so the new row belongs to the topic the
            // caller names.
            cor.IliTopicId = topicId;
            cor.InsideSelect = ieTable.INSIDE_SELECT;
            cor.SelectStatement = ieTable.SELECT_STATEMENT;
            cor.SortOrder = ieTable.SORT_ORDER;
            cor.SpatialRelate = ieTable.SPATIAL_RELATE;
            cor.ScanForChild = ieTable.SCAN_FOR_CHILD;
            cor.ScanForParent = ieTable.SCAN_FOR_PARENT;
            cor.FClassName = ieTable.F_CLASS_NAME;
            cor.JobId = ieTable.JOB_ID;


            bool ignoreWarnings = false;
            bool traceInfo = false;

            // A 0 result means no row was added, so no child rows should be inserted against it.
            if (!table.InsertRow(ref row, ignoreWarnings, traceInfo))
            {
                return 0;
            }

            return cor.Id;
        }
    }
}
