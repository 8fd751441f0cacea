using System;
using System.Windows.Forms;

namespace BELDERIX.IM.API.Functions
{
    /// <summary>
    /// Click handler of one tree node: each click restarts a timer of the double-click time, and
    /// only when it runs out do the click handler and the function run, once, so that the clicks
    /// of a double click open the dialog only once.
    /// </summary>
    public sealed class ExtendedClickHandler : IDisposable
    {
        private readonly EventHandler onClick;
        private readonly Action function;
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = SystemInformation.DoubleClickTime };
        private object clickSender;
        private EventArgs clickEventArgs;

        public ExtendedClickHandler(EventHandler onClick, Action function)
        {
            this.onClick = onClick;
            this.function = function;
            timer.Tick += Timer_Tick;
        }

        public void StartTimer_Click(object sender, EventArgs e)
        {
            clickSender = sender;
            clickEventArgs = e;
            timer.Stop();
            timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            onClick?.Invoke(clickSender, clickEventArgs);
            function?.Invoke();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
