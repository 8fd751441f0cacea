/*
 * Lets managed code post command strings to AutoCAD and move keyboard focus to the active drawing
 * view. It picks the 32-bit or 64-bit native export by pointer size on each call. The zoom helpers
 * instead call the application's COM object late-bound, and do nothing when that object is null.
 */
using System;
using Autodesk.AutoCAD.Geometry;
using System.Runtime.InteropServices;
using System.Security;
using Autodesk.AutoCAD.ApplicationServices;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace BELDERIX.IM.CH.AcadUtil
{
    public static class AcUtilsUnmanaged
    {
        /// <summary>
        /// Export used in 32-bit processes; the 64-bit one below differs only in its decorated
        /// entry-point name.
        /// </summary>
        [DllImport("acad.exe", EntryPoint = "?AcadGetCurrentDwgView@@YAPAUHWND__@@XZ", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr AcadGetCurrentDwgView();

        [DllImport("acad.exe", EntryPoint = "?AcadGetCurrentDwgView@@YAPEAUHWND__@@XZ", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr AcadGetCurrentDwgView_64();

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SetFocus(IntPtr hWnd);

        /// <summary>
        /// Exposed publicly, but callers normally go through acedPostCommand, which selects the
        /// matching export.
        /// </summary>
        [DllImport("accore.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?acedPostCommand@@YAHPB_W@Z")]
        public static extern int acedPostCommand_32(string strExpr);


        [DllImport("accore.dll", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl, EntryPoint = "?acedPostCommand@@YA_NPEB_W@Z")]
        public static extern int acedPostCommand_64(string strExpr);

        [SuppressUnmanagedCodeSecurity]
        public static void SetFocusToDwgView()
        {
            // IntPtr.Size is 8 in a 64-bit process, so calling the wrong export would fail to
            // resolve the entry point.
            IntPtr curDwgViewHwnd = IntPtr.Size == 8 ? AcadGetCurrentDwgView_64() : AcadGetCurrentDwgView();
            // A zero handle means no drawing view was found, so focus is left where it is.
            if (curDwgViewHwnd != IntPtr.Zero)
                SetFocus(curDwgViewHwnd);
        }

        /// <summary>
        /// The native return value is discarded, so callers cannot tell whether the command was
        /// posted.
        /// </summary>
        public static void acedPostCommand(string strExpr)
        {
            //判断平台是64位还是32
            if (IntPtr.Size == 8) //ptr in 64-bit process is 8-bytes, in 32-bit - 4 bytes
            {
                acedPostCommand_64(strExpr);
            }
            else _ = acedPostCommand_32(strExpr);
        }

        public static void Invoke_ZoomExtents()
        {
            // AcadApplication is typed as object, so the method is bound by name at run time with
            // no arguments.
            object acadApp = AcApp.AcadApplication;
            if (acadApp != null)
                acadApp.GetType().InvokeMember("ZoomExtents", System.Reflection.BindingFlags.InvokeMethod, null, acadApp, null);
        }

        public static void Invoke_ZoomAll()
        {
            object acadApp = AcApp.AcadApplication;
            if (acadApp != null)
                acadApp.GetType().InvokeMember("ZoomAll", System.Reflection.BindingFlags.InvokeMethod, null, acadApp, null);
        }

        public static void Invoke_ZoomPrevious()
        {

            object acadApp = AcApp.AcadApplication;
            if (acadApp != null)
                acadApp.GetType().InvokeMember("ZoomPrevious", System.Reflection.BindingFlags.InvokeMethod, null, acadApp, null);
        }
    }
}
