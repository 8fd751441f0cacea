/*
 * Shows progress as text on the command line through ConsoleStatusDisplay, with Minimum 0 and
 * Maximum 100 until MaxFeatureCounter sets a real maximum. MaxFeatureCounter should be set before
 * counting, since it resets Value and picks the update mode; FeatureCounterSetStep then advances
 * the counter, and each change moves Value and calls PerformStep either every time or only on
 * multiples of 10.
 */
using Autodesk.Map.IM.Data.Util;
using BELDERIX.IM.API.ProgressBar.Properties;
using System.Globalization;

namespace BELDERIX.IM.API.ProgressBar
{
    public class ProgressDataCommandLine : ConsoleStatusDisplay, IProgressData
    {
        string progressBarDialogTitle = ProgressbarResources.ProgressBarDialogWindowsTitle;
        string taskName = "-";
        string taskStepName = "-";
        string elapsedTime = "00:00:00";

        public ProgressDataCommandLine(bool timerEnabled) : base(timerEnabled)
        {
            Minimum = 0;
            Maximum = 100;
        }


        protected override string GetFormattedOutputMessage(double percentageCompleted)
        {
            // TaskName starts as "-", so the message with TaskStepName is used unless TaskName is
            // set to null or empty.
            if (string.IsNullOrEmpty(TaskName))
            {
                return string.Format(CultureInfo.CurrentCulture, ProgressbarResources.ProgressDataCommandLineOnlyPercentage, percentageCompleted);
            }

            return string.Format(CultureInfo.CurrentCulture, ProgressbarResources.ProgressDataCommandLinePercentageWithProcessing, percentageCompleted, TaskStepName);
        }

        public string ProgressBarDialogTitle
        {
            get { return progressBarDialogTitle; }
            set { progressBarDialogTitle = value; }
        }

        public string TaskName
        {
            get => taskName;
            set => taskName = value;
        }

        public string TaskStepName
        {
            get => taskStepName;
            set => taskStepName = value;
        }

        private bool counterModeSingle = false;
        private int currentFeatureCounter;

        /// <summary>
        /// Example with MaxFeatureCounter 500: counts 1 to 9 only store the value, and 10 sets
        /// Value to 10 and steps; with a maximum of 20 or less every change steps. Before any
        /// maximum is set the mode is the every-10 one.
        /// </summary>
        public int CurrentFeatureCounter
        {
            get => currentFeatureCounter;
            set
            {
                if (currentFeatureCounter != value)
                {
                    currentFeatureCounter = value;

                    if (counterModeSingle)
                    {
                        Value = currentFeatureCounter;

                        PerformStep();
                    }
                    else
                    {
                        //if value of FeatureMemberCounter is dividable by 10, only then update the milestone counter and performstep  
                        if (currentFeatureCounter % 10 == 0)
                        {
                            Value = currentFeatureCounter;

                            PerformStep();
                        }
                    }
                }
            }
        }

        private int maxFeatureCounter;
        public int MaxFeatureCounter
        {
            get => maxFeatureCounter;
            // Runs even when the value is unchanged, so assigning the same maximum again still
            // resets Value to 0.
            set
            {
                {
                    {
                        maxFeatureCounter = value;
                        Maximum = maxFeatureCounter;
                        Value = 0;
                        SetCounterMode();
                    }
                }
            }
        }
        public string ElapsedTime
        {
            get => elapsedTime;
            set
            {
                if (elapsedTime != value)
                {
                    elapsedTime = value;
                }
            }
        }

        /// <summary>
        /// Setting the maximum to 0 switches to single mode; the counter setter then only acts if
        /// the counter was not already 0.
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
            counterModeSingle = maxFeatureCounter <= 20;
        }

        /// <summary>
        /// The explicit implementation routes IProgressData.WriteStatus to the base console output.
        /// </summary>
        void IProgressData.WriteStatus()
        {
            base.WriteStatus();
        }
    }
}
