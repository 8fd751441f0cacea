/*
 * Builds the choice list for a combo-box workflow control from the metadata features that
 * MetadataController returns. Each feature becomes a MetadataInfoDefinition, shown by its
 * NameNumber text and attached to its DataItem as the tag. The plug-in's close handler later reads
 * that tag to get the chosen definition's FID.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Workflows;
using BELDERIX.IM.Metadata.Controllers;
using BELDERIX.IM.Metadata.WorkflowPlugIns.Models;
using System.Collections.Generic;
using System.Linq;

namespace BELDERIX.IM.Metadata.WorkflowPlugIns.Forms
{
    public sealed class WorkflowControlChooseMetadata : Autodesk.Map.IM.Workflows.Forms.ComboBoxData
    {
        private Dictionary<DataItem, MetadataInfoDefinition> dataItemsMetadataInfoDefinitions = new Dictionary<DataItem, MetadataInfoDefinition>();

        public WorkflowControlChooseMetadata(
             WorkflowSupport workflowSupport,
             string key,
             string title,
             string settingsThema,
             string settingsKey) : base(workflowSupport, key, title, settingsThema, settingsKey)
        {
            var controller = new MetadataController(workflowSupport.Document.Connection);
            var metadataFeatures = controller.GetMetadataFeatures(true);

            // The array is sized from the feature count, and the loop fills slot i in enumeration
            // order, so the list order matches the controller's order.
            DataItem[] availableItems = new DataItem[metadataFeatures.Count()];

            int i = 0;

            foreach (var metadataFeature in metadataFeatures)
            {
                var metadataInfoDefinition = new MetadataInfoDefinition(metadataFeature);
                var dataItem = new DataItem(metadataInfoDefinition.NameNumber, metadataInfoDefinition);
                availableItems.SetValue(dataItem, i);
                // The map from each DataItem to its definition is filled here, alongside the tag
                // on the item itself.
                dataItemsMetadataInfoDefinitions.Add(dataItem, metadataInfoDefinition);

                i++;
            }

            // The items are assigned once, after the loop, so the control gets the whole list at
            // once.
            AvailableItems = availableItems;
        }

    }
}
