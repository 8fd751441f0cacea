/*
 * Checkbox data for the point workflow. It offers two options, digitizing an extra area and an
 * extra line, and exposes both items so that the workflow can read whether each one is checked.
 */
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;

namespace BELDERIX.IM.CH.Grounding.Workflows.Forms
{
    class wfCSadditionalGeom : CheckBoxData
    {
        private readonly CheckBoxData.DataItem surfaceItem;
        private readonly CheckBoxData.DataItem lineItem;

        internal wfCSadditionalGeom(WorkflowSupport workflowSupport, string key, string title, string settingsThema, string settingsKey)
            : base(workflowSupport, key, title, settingsThema, settingsKey)
		{
			// Each field is assigned inside the array initializer. This keeps the items returned
			// by SurfaceItem and LineItem the same instances that the checkbox list shows, in the
			// order surface first, then line.
			base.AvailableItems = new CheckBoxData.DataItem[]
			{
                surfaceItem       = new CheckBoxData.DataItem( Properties.Resources.wfCSaddGeomTitleSurface),
                lineItem          = new CheckBoxData.DataItem( Properties.Resources.wfCSaddGeomTitleLine)
			};
		}

        /// <summary>
        /// Read by wfCreatePoint_Closed to decide whether to digitize the grounding system area.
        /// </summary>
        internal CheckBoxData.DataItem SurfaceItem      { get => surfaceItem; }

        /// <summary>
        /// Its Checked state decides whether the point workflow also asks for a line.
        /// </summary>
        internal CheckBoxData.DataItem LineItem         { get => lineItem; }
    }
}
