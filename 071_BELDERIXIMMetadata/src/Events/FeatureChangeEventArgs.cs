using System;

namespace BELDERIX.IM.Metadata.Events
{
    /// <summary>
    /// Event arguments carrying a changed feature.
    /// </summary>
    internal class FeatureChangeEventArgs : EventArgs
    {

        /// <summary>
        /// Set by the sender before raising the event; nothing here guards against null.
        /// </summary>
        internal Autodesk.Map.IM.Data.Feature Feature;
    }
}
