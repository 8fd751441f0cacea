/*
 * Holds an ILI_TOPIC row and its list of tables, and inserts a topic row from such a holder.
 * Insert writes the active flag, topic names and sort order, and links the row to the given model
 * id in place of ILI_MODEL_ID. It returns the new Id, or 0 if InsertRow fails. The Tables list is
 * not written.
 */
using BELDERIX.IM.CH.InterlisExport.API;
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.InterlisExport.Configuration
{
    [Serializable]
    public class CIliTopic
    {
        public CIliTopic()
        { }

        public CIliTopic(IliTopic iliTopic)
        {
            this.create(iliTopic);
        }
        public long ID;
        public bool ACTIVE;
        public long ILI_MODEL_ID;
        public string ILI_TOPIC_NAME;
        public long SORT_ORDER;
        public string TB_TOPIC_NAME;
        /// <summary>
        /// Starts empty, so Tables is non-null until another list is assigned.
        /// </summary>
        private List<CIliTable> m_Tables = new List<CIliTable>();
        public List<CIliTable> Tables
        {
            get { return m_Tables; }
            set { m_Tables = value; }
        }
        private void create(IliTopic iliTopic)
        {
            this.ID = iliTopic.Id;
            this.ACTIVE = iliTopic.Active;
            this.ILI_MODEL_ID = iliTopic.IliModelId;
            this.ILI_TOPIC_NAME = iliTopic.IliTopicName;
            this.SORT_ORDER = iliTopic.SortOrder;
            this.TB_TOPIC_NAME = iliTopic.TbTopicName;
        }

        /// <summary>
        /// Inserts a topic of a model.
        /// </summary>
        /// <param name="modelId"></param>
        /// <param name="ieTopic"></param>
        /// <param name="factory"></param>
        /// <returns></returns>
        public static long Insert(long modelId, CIliTopic ieTopic, TableFactory factory)
        {
            DBTable table = factory.GetTable("ILI_TOPIC");
            var row = table.CreateRow();

            IliTopic cor = new IliTopic(row);

            cor.Active = ieTopic.ACTIVE;
            cor.IliModelId = modelId;
            cor.IliTopicName = ieTopic.ILI_TOPIC_NAME;
            cor.SortOrder = ieTopic.SORT_ORDER;
            cor.TbTopicName = ieTopic.TB_TOPIC_NAME;

            bool ignoreWarnings = false;
            bool traceInfo = false;
            
            // Returning 0 instead of throwing leaves it to the caller to skip the topic's tables
            // when the insert fails.
            if (!table.InsertRow(ref row, ignoreWarnings, traceInfo))
            {
                return 0;
            }

            return cor.Id;
        }
    }
}
