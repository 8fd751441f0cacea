/*
 * Offers a radio-button choice between two options labelled from resources. It keeps each option
 * instance in a field so other code can reach the exact objects that are offered.
 */
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.Workflows.Forms
{
    internal class WorkflowControlSelectGen : RadioButtonData
    {
        private readonly DataItem genUEP;
        private readonly DataItem genWP;

        internal WorkflowControlSelectGen(WorkflowSupport workflowSupport,
            string key,
            string title,
            string settingsThema,
            string settingsKey)
            : base(workflowSupport, key, title, settingsThema,
                settingsKey)
        {
            // Each field is assigned inside the array initializer, so GenUEP and GenWP return the
            // same objects held in AvailableItems. The list order puts GenUEP first.
            AvailableItems = new[]
            {
                genUEP = new DataItem(Properties.Resources.wfSPselectGenUEP),
                genWP = new DataItem(Properties.Resources.wfSPselectGenWP)
            };
        }

        internal DataItem GenUEP
        {
            get { return genUEP; }
        }

        internal DataItem GenWP
        {
            get { return genWP; }
        }
    }
}
