/*
 * Answers the batch export configuration queries from the database. It lists the INTERLIS models.
 * For one model it lists that model's topics and their tables, either as name lists or as a
 * checkable tree. Both per-model methods load the model by id and walk its topics and each topic's
 * tables. They leave out any table whose feature class is null, after logging an error with the
 * table's id and class name, so a topic can appear with no tables.
 */
using BELDERIX.IM.CH.Interlis2.DbTables;
using BELDERIX.IM.CH.Interlis2.Interface;
using log4net;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.Interlis2.Controler
{
    public class BatchConfigurationAPI : IBatchConfiguration
    {
        /// <summary>
        /// Logger named after the runtime type; it reports tables that are skipped because they
        /// have no feature class.
        /// </summary>
        private ILog logger;

        public BatchConfigurationAPI()
        {
            this.logger = LogManager.GetLogger(this.GetType());
        }
        public Dictionary<long, string> GetModels(Autodesk.Map.IM.Data.TBConnection connection)
        {
            List<IliModel> iliModels = IliModel.GetAll(connection);
            var tmp = new Dictionary<long, string>();
            foreach (var it in iliModels)
            {
                // Dictionary.Add throws if two models share an Id. The value is the model's
                // display name, not its model name.
                tmp.Add(it.Id, it.DisplayName);
            }
            return tmp;
        }

        public Dictionary<string, List<string>> GetTopicsAndTables(long IliModelId, Autodesk.Map.IM.Data.TBConnection connection)
        {
            IliModel iliModel = IliModel.GetByID(IliModelId, connection);
            var tmp = new Dictionary<string, List<string>>();
            foreach (var iliTopic in iliModel.GetIliTopics())
            {
                var tables = new List<string>();
                foreach (var iliTable in iliTopic.GetIliTables())
                {
                    if (iliTable.FeatureClass == null)
                    {
                        logger.ErrorFormat(Properties.Resources.norlavan21001msg,
                                   Properties.Resources.genModulName, iliTable.Id, iliTable.FClassName);
                    }
                    else
                        tables.Add(iliTable.IliTableName);
                }
                // Topic names are the keys, so two topics with the same name in one model make Add
                // throw.
                tmp.Add(iliTopic.IliTopicName, tables);
            }
            return tmp;
        }

        public TreeNode GetTreeView(long IliModelId, Autodesk.Map.IM.Data.TBConnection connection)
        {
            IliModel iliModel = IliModel.GetByID(IliModelId, connection);
            // The root is labelled with the model name and has no Tag. Topic and table nodes carry
            // their database ids in Tag, so a caller can map checked nodes back to rows.
            TreeNode root = GetTreeNode(iliModel.ModelName);

            foreach (var iliTopic in iliModel.GetIliTopics())
            {
                TreeNode topic = GetTreeNode(iliTopic.IliTopicName);
                topic.Tag = iliTopic.Id;
                root.Nodes.Add(topic);
                foreach (var iliTable in iliTopic.GetIliTables())
                {
                    if (iliTable.FeatureClass == null)
                    {
                        logger.ErrorFormat(Properties.Resources.norlavan21001msg,
                                    Properties.Resources.genModulName, iliTable.Id, iliTable.FClassName);
                    }
                    else
                    {
                        TreeNode table = GetTreeNode(iliTable.IliTableName);
                        table.Tag = iliTable.Id;
                        topic.Nodes.Add(table);
                    }
                }
            }

            return root;
        }

        private TreeNode GetTreeNode(string name)
        {
            var tmp = new TreeNode(name);
            // Every node starts checked, so a newly built tree selects the whole model.
            tmp.Checked = true;
            return tmp;
        }
    }
}
