/*
 * Defers size-change handling by posting it through BeginInvoke; reading Handle first creates the
 * window handle that BeginInvoke requires.
 */
using System;
using System.Windows.Forms;

namespace BELDERIX.IM.API.Forms
{
    public class ScaleablePanel : Panel
    {
        protected override void OnSizeChanged(EventArgs e)
        {
            var handle = Handle;

            BeginInvoke(new MethodInvoker(() =>
            {
                base.OnSizeChanged(e);
            }));
        }
    }
}
