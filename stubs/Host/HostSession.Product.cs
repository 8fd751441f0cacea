// The host product the plug-ins run in: the stand-in host plays AutoCAD Map 3D with its Industry
// Model; a run can play another product of the suite, whose menus some plug-ins set up alone.
using System;
using System.Collections.Generic;
using Autodesk.Map.IM.Config;

namespace Belderix.Host
{
    public partial class HostSession
    {
        /// <summary>PRODUCT NAME: the host plays that product (ProductInfo.CurrentlyRunning) from now on.</summary>
        [HostAction("PRODUCT")]
        public void PlayProduct(IList<string> words)
        {
            ProductInfo.CurrentlyRunning = (Product)Enum.Parse(typeof(Product), words[0], true);
            output.WriteLine($"Running as {ProductInfo.CurrentlyRunning}");
        }
    }
}
