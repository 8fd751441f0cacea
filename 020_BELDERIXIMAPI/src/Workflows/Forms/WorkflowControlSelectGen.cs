using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Workflows;
using Autodesk.Map.IM.Workflows.Forms;
using Autodesk.Map.IM.Data.Doc;

namespace BELDERIX.IM.API.Workflows.Forms
{
    /// <summary>
    /// This is a custom Workflow User Control.
    /// This one is used to get a combobox to select a locationdef.
    /// </summary>
    public sealed class WorkflowControlSelectGen : ComboBoxData
    {
        #region Fields
        /// <summary>
        /// Maps each combo box item back to the LocationDef it was built from, since the item
        /// itself stores only the name.
        /// </summary>
        private Dictionary<DataItem, LocationDef> dataItemsLocationDefs = new Dictionary<DataItem, LocationDef>();
        #endregion

        #region Constructor
        /// <summary>
        /// This constructor creates object of this class and works with it. To create usercontrols use the class <see cref="WorkflowUserControlFactory"/> instead.
        /// </summary>
        /// <param name="workflowSupport">This is the Workflowsupport which should be used.</param>
        /// <param name="key">This is the key you'll find this elements somewhere in the code.</param>
        /// <param name="title">This is the title of the usercontrol.</param>
        /// <param name="settingsThema">The thema where you'll find this buttons in the settings.</param>
        /// <param name="settingsKey">The setting key where you'll find this buttons in the settings.</param>
        public WorkflowControlSelectGen(WorkflowSupport workflowSupport, string key, string title, string settingsThema, string settingsKey)
            : base(workflowSupport, key, title, settingsThema, settingsKey)
        {
            var locationDefs = workflowSupport.Document.Connection.LocationDefs;
            // The array is sized from a first enumeration of LocationDefs and filled on a second,
            // so both passes must yield the same count.
            DataItem[] availableItems = new DataItem[locationDefs.Count()];
            int index = 0;
            foreach (var locationDef in locationDefs)
            {
                DataItem tempDataItem = new DataItem(locationDef.Name);
                availableItems.SetValue(tempDataItem, index);
                // Items are new instances used as dictionary keys, so two LocationDefs with the
                // same name still map separately.
                this.dataItemsLocationDefs.Add(tempDataItem, locationDef);
                index++;
            }
            this.AvailableItems = availableItems;
        }
        #endregion

        #region Functions
        /// <summary>
        /// This function returns the selected <see cref="LocationDef"/> in <see cref="WorkflowControlSelectGen"/>.
        /// </summary>
        /// <returns>Returns the selected <see cref="LocationDef"/>.</returns>
        public LocationDef GetSelectedLocationDef()
        {
            // Returns null when nothing is selected or the selection did not come from the
            // constructor's list.
            if (this.SelectedItem == null)
            {
                return null;
            }
            else if (!this.dataItemsLocationDefs.ContainsKey(this.SelectedItem))
            {
                return null;
            }
            else
            {
                return this.dataItemsLocationDefs[this.SelectedItem];
            }
        }
        #endregion
    }
}
