/*
 * Marks every feature class of the connection that is not a table as read-only and saves each one
 * immediately.
 */
using System.Linq;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.API.DataModel {
    public sealed class ViewsReadOnlySetter {
        private readonly DocumentStructure updateHelper;

        /// <summary>
        /// Setzt alle View Tabellen in das ReadOnly Flag
        /// </summary>
        public ViewsReadOnlySetter(DocumentStructure updateHelper) {
            this.updateHelper = updateHelper;
        }

        public void SetAllViewsReadOnly() {
            // Classes with IsTable set are skipped, and each remaining class is updated
            // individually.
            foreach (Autodesk.Map.IM.Data.FeatureClass table in from item in updateHelper.TBConnection.FeatureClasses where !item.IsTable select item) {
                table.ReadOnly = true;
                table.Update();
            }
        }
    }
}
