// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.ResultBuffer: a list of typed values as
// handed to the host's native functions. The stand-in host has no native side, so its unmanaged
// object is a null pointer.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class ResultBuffer : IDisposable
    {
        private readonly List<TypedValue> values;

        public ResultBuffer(params TypedValue[] values)
        {
            this.values = new List<TypedValue>(values);
        }

        public IntPtr UnmanagedObject => IntPtr.Zero;

        public void Dispose()
        {
        }
    }
}
