// The Electric module's explorer fly-in of the host: its feature containers (Segment, ...) with the
// context menu items that the parts add to them; the user selects features of a container and
// clicks an item.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Forms.UserControls.GridView;
using Autodesk.Map.IM.Modules.Electric.Common;
using Autodesk.Map.IM.Modules.Electric.Common.Forms;

namespace Belderix.Host
{
    public partial class HostSession
    {
        private bool electricExplorerBuilt;

        /// <summary>
        /// EXPLORER CONTAINER [ITEM FID[,FID...] answers...]: prints the context menu items of the
        /// electric explorer's container and clicks the one of that name with those features of the
        /// container's class selected, then prints the container's selection. The explorer is built
        /// (FlyInInitComplete) the first time.
        /// </summary>
        [HostAction("EXPLORER")]
        public void ClickExplorerMenuItem(IList<string> words)
        {
            var explorer = (ElectricExplorerDocumentFlyIn)ElectricHelper.GetInstance(Document.Connection).ElectricExplorer;
            if (!electricExplorerBuilt)
            {
                electricExplorerBuilt = true;
                explorer.RaiseFlyInInitComplete();
            }
            var container = explorer.Containers.TryGetValue(words[0], out var found) ? found : throw new ArgumentException($"The explorer has no container {words[0]}.");
            output.WriteLine($"Explorer {container.Name}: {string.Join(", ", container.MenuItems.Select(i => i.Item.Name))}");
            if (words.Count < 3)
            {
                return;
            }
            var item = container.MenuItems.FirstOrDefault(i => i.Item.Name == words[1]);
            if (item.Method == null)
            {
                throw new ArgumentException($"The container {container.Name} has no item {words[1]}.");
            }
            var featureClass = FeatureClassNamed("EL_" + container.Name.ToUpperInvariant());
            var features = words[2].Split(',').Select(fid => featureClass.GetFeature(ParseFid(fid))).Where(f => f != null).ToList();
            output.WriteLine($"Clicked {item.Item.Name} ({features.Count} selected)");
            container.SelectFeatures(features);
            RunWithAnswers(words.Skip(3), () =>
            {
                try
                {
                    item.Method.Invoke(item.Target, new object[] { explorer, new TBGridViewContextMenuItemEventArgs(features) });
                }
                catch (TargetInvocationException e) when (e.InnerException != null)
                {
                    System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                }
            });
            output.WriteLine($"Explorer {container.Name} selected: {string.Join(",", container.SelectedFeatures.Select(f => f.FID))}");
        }
    }
}
