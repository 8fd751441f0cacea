// Stand-in for the Industry Model Electric module's explorer fly-in: its feature containers (by name), which
// other plug-ins extend with menu items once the fly-in is built (FlyInInitComplete).
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.UserControls.FeatureContainer;

namespace Autodesk.Map.IM.Modules.Electric.Common.Forms
{
    public class ElectricExplorerDocumentFlyIn : DocumentFlyIn
    {
        public Dictionary<string, FeatureContainer> Containers { get; } = new Dictionary<string, FeatureContainer>
        {
            ["Segment"] = new FeatureContainer("Segment"),
        };

        public event EventHandler FlyInInitComplete;

        /// <summary>The fly-in is built (called by the host).</summary>
        public void RaiseFlyInInitComplete() => FlyInInitComplete?.Invoke(this, EventArgs.Empty);
    }
}
