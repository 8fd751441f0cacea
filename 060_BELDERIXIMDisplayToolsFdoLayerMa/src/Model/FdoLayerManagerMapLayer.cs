/*
 * One layer's name with its selectable and visible flags.
 */
namespace BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Model
{
    public class FdoLayerManagerMapLayer
    {
        public string Name { get; set; }
        public bool Selectable { get; set; }
        public bool Visible { get; set; }
    }
}
