// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices.DocumentLock: a drawing's lock
// against other threads, released on Dispose. The stand-in host runs everything on one thread, so
// there is nothing to wait for.
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class DocumentLock : IDisposable
    {
        internal DocumentLock()
        {
        }

        public void Dispose()
        {
        }
    }
}
