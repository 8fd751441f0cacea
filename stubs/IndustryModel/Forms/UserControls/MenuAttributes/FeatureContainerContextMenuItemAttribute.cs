// Stand-in for the Industry Model's FeatureContainerContextMenuItemAttribute: marks a method as an item of
// the context menu of a feature container (for one selected feature or several).
using System;
using Autodesk.Map.IM.Forms.UserControls.GridView;
using Autodesk.Map.IM.ImageResources.Desktop;

namespace Autodesk.Map.IM.Forms.UserControls.MenuAttributes
{
    [AttributeUsage(AttributeTargets.Method)]
    public class FeatureContainerContextMenuItemAttribute : Attribute
    {
        public FeatureContainerContextMenuItemAttribute(string name, string textResource, string containerName, TBGridViewContextMenuItemState state)
        {
            Name = name;
            TextResource = textResource;
            ContainerName = containerName;
            State = state;
        }

        public string Name { get; }

        public string TextResource { get; }

        public string ContainerName { get; }

        public TBGridViewContextMenuItemState State { get; }

        public string GroupName { get; set; }

        public IconNames IconNameEnum { get; set; }

        public bool HideIfMapNotAvailable { get; set; }
    }
}
