/*
 * Times a span from construction onward, formats the elapsed time and hands the text to
 * Ac.WriteMessage.
 */
using System;

namespace BELDERIX.IM.CH.AcadUtil
{
    public class AcStopWatch
    {
        private System.Diagnostics.Stopwatch  stopWatch;
        bool isStopped;      //  Bei dispose nur Zeit melden wenn nicht geschehen
        TimeSpan ts = TimeSpan.Zero;

        public AcStopWatch()
        {
            stopWatch = new System.Diagnostics.Stopwatch();
            // Timing starts in the constructor, so Start only resumes after a stop, and the
            // Stopwatch keeps adding to the earlier time.
            stopWatch.Start();
        }

        public void Start()
        {
            stopWatch.Start();
        }
        public void StopAndWriteTime()
        {
            stopWatch.Stop();
            ts = stopWatch.Elapsed;
            // Milliseconds / 10 gives hundredths: 1 h 2 min 3.456 s prints 01:02:03.45. Whole days
            // are not shown.
            string elapsedTime = String.Format("{0:00}:{1:00}:{2:00}.{3:00}", ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds / 10);
            Ac.WriteMessage(String.Format("{0,30}:  {1}", "elapsed Time ", elapsedTime));
        }

        private void Dispose()
        {
            if (!isStopped)
            {
                StopAndWriteTime();
            }
        }
    }
}
