/*
 * Holds an ILI_MODEL row plus its list of topics, and inserts a model row from such a holder.
 * Insert writes the active flag, name, sort order, caption, description and parent caption. An
 * empty caption or description is filled from the model name and the new row's Id. The Topics list
 * is not written by Insert.
 */
using BELDERIX.IM.CH.InterlisExport.API;
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.CH.InterlisExport.Configuration
{
    [Serializable]
    public class CIliModel
    {
        public CIliModel()
        { }
        public CIliModel(IliModel iliModel)
        {
            this.create(iliModel);
        }
        public long ID;
        public bool ACTIVE;
        public string DESCRIPTION;
        public string MODEL_NAME;
        public long SORT_ORDER;
        public string CAPTION;
        public string PARENT_MODEL_CAPTION;
        /// <summary>
        /// Starts as an empty list, so Topics is non-null until a caller assigns another list
        /// through the setter.
        /// </summary>
        private List<CIliTopic> m_Topics = new List<CIliTopic>();
        public List<CIliTopic> Topics
        {
            get { return m_Topics; }
            set { m_Topics = value; }
        }
        private void create(IliModel iliModel)
        {
            this.ID = iliModel.Id;
            this.ACTIVE = iliModel.Active;
            this.MODEL_NAME = iliModel.ModelName;
            this.SORT_ORDER = iliModel.SortOrder;
            this.CAPTION = iliModel.Caption;
            this.DESCRIPTION = iliModel.Description;
            this.PARENT_MODEL_CAPTION = iliModel.ParentModelCaption;
        }

        /// <summary>
        /// Initial Insert for first Models.
        /// </summary>
        /// <param name="ieModel"></param>
        /// <param name="factory"></param>
        /// <returns></returns>
        public static long Insert(CIliModel ieModel, TableFactory factory)
        {
            DBTable table = factory.GetTable("ILI_MODEL");
            var row = table.CreateRow();

            IliModel cor = new IliModel(row);

            cor.Active = ieModel.ACTIVE;
            cor.ModelName = ieModel.MODEL_NAME;
            cor.SortOrder = ieModel.SORT_ORDER;

            // A null or empty CAPTION becomes MODEL_NAME, then the text _ID_, then the Id the row
            // holds before InsertRow. For model name Base and Id 12 that gives Base_ID_12.
            if (String.IsNullOrEmpty(ieModel.CAPTION))
            { cor.Caption = ieModel.MODEL_NAME + "_ID_" + cor.Id.ToString(); }
            else
            { cor.Caption = ieModel.CAPTION; }

            // DESCRIPTION gets the same fallback, so caption and description can end up with
            // identical text.
            if (String.IsNullOrEmpty(ieModel.DESCRIPTION))
            { cor.Description = ieModel.MODEL_NAME + "_ID_" + cor.Id.ToString(); }
            else
            { cor.Description = ieModel.DESCRIPTION; }

            cor.ParentModelCaption = ieModel.PARENT_MODEL_CAPTION;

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
