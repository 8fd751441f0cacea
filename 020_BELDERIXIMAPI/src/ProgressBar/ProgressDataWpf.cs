/*
 * Progress data for a WPF status display: each property stores its value and raises a change
 * notification through InvokePropertyChangedAsync. CurrentFeatureCounter notifies on every change
 * when MaxFeatureCounter is 20 or less and otherwise only on multiples of 10, and a
 * DispatcherTimer writes ElapsedTime once a second while started.
 */
using System;
using System.Windows.Threading;
using Autodesk.Map.IM.Forms.WpfControls.StatusDisplay;
using BELDERIX.IM.API.ProgressBar.Properties;

namespace BELDERIX.IM.API.ProgressBar
{
    public class ProgressDataWpf : WpfStatusDisplay, IProgressData
    {
        public string ProgressBarDialogTitle
        {
            get { return progressBarDialogTitle; }
            set
            {
                progressBarDialogTitle = value;
                InvokePropertyChangedAsync("ProgressBarDialogTitle");
            }
        }

        public string TaskName
        {
            get => taskName;
            set
            {
                taskName = value;
                InvokePropertyChangedAsync("TaskName");
            }
        }

        public string TaskStepName
        {
            get => taskStepName;
            set
            {
                taskStepName = value;
                InvokePropertyChangedAsync("TaskStepName");
            }
        }

        private bool counterModeSingle;
        private DispatcherTimer elapsedTimeTimer;
        private int featureCounter;

        public int CurrentFeatureCounter
        {
            get => featureCounter;
            // The stored value always changes; only the notification is thinned. With a maximum of
            // 500, moving from 9 to 10 notifies while 11 to 19 do not, so a view reading the value
            // later still gets the latest count.
            set
            {
                //fire propertychanged event only if param value differs from current saved value
                if (featureCounter != value)
                {
                    featureCounter = value;
                    if (counterModeSingle)
                    {
                        InvokePropertyChangedAsync("CurrentFeatureCounter");
                    }
                    else
                    {
                        //if value of FeatureMemberCounter is dividable by 10, only then fire propertychanged event
                        if (featureCounter % 10 == 0)
                        {
                            InvokePropertyChangedAsync("CurrentFeatureCounter");
                        }
                    }
                }
            }
        }

        private int allFeatureCounter;
        public int MaxFeatureCounter
        {
            get => allFeatureCounter;
            // The mode is recomputed on every assignment, even when the maximum and the
            // notification stay the same.
            set
            {
                //fire propertychanged event only if param value differs from current saved value
                if (allFeatureCounter != value)
                {
                    allFeatureCounter = value;
                    InvokePropertyChangedAsync("MaxFeatureCounter");
                }

                SetCounterMode();
            }
        }
        public string ElapsedTime
        {
            get => elapsedTime;
            set
            {
                //fire propertychanged event only if param value differs from current saved value
                if (elapsedTime != value)
                {
                    elapsedTime = value;
                    InvokePropertyChangedAsync("ElapsedTime");
                }
            }
        }

        string progressBarDialogTitle = ProgressbarResources.ProgressBarDialogWindowsTitle;
        string taskName = "-";
        string taskStepName = "-";
        string elapsedTime = "00:00:00";

        public ProgressDataWpf(Dispatcher dispatcher) : this(dispatcher, 100)
        {
        }

        /// <summary>
        /// The timer is created here but not started; StartTimer must be called for ElapsedTime to
        /// change.
        /// </summary>
        public ProgressDataWpf(Dispatcher dispatcher, int progressBarMaximum) : base(dispatcher)
        {
            Minimum = 0;
            Value = 0;
            Maximum = progressBarMaximum;
            InitTimer();
        }



        private void InitTimer()
        {
            // The parameterless DispatcherTimer ticks on the dispatcher of the thread running this
            // code, not necessarily the one passed to the base class.
            elapsedTimeTimer = new DispatcherTimer();
            // startTime is captured once here, so elapsed time counts from construction; StopTimer
            // then StartTimer resumes without resetting it, and the stopped period is included.
            DateTime startTime = DateTime.Now;
            elapsedTimeTimer.Interval = new TimeSpan(0, 0, 1);

            elapsedTimeTimer.Tick += (object e, EventArgs f) =>
            {
                TimeSpan timeResult = DateTime.Now - startTime;
                SetElapsedTime(timeResult);
            };
        }



        public void SetElapsedTime(TimeSpan timeSpan)
        {
            // Example: 75 seconds gives "00:01:15"; hh is the hours part only, so 26 hours shows
            // "02:00:00".
            ElapsedTime = timeSpan.ToString(@"hh\:mm\:ss");
        }



        public void StartTimer()
        {
            if (elapsedTimeTimer == null)
            {
                InitTimer();
            }

            elapsedTimeTimer.Start();
        }

        public void StopTimer()
        {
            if (elapsedTimeTimer != null)
            {
                elapsedTimeTimer.Stop();
            }
        }

        /// <summary>
        /// Setting the maximum to 0 switches to single mode, so resetting the counter from a
        /// nonzero value notifies at once.
        /// </summary>
        public void ResetCounters()
        {
            MaxFeatureCounter = 0;
            CurrentFeatureCounter = 0;
        }

        public void FeatureCounterSetStep()
        {
            CurrentFeatureCounter++;
        }

        void SetCounterMode()
        {
            counterModeSingle = allFeatureCounter <= 20;
        }



        public void WriteStatus()
        {
        }
    }
}
