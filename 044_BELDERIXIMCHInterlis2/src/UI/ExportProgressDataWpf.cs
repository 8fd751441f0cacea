/*
 * Holds the state shown while an export runs: the current model, topic and class names, a
 * processed-feature count against a total, and an elapsed-time text updated by a one-second timer.
 * Each setter stores its value and calls the base class's InvokePropertyChangedAsync with the
 * property name. Setting AllFeatureCounter decides whether FeatureCounter reports every change or
 * only every tenth value, so the total should be set before counting starts.
 */
using System;
using System.Windows;

namespace BELDERIX.IM.CH.Interlis2.UI
{
    using Autodesk.Map.IM.Forms.WpfControls.StatusDisplay;
    using Autodesk.Map.IM.Forms.WpfControls.UserControls;
    using Autodesk.Map.IM.Data.Util;
    using System.Windows.Threading;

    public class ExportProgressDataWpf : WpfStatusDisplay, IExportProgressData
    {
        private string iliModel = "-";
        private string iliTopic = "-";
        private string iliClass = "-";
        private string elapsedTime = "00:00:00";
        /// <summary>
        /// This stays false until AllFeatureCounter is first assigned, so counting before then
        /// reports only multiples of 10.
        /// </summary>
        private bool counterModeSingle = false;

        DispatcherTimer elapsedTimeTimer;
        int featureCounter;
        int allFeatureCounter;

        public string IliModel
        {
            get
            {
                return this.iliModel;
            }
            set
            {
                this.iliModel = value;
                this.InvokePropertyChangedAsync("IliModel");
            }
        }

        public string IliTopic
        {
            get
            {
                return this.iliTopic;
            }
            set
            {
                this.iliTopic = value;
                this.InvokePropertyChangedAsync("IliTopic");
            }
        }

        public string IliClass
        {
            get
            {
                return this.iliClass;
            }
            set
            {
                this.iliClass = value;
                this.InvokePropertyChangedAsync("IliClass");
            }
        }

        public int FeatureCounter
        {
            get
            {
                return this.featureCounter;
            }
            set
            {
                if (this.featureCounter != value)
                {
                    this.featureCounter = value;


                    if (counterModeSingle)
                    {
                        this.InvokePropertyChangedAsync("FeatureCounter");
                        return;
                    }


                    // With more than 20 features, only every tenth value is reported. For example,
                    // with a total of 100, setting 7 sends nothing and setting 10 sends a
                    // notification, though the value is stored each time.
                    if (this.featureCounter % 10 == 0)
                    {
                        this.InvokePropertyChangedAsync("FeatureCounter");
                    }
                }
            }
        }

        public int AllFeatureCounter
        {
            get
            {
                return this.allFeatureCounter;
            }
            set
            {
                if (this.allFeatureCounter != value)
                {
                    this.allFeatureCounter = value;
                    this.InvokePropertyChangedAsync("AllFeatureCounter");
                }

                // This runs even when the total is unchanged, so the mode always matches the
                // current total.
                this.SetCounterMode();
            }
        }

        public string ElapsedTime
        {
            get
            {
                return this.elapsedTime;
            }
            set
            {
                if (this.elapsedTime != value)
                {
                    this.elapsedTime = value;
                    this.InvokePropertyChangedAsync("ElapsedTime");
                }
            }
        }

        public ExportProgressDataWpf(Dispatcher dispatcher) : base(dispatcher)
        {
            // Initialisieren des Status ProgressBar
            this.Minimum = 0;
            this.Value = 0;

            this.InitProgressBarMaximum();

            this.InitTimer();
        }

        private void InitProgressBarMaximum()
        {
            // The maximum is fixed at 5 and does not depend on the feature total.
            this.Maximum = 5;
        }
        private void InitTimer()
        {
            // A new DispatcherTimer binds to the dispatcher of the calling thread, not the one
            // passed to the constructor, and Tick runs there.
            this.elapsedTimeTimer = new DispatcherTimer();
            // The start time is captured when the constructor builds the timer. Elapsed time
            // therefore counts from construction, and calling StartTimer again after StopTimer
            // continues from the same start.
            var startTime = DateTime.Now;
            elapsedTimeTimer.Interval = new TimeSpan(0, 0, 1);
            elapsedTimeTimer.Tick += (e, i) => {
                TimeSpan span = DateTime.Now - startTime;
                this.SetElapsedTime(span);
            };
        }

        public void SetElapsedTime(TimeSpan timeSpan)
        {
            // The hh part is the hours component, so it wraps after 24 hours: 1 day and 2 hours
            // shows as 02:00:00.
            this.ElapsedTime = timeSpan.ToString(@"hh\:mm\:ss");
        }

        public void StartTimer()
        {
            if (this.elapsedTimeTimer == null)
            {
                this.InitTimer();
            }
            this.elapsedTimeTimer.Start();
        }

        public void StopTimer()
        {
            if (this.elapsedTimeTimer != null)
            {
                this.elapsedTimeTimer.Stop();
            }
        }
        public void ResetFeatureCounter()
        {
            // The total is reset first so that SetCounterMode switches to single mode (0 is at
            // most 20). That way the following change of FeatureCounter to 0 is reported; if the
            // counter is already 0, nothing is sent.
            this.AllFeatureCounter = 0;
            this.FeatureCounter = 0;
        }

        public void FeatureCounterSetStep()
        {
            this.FeatureCounter += 1;
        }

        private void SetCounterMode()
        {
            // Bei höchstens 20 Features jede Änderung einzeln melden
            if (allFeatureCounter > 20)
            {
                counterModeSingle = false;
                return;
            }
            counterModeSingle = true;
        }
    }
}
