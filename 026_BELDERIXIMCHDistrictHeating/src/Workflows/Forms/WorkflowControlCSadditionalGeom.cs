/*
 * Offers three checkboxes, one each for site area, site line and site point, as extra geometries
 * in the site creation workflow. The constructor builds the items and hands them to the base class
 * as its available items. The properties keep a direct reference to each item, so callers can read
 * its Checked state.
 */
using Autodesk.Map.IM.Workflows.Forms;
using Autodesk.Map.IM.Workflows;
using BELDERIX.IM.CH.DistrictHeating.Properties;

namespace BELDERIX.IM.CH.DistrictHeating.Workflows.Forms
{
    internal class WorkflowControlCSadditionalGeom : CheckBoxData
    {
        #region Constructors

        internal WorkflowControlCSadditionalGeom(WorkflowSupport workflowSupport, string key, string title, string settingsThema, string settingsKey)
            : base(workflowSupport, key, title, settingsThema, settingsKey)
        {
            // The three array slots give area, line and point their positions in AvailableItems.
            var items = new DataItem[3];

            SurfaceItem = new DataItem(Resources.WorkflowControlCSadditionalGeom_SiteArea);
            items[0] = SurfaceItem;

            LineItem = new DataItem(Resources.WorkflowControlCSadditionalGeom_SiteLine);
            items[1] = LineItem;

            PointItem = new DataItem(Resources.WorkflowControlCSadditionalGeom_SitePoint);
            items[2] = PointItem;

            base.AvailableItems = items;
        }
        #endregion
        #region Properties (internal)

        internal DataItem SurfaceItem
        {
            get;
        }

        internal DataItem LineItem
        {
            get;
        }

        internal DataItem PointItem
        {
            get;
        }
        #endregion
    }
}
