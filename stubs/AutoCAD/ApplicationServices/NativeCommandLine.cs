// Stand-in's own join between the native core's stand-in (libaccore.so, Native/accore.c) and the
// command line: acedPostCommand queues its string on the active drawing, as SendStringToExecute does.
using System;
using System.Runtime.InteropServices;

namespace Autodesk.AutoCAD.ApplicationServices
{
    internal static class NativeCommandLine
    {
        private delegate void PostCommand(string expression);

        /// <summary>Kept here so that the native side's pointer to it stays valid.</summary>
        private static readonly PostCommand post = expression =>
            Application.DocumentManager.MdiActiveDocument?.SendStringToExecute(expression, false, false, true);

        [DllImport("accore.dll")]
        private static extern void StandInSetPostCommand(PostCommand queue);

        /// <summary>Mono's dll map: the export that an entry point of a native library stands under.</summary>
        [DllImport("__Internal")]
        private static extern void mono_dllmap_insert(IntPtr assembly, string dll, string func, string tdll, string tfunc);

        /// <summary>The parts import acedPostCommand under its decorated C++ name (the 64-bit one).</summary>
        internal static void Join()
        {
            mono_dllmap_insert(IntPtr.Zero, "accore.dll", "?acedPostCommand@@YA_NPEB_W@Z", "accore.dll", "acedPostCommand");
            StandInSetPostCommand(post);
        }
    }
}
