// Stand-in for the Industry Model's main window of the desktop (Application.Desktop): runs a call on
// the window's (user interface) thread; the stand-in host has one thread, so it runs at once.
using System;

namespace Autodesk.Map.IM.Forms.Desktop
{
    public class DesktopWindow
    {
        public object Invoke(Delegate method) => method.DynamicInvoke();
    }
}
