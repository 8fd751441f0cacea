/*
 * Holds the map read by TbdmmapReader as a list of at most one item.
 */
using System.Collections.Generic;
using BELDERIX.IM.CH.FDOLayerManager.Model;
using BELDERIX.IM.CH.FDOLayerManager.Reader;

namespace BELDERIX.IM.DisplayTools.FdoLayerManager.Configurator.Controller
{
    class TbdmmapController
    {
        private List<TbdmmapMapLayer> list = new List<TbdmmapMapLayer>();

        internal IEnumerable<TbdmmapMapLayer> GetItems()
        {
            return list;
        }

        /// <summary>
        /// An empty path keeps the current items. Any other path clears them first, so a failed
        /// read leaves the list empty.
        /// </summary>
        internal void Load(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            this.list.Clear();
            TbdmmapReader reader = new TbdmmapReader();
            var item = reader.ReadTbdmmap(path);
            if (item != null)
            {
                list.Add(item);
            }
        }
    }
}
