// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.DrawBurstToken: while it is open the map
// holds back its redraws; disposing it ends the burst.
using System;

namespace Autodesk.Map.IM.Forms
{
    public sealed class DrawBurstToken : IDisposable
    {
        private readonly Action end;

        internal DrawBurstToken(Action end)
        {
            this.end = end;
        }

        public void Dispose() => end();
    }
}
