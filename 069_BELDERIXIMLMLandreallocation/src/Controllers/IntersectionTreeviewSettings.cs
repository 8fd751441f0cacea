/*
 * Carries the feature class names that IntersectionTreeviewHelper follows from a record to its
 * plan parcels, and owns the per-node ClickHandlers that the helper creates. Disposing disposes
 * every stored handler, which stops its timer, and then empties the dictionary; a second call does
 * nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.LM.Landreallocation.Functions;

namespace BELDERIX.IM.LM.Landreallocation.Controllers
{
    public sealed class IntersectionTreeviewSettings : IDisposable
    {
        public Dictionary<TreeNode, ClickHandler> ClickHandlers { get; } = new Dictionary<TreeNode, ClickHandler>();

        private bool isDisposed;

        public string TcenFeatureClassName { get; set; }
        public string TsurFeatureClassName { get; set; }
        public string IntersectionFeatureClassName { get; set; }
        public string PlanTsurFeatureClassName { get; set; }
        public string PlanTCenFeatureClassName { get; set; }
        public string PlanCFeatureClassName { get; set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~IntersectionTreeviewSettings()
        {
            Dispose(false);
        }

        private void Dispose(bool isDisposing)
        {
            if (isDisposed)
            {
                return;
            }
            isDisposed = true;

            // The finalizer path skips this block because the handlers are managed objects that
            // may already have been finalized.
            if (isDisposing)
            {
                foreach (KeyValuePair<TreeNode, ClickHandler> clickHandler in ClickHandlers.ToList())
                {
                    clickHandler.Value.Dispose();
                }
                ClickHandlers.Clear();
            }
        }
    }
}
