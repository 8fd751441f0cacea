/*
 * Tells a single click from a double click by waiting one system double-click time after the first
 * click before running either action. The first click starts a timer, and any further click within
 * that time marks a double click. Once the summed tick intervals reach the double-click time, the
 * timer stops, the matching action runs, and the state resets for the next click. Clicks arrive
 * either through the event hooked by the register delegate or by calling StartTimer_Click
 * directly, and disposal stops the timer and unhooks that event.
 */
using System;
using System.Windows.Forms;

namespace BELDERIX.IM.MAP.BOXtools.Functions
{
    public sealed class ClickHandler : IDisposable
    {
        private readonly Action<EventHandler> unregisterClickEvent;

        /// <summary>
        /// Ticks at the default 100 ms interval; Timer_Tick counts that interval per tick.
        /// </summary>
        private Timer? timer = new Timer();

        private bool isFirstClick = true;

        private int milliseconds;

        private bool isDoubleClick;

        private readonly Action clickAction;

        private readonly Action doubleClickAction;

        private bool isDisposed;

        public ClickHandler(Action<EventHandler> registerClickEvent, Action<EventHandler> unregisterClickEvent, Action clickAction, Action doubleClickAction)
        {
            this.unregisterClickEvent = unregisterClickEvent;
            // With the two-argument constructor no event is hooked, so the caller must route
            // clicks to StartTimer_Click.
            registerClickEvent?.Invoke(StartTimer_Click);

            timer!.Tick += Timer_Tick;

            // Null actions become no-ops so Timer_Tick can invoke them without checks.
            this.clickAction = clickAction ?? (() => { });
            this.doubleClickAction = doubleClickAction ?? (() => { });
        }

        public ClickHandler(Action clickAction, Action doubleClickAction) : this(null, null, clickAction, doubleClickAction)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~ClickHandler()
        {
            Dispose(false);
        }

        private void Dispose(bool isDisposing)
        {
            // The flag makes repeated Dispose calls harmless; the finalizer path passes false and
            // skips the timer and unhook steps.
            if (isDisposed)
            {
                return;
            }
                
            isDisposed = true;
            if (isDisposing)
            {
                if (timer != null)
                {
                    timer.Stop();
                    timer.Dispose();
                    timer = null;
                }
                unregisterClickEvent?.Invoke(StartTimer_Click);
            }
        }

        private void Timer_Tick(object? sender, EventArgs e)
        {
            // With a 500 ms double-click time and 100 ms ticks, the fifth tick reaches 500 and
            // fires the action.
            milliseconds += timer.Interval;
            if (milliseconds >= SystemInformation.DoubleClickTime)
            {
                timer?.Stop();
                if (isDoubleClick)
                {
                    doubleClickAction.Invoke();
                }
                else
                {
                    clickAction.Invoke();
                }
                // Resetting all three fields lets the next click start a new cycle.
                isFirstClick = true;
                isDoubleClick = false;
                milliseconds = 0;
            }
        }

        public void StartTimer_Click(object? sender, EventArgs e)
        {
            if (isFirstClick)
            {
                isFirstClick = false;
                timer?.Start();
                return;
            }
            // A third click inside the window only sets the flag again, so a triple click still
            // runs doubleClickAction once.
            if (milliseconds < SystemInformation.DoubleClickTime)
            {
                isDoubleClick = true;
            }
        }
    }
}
