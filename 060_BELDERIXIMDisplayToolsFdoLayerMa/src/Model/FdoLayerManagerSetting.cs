/*
 * A named list of layer states.
 */
namespace BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Model
{
    using System.Collections.Generic;

    public class FdoLayerManagerSetting
    {
        public string Name { get; set; }

        /// <summary>
        /// Count is read straight from the Layers list, so it also counts layers added to Layers
        /// directly.
        /// </summary>
        public int Count
        { get { return this.Layers.Count; } }

        public List<FdoLayerManagerMapLayer> Layers = new List<FdoLayerManagerMapLayer>();

        public IEnumerable<FdoLayerManagerMapLayer> GetMapLayers()
        {
            return this.Layers;
        }
        /// <summary>
        /// Null layers are skipped, so this method never adds null to Layers.
        /// </summary>
        public void AddMapLayer(FdoLayerManagerMapLayer layer)
        {
            if (layer != null)
            {
                this.Layers.Add(layer);
            }
        }
    }
}
