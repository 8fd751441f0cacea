/*
 * Thin wrappers over native AutoCAD and Windows entry points, plus late-bound COM zoom calls. Each
 * native AutoCAD call is declared twice, under its 32-bit and its 64-bit mangled export name. The
 * public wrappers pick one at run time from IntPtr.Size, so callers never choose a variant
 * themselves. The zoom helpers fetch the application's COM object and invoke its methods by name
 * through reflection.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;

namespace BELDERIX.AC.API.AcUtils;

public static class AcUtilsUnmanaged
{
    [DllImport("acad.exe", EntryPoint = "?AcadGetCurrentDwgView@@YAPAUHWND__@@XZ", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr AcadGetCurrentDwgView();

    [DllImport("acad.exe", EntryPoint = "?AcadGetCurrentDwgView@@YAPEAUHWND__@@XZ", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
    private static extern IntPtr AcadGetCurrentDwgView_64();

    [DllImport("user32.dll", EntryPoint = "SetFocus", CharSet = CharSet.Auto)]
    private static extern IntPtr SetFocus(IntPtr hWnd);

    [DllImport("accore.dll", EntryPoint = "?acedPostCommand@@YAHPB_W@Z", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    public static extern int AcedPostCommand_32(string strExpr);

    [DllImport("accore.dll", EntryPoint = "?acedPostCommand@@YA_NPEB_W@Z", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
    public static extern int AcedPostCommand_64(string strExpr);

    [System.Security.SuppressUnmanagedCodeSecurity]
    public static void SetFocusToDwgView()
    {
        // IntPtr.Size is 8 only in a 64-bit process. A zero handle means no drawing view was
        // returned, so focus is left where it is.
        var hw = IntPtr.Size == 8 ? AcadGetCurrentDwgView_64() : AcadGetCurrentDwgView();
        if (hw != IntPtr.Zero) SetFocus(hw);
    }

    public static void AcedPostCommand(string strExpr)
    {
        // The native return value is discarded, so callers get no signal of whether the command
        // was posted.
        if (IntPtr.Size == 8) AcedPostCommand_64(strExpr);
        else AcedPostCommand_32(strExpr);
    }

    public static void Invoke_ZoomExtents()
    {
        var comObjAcad = Application.AcadApplication;
        // If AcadApplication is null, the null-conditional skips the call. The method is looked up
        // by name only when this line runs, not at compile time.
        comObjAcad?.GetType().InvokeMember("ZoomExtents", BindingFlags.InvokeMethod, null, comObjAcad, null);
    }

    public static void Invoke_ZoomAll()
    {
        var comObjAcad = Application.AcadApplication;
        comObjAcad?.GetType().InvokeMember("ZoomAll", BindingFlags.InvokeMethod, null, comObjAcad, null);
    }

    public static void Invoke_ZoomPrevious()
    {
        var comObjAcad = Application.AcadApplication;
        comObjAcad?.GetType().InvokeMember("ZoomPrevious", BindingFlags.InvokeMethod, null, comObjAcad, null);
    }
}
