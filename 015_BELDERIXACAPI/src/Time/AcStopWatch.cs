/*
 * Times a span of work and prints it: timing starts on construction, and StopAndWriteTime stops
 * the watch and writes the elapsed time through AcHelper.WriteMessage.
 */
using System;
using System.Diagnostics;

using BELDERIX.AC.API.AcUtils;



namespace BELDERIX.AC.API.Time
{
    public class AcStopWatch
    {
        private readonly Stopwatch stopWatch;
        private bool isStopped;
        private TimeSpan ts = TimeSpan.Zero;

        public AcStopWatch()
        {
            this.stopWatch = new Stopwatch();
            this.stopWatch.Start();
        }

        public void Start()
        {
            this.stopWatch.Start();
        }

        public void StopAndWriteTime()
        {
            this.stopWatch.Stop();
            this.ts = this.stopWatch.Elapsed;
            // Hundredths come from Milliseconds / 10, and Hours leaves out whole days, so 1 h 2
            // min 3 s 456 ms prints as 01:02:03.45.
            string runTime = string.Format("{0:00}:{1:00}:{2:00}.{3:00}",
            this.ts.Hours, this.ts.Minutes, this.ts.Seconds,
            this.ts.Milliseconds / 10);
            AcHelper.WriteMessage(string.Format("{0,30}:  {1}", "elapsed Time ", runTime));
        }

        public void Dispose()
        {
            // isStopped is never set in this class, so Dispose always stops the watch and writes
            // the time.
            if (isStopped) return;
            this.StopAndWriteTime();
        }

    }
}
