/*
 * Sets ReadOnly on every feature class that is not a plain table and saves each one right away,
 * using the connection of the given DocumentStructure.
 */
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Streetmanagement.DataModel
{
    internal class SetViewsReadOnly
    {
        private DocumentStructure updateHelper;

        public SetViewsReadOnly(DocumentStructure updateHelper)
        {
            this.updateHelper = updateHelper;
        }
        internal void UpdateViews()
        {
            // change the IsReadOnly flag for all featureclasses that are not plain tables.
            foreach (FeatureClass fc in updateHelper.TBConnection.FeatureClasses.Where(item => item.IsTable == false))
            {
                fc.ReadOnly = true;
                // Update is called for each feature class, so the flag is saved one class at a
                // time.
                fc.Update();
            }
        }
    }
}
