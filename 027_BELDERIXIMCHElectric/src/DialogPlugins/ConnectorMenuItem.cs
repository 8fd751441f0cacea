/*
 * Holds the feature class name, captions and digitize flag for a connector menu entry.
 */
namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
    internal sealed class ConnectorMenuItem
    {
        public string FeatureClassName { get; set; }
        public string MenuCaption { get; set; }
        public string FeatureCaption { get; set; }
        public bool DigitizeModeEnabled { get; set; }
    }
}
