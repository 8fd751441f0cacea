using System.Collections.Generic;

namespace BELDERIX.IM.CH.FDOLayerManager.Model
{
    /// <summary>
    /// The map layers of one display model map (*.tbdmmap), in the order of the file.
    /// </summary>
    public class TbdmmapMapLayer
    {
        private readonly List<TbdmmapItem> mapLayers;

        public TbdmmapMapLayer(IEnumerable<TbdmmapItem> mapLayers)
        {
            this.mapLayers = new List<TbdmmapItem>(mapLayers);
        }

        public IEnumerable<TbdmmapItem> GetMapLayers()
        {
            return this.mapLayers;
        }
    }
}
