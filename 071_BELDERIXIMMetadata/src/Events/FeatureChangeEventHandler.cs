/*
 * Signature for handlers that receive feature-change notifications with FeatureChangeEventArgs.
 */
using Autodesk.Map.IM.Data;

namespace BELDERIX.IM.Metadata.Events
{
    internal delegate void FeatureChangeEventHandler(object sender,
        FeatureChangeEventArgs e);
}
