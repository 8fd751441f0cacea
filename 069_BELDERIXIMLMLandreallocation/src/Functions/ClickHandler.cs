/*
 * Works with a Windows Forms timer, which ticks on the UI thread: the first click starts the
 * timer, later clicks before the system double-click time mark a double click, and once that time
 * has been counted exactly one of the two actions runs. Clicks arrive at StartTimer_Click either
 * through the event registered in the four-argument constructor or through direct calls. Dispose
 * stops the timer and unregisters that event.
 */
using System;
using System.Windows.Forms;

namespace BELDERIX.IM.LM.Landreallocation.Functions
{
    /// <summary>
    /// A click handler to distinguish between single and double clicks on a TreeView node
    /// </summary>
    public sealed class ClickHandler : IDisposable
    {
        private readonly Action<EventHandler> unregisterClickEvent;
        /// <summary>
        /// Elapsed time since the first click, counted in whole timer intervals rather than
        /// wall-clock time.
        /// </summary>
        private int milliseconds = 0;
        private bool isDoubleClick = false;
        private readonly Action clickAction;
        private readonly Action doubleClickAction;
        private bool isDisposed;
        private Timer timer = new Timer();
        private bool isFirstClick = true;

        public ClickHandler(
            Action<EventHandler> registerClickEvent,
            Action<EventHandler> unregisterClickEvent,
            Action clickAction,
            Action doubleClickAction)
        {
            this.unregisterClickEvent = unregisterClickEvent;
            registerClickEvent?.Invoke(StartTimer_Click);
            timer.Tick += Timer_Tick;

            // Null actions become no-ops, so a click type with no action does nothing when it is
            // detected.
            this.clickAction = clickAction ?? (() => { });
            this.doubleClickAction = doubleClickAction ?? (() => { });
        }

        public ClickHandler(
            Action clickAction,
            Action doubleClickAction)
            : this(null, null, clickAction, doubleClickAction)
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

        /// <summary>
        /// Counts the timer's interval per tick as elapsed time. Once the count reaches the system
        /// double-click time, exactly one action runs and the state is reset for the next click.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            // Example: with the timer's default 100 ms interval and a 500 ms double-click time,
            // the fifth tick reaches 500 and fires; ticks that arrive late make the real wait
            // longer.
            milliseconds += timer.Interval;
            if (milliseconds >= SystemInformation.DoubleClickTime)
            {
                timer.Stop();
                if (isDoubleClick)
                {
                    doubleClickAction();
                }
                else
                {
                    clickAction();
                }
                isFirstClick = true;
                isDoubleClick = false;
                milliseconds = 0;
            }
        }

        public void StartTimer_Click(object sender, EventArgs e)
        {
            if (isFirstClick)
            {
                isFirstClick = false;
                timer.Start();
            }
            else
            {
                // Any click after the first within the window marks a double click, so three quick
                // clicks also count as a single double click.
                if (milliseconds < SystemInformation.DoubleClickTime)
                {
                    isDoubleClick = true;
                }
            }
        }
    }
}
