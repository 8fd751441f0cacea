/*
 * Names one set of layer states. Count mirrors the Layers list and AddMapLayer skips null, so an
 * empty setting has Count 0 and changes nothing when applied.
 */
using System.Collections.Generic;

namespace BELDERIX.IM.CH.AcMgLayerMan.Model
{
    public class FdoLayerManagerSetting
    {
        public string Name { get; set; }

        public int Count { get { return this.Layers.Count; } }

        public IEnumerable<FdoLayerManagerMapLayer> GetMapLayers()
        {
            return this.Layers;
        }

        public void AddMapLayer(FdoLayerManagerMapLayer layer)
        {
            if (layer != null)
            {
                this.Layers.Add(layer);
            }
        }

        public List<FdoLayerManagerMapLayer> Layers = new List<FdoLayerManagerMapLayer>();
    }
}
