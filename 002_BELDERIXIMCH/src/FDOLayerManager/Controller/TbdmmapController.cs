/*
 * Holds the layer read from a map file, at most one entry, replacing it on each load with a
 * non-empty path.
 */
using BELDERIX.IM.CH.FDOLayerManager.Model;
using BELDERIX.IM.CH.FDOLayerManager.Reader;
using System.Collections.Generic;

namespace BELDERIX.IM.CH.FDOLayerManager.Controller
{
  internal class TbdmmapController
    {
        private List<TbdmmapMapLayer> list = new List<TbdmmapMapLayer>();

        internal IEnumerable<TbdmmapMapLayer> GetItems()
        {
            // Returns the live list, so callers see later loads.
            return list;
        }

        internal void Load(string path)
        {
            if (string.IsNullOrEmpty(path))
                return;

            // The list is cleared even if the read then returns null, which leaves it empty.
            list.Clear();
            TbdmmapReader _reader = new TbdmmapReader();
            TbdmmapMapLayer _layer = _reader.ReadTbdmmap(path);
            if (_layer != null)
            {
                list.Add(_layer);
            }
        }
    }
}
