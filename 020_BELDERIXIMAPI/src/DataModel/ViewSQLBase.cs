/*
 * Base class for view definitions, where a subclass supplies the name, caption, feature class type
 * and SQL. UpdateView creates or updates the view through DocumentStructure, and UpdateParentTopic
 * moves an existing view into another topic. A missing name, view or topic only sends an info
 * message, while missing SQL throws.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;
using System;
using BELDERIX.IM.API.Properties;

namespace BELDERIX.IM.API.DataModel {
    public abstract class ViewSQLBase : SQLBase {
        protected string ViewName { get; set; }
        protected string ViewCaption { get; set; }
        protected FeatureClassType Type { get; set; }

        private FeatureClass GetView(DocumentStructure updateHelper) {
            // A null result means no feature class with this name exists yet.
            return updateHelper.TBConnection.FeatureClasses[ViewName];
        }

        /// <summary>
        /// Updates the view data model.
        /// </summary>
        /// <param name="updateHelper">The update helper.</param>
        public virtual void UpdateView(DocumentStructure updateHelper) {
            if (string.IsNullOrEmpty(ViewName)) {
                updateHelper.SendUpdateInfoMessage(Resources.norlavan20011msg);
                return;
            }

            // The SQL is built against updateHelper.Connection, while the view lookup uses
            // TBConnection.
            string sql = GetSQL(updateHelper.Connection);

            if (string.IsNullOrEmpty(sql)) {
                throw new NotImplementedException(Resources.norlavan20012msg);
            }

            FeatureClass featureClass = GetView(updateHelper);

            // New views are placed in the "VIEW" topic, and existing views keep their current
            // parent topic.
            if (featureClass == null) {
                updateHelper.AddOrUpdateView("VIEW", ViewName, ViewCaption, sql, Type);
            }
            else {
                updateHelper.AddOrUpdateView(featureClass.ParentTopic.Name, ViewName, ViewCaption, sql, Type);
            }
        }

        public virtual void UpdateParentTopic(DocumentStructure updateHelper, string newParentTopicName) {
            FeatureClass view = GetView(updateHelper);

            if (view == null) {
                updateHelper.SendUpdateInfoMessage(string.Format(Resources.norlavan20008msg, ViewName));
                return;
            }
            Topic newParentTopic = updateHelper.TBConnection.Topics[newParentTopicName];

            if (newParentTopic == null) {
                updateHelper.SendUpdateInfoMessage(string.Format(Resources.norlavan20010msg, newParentTopicName));
                return;
            }

            // Only the parent topic ID changes, and Update persists it.
            view.ParentTopicID = newParentTopic.ID;
            view.Update();
        }
    }
}
