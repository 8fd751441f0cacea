/*
 * Holds one layer's name with the selectable and visible flags to apply or restore.
 */
namespace BELDERIX.IM.CH.AcMgLayerMan.Model
{
    public class FdoLayerManagerMapLayer
        {
            public string Name { get; set; }
            public bool Selectable { get; set; }
            public bool Visible { get; set; }
        }
}
