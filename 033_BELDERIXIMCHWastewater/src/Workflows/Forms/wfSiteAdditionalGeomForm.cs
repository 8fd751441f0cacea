/*
 * Offers check boxes for two additional geometry kinds, surface and line, labelled from resources.
 * It keeps each option instance in a field so other code can reach the exact objects listed.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;

namespace BELDERIX.IM.CH.Wastewater.Workflows.Forms
{
    /// <summary>
    ///     Workflow Platz Zusatz Geometrie Art.
    /// </summary>
    internal class wfSiteAdditionalGeomForm : CheckBoxData
    {
        private readonly DataItem surfaceItem;
        private readonly DataItem lineItem;

        /// <summary>
        /// All arguments pass straight to CheckBoxData; this constructor adds only the option list.
        /// </summary>
        internal wfSiteAdditionalGeomForm(WorkflowSupport workflowSupport, string key, string title,
            string settingsThema, string settingsKey)
            : base(workflowSupport, key, title, settingsThema, settingsKey)
        {
            // Fields are assigned within the array initializer, so SurfaceItem and LineItem return
            // the same objects held in AvailableItems, surface first and then line.
            AvailableItems = new[]
            {
                surfaceItem = new DataItem(Properties.Resources.wfSiteAddGeomTitleSurface),
                lineItem = new DataItem(Properties.Resources.wfSiteAddGeomTitleLine)
            };
        }

        internal DataItem SurfaceItem
        {
            get { return surfaceItem; }
        }

        internal DataItem LineItem
        {
            get { return lineItem; }
        }
    }
}
