// Stand-in for the Industry Model's FeatureContainer: a list of features of the explorer, some of them
// selected; its context menu holds the methods ([FeatureContainerContextMenuItem]) of the objects that
// extend it.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms.UserControls.MenuAttributes;

namespace Autodesk.Map.IM.Forms.UserControls.FeatureContainer
{
    public class FeatureContainer
    {
        public FeatureContainer(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>The features selected in the list.</summary>
        public List<Feature> SelectedFeatures { get; } = new List<Feature>();

        /// <summary>Selects these features in the list, and no others.</summary>
        public void SelectFeatures(IEnumerable<Feature> features)
        {
            SelectedFeatures.Clear();
            SelectedFeatures.AddRange(features);
        }

        /// <summary>The context menu items: the attribute, the method and the object it is called on.</summary>
        public List<(FeatureContainerContextMenuItemAttribute Item, MethodInfo Method, object Target)> MenuItems { get; } = new List<(FeatureContainerContextMenuItemAttribute, MethodInfo, object)>();

        /// <summary>Adds the object's menu item methods meant for the container of that name.</summary>
        public void ExtendMenu(object extension, string containerName)
        {
            foreach (var method in extension.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                var item = method.GetCustomAttribute<FeatureContainerContextMenuItemAttribute>();
                if (item != null && item.ContainerName == containerName)
                {
                    MenuItems.Add((item, method, extension));
                }
            }
        }
    }
}
