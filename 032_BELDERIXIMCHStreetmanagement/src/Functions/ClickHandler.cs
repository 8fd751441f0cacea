/*
 * Tells a single click from a double click by starting a timer on the first click and running one
 * action only after the system double-click time has passed. Each tick adds the timer interval to
 * an elapsed count. At the limit, the double-click action runs if another click came in meanwhile,
 * otherwise the click action runs, and the state resets for the next first click.
 */
using System;
using System.Windows.Forms;

namespace BELDERIX.IM.CH.Streetmanagement.Functions
{
    public sealed class ClickHandler : IDisposable
    {
        private readonly Action<EventHandler> unregisterClickEvent;
        private bool isFirstClick = true;
        private int milliseconds;
        private bool isDoubleClick;
        private Timer timer = new Timer();
        private readonly Action clickAction;
        private readonly Action doubleClickAction;
        private bool isDisposed = false;

        public ClickHandler(
            Action<EventHandler> registerClickEvent,
            Action<EventHandler> unregisterClickEvent,
            Action clickAction,
            Action doubleClickAction)
        {
            this.unregisterClickEvent = unregisterClickEvent;

            registerClickEvent?.Invoke(StartTimer_Click);

            timer.Tick += Timer_Tick;

            // Null actions become no-ops, so Timer_Tick can call them without null checks.
            this.clickAction = clickAction ?? (() => { });
            this.doubleClickAction = doubleClickAction ?? (() => { });
        }

        /// <summary>
        /// No events are hooked here, so the caller must attach StartTimer_Click to the click event
        /// itself.
        /// </summary>
        public ClickHandler(Action clickAction, Action doubleClickAction)
            : this(null, null, clickAction, doubleClickAction)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~ClickHandler()
        {
            this.Dispose(false);
        }

        private void Dispose(bool isDisposing)
        {
            if (this.isDisposed)
            {
                return;
            }
            this.isDisposed = true;
            if (isDisposing)
            {
                if (this.timer != null)
                {
                    this.timer.Stop();
                    this.timer.Dispose();
                    this.timer = null;
                }

                // Unhooking happens only on an explicit Dispose, not from the finalizer.
                unregisterClickEvent?.Invoke(StartTimer_Click);
            }
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // Example: with a 500 ms double-click time and the default 100 ms interval, the fifth
            // tick reaches the limit.
            this.milliseconds += this.timer.Interval;
            if(this.milliseconds >= SystemInformation.DoubleClickTime)
            {
                this.timer.Stop();

                if(this.isDoubleClick)
                {
                    this.doubleClickAction();
                }
                else
                {
                    this.clickAction();
                }

                this.isFirstClick = true;
                this.isDoubleClick = false;
                this.milliseconds = 0;
            }
        }


        public void StartTimer_Click(object sender, EventArgs e)
        {
            if(this.isFirstClick)
            {
                this.isFirstClick = false;
                this.timer.Start();
                return;
            }

            // Any further click before the reset, including a third, marks the sequence as a
            // double click.
            if(this.milliseconds < SystemInformation.DoubleClickTime)
            {
                this.isDoubleClick = true;
            }
        }
    }
}
