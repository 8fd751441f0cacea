/*
 * Check-box workflow data that offers three geometry choices, surface, line and point, with their
 * titles taken from resources. The constructor fills AvailableItems with these three entries and
 * also keeps each one in a readonly field. The properties then return the same instances that are
 * in the list, so callers can tell which choice an item stands for.
 */
using System;
using Autodesk.Map.IM.Workflows.Forms;
using Autodesk.Map.IM.Workflows;
using BELDERIX.IM.CH.Gas.Properties;

namespace BELDERIX.IM.CH.Gas.Workflows.Forms
{
	class wfCSadditionalGeom : CheckBoxData
	{
        private readonly DataItem surfaceItem;
        private readonly DataItem lineItem;
        private readonly DataItem pointItem;
    
        #region Constructor / Destructor
        
        internal wfCSadditionalGeom( WorkflowSupport workflowSupport,
                                     String key,
                                     String title,
                                     String settingsThema,
                                     String settingsKey)
            :base(workflowSupport, key, title, settingsThema, settingsKey)
		{
            // Each field is assigned inside the array initializer, so the list and the fields hold
            // the same objects, in the order surface, line, point.
            AvailableItems=new DataItem[]{surfaceItem = new DataItem(Resources.wfCSaddGeomTitleSurface),
                                          lineItem    = new DataItem(Resources.wfCSaddGeomTitleLine),
                                          pointItem   = new DataItem(Resources.wfCSaddGeomTitlePoint),
                                          };
		}

        internal DataItem SurfaceItem
        {
            get
            {
                return surfaceItem;
            }
        }

        internal DataItem LineItem
        {
            get
            {
                return lineItem;
            }
        }

        internal DataItem PointItem
        {
            get
            {
                return pointItem;
            }
        }
        #endregion Constructor / Destructor
	}
}
