/*
 * Exposes the attribute-check settings and the log4net logger a dialog plugin works with.
 */
using log4net;

namespace BELDERIX.IM.CH.Electric.DialogPlugins
{
    public interface IModelDialogPlugin
    {
        ModelAttributesCheckerSettings ModelAttributesCheckerSettings { get; }

        ILog Logger { get; }
    }
}
