/*
 * Sealed BooleanConverter<bool> with fixed constructor arguments false and true, usable without
 * parameters.
 */
using BELDERIX.IM.DisplayTools.FdoLayerManager.Configurator.WpfExtensions;

namespace BELDERIX.IM.CH.FDOLayerManager.WpfExtensions
{
    public sealed class InverseBooleanConverter : BooleanConverter<bool>
    {
        public InverseBooleanConverter() : base(false, true) { }
    }
}
