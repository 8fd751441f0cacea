// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.WpfControls.StatusDisplay.WpfStatusDisplay:
// a progress display bound to a WPF window; changes reach the window as property changes sent
// through the window's dispatcher.
using System;
using System.ComponentModel;
using System.Windows.Threading;
using Autodesk.Map.IM.Data.Util;

namespace Autodesk.Map.IM.Forms.WpfControls.StatusDisplay
{
    public class WpfStatusDisplay : IStatusDisplay, INotifyPropertyChanged
    {
        private readonly Dispatcher dispatcher;
        private int value;

        public WpfStatusDisplay(Dispatcher dispatcher)
        {
            this.dispatcher = dispatcher;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Status { get; set; }

        public int Minimum { get; set; }

        public int Maximum { get; set; }

        public int Value
        {
            get => value;
            set
            {
                this.value = value;
                InvokePropertyChangedAsync(nameof(Value));
            }
        }

        public bool CancelRequested { get; set; }

        /// <summary>The user asks to cancel (the window's cancel button).</summary>
        public void RequestCancel() => CancelRequested = true;

        /// <summary>The dispatcher of the window the display is bound to.</summary>
        protected Dispatcher Dispatcher => dispatcher;

        public void PerformStep() => Value = System.Math.Min(Value + 1, Maximum);

        /// <summary>Raises PropertyChanged on the dispatcher's thread, without waiting for it.</summary>
        protected void InvokePropertyChangedAsync(string propertyName) =>
            dispatcher.BeginInvoke(new Action(() => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName))));
    }
}
