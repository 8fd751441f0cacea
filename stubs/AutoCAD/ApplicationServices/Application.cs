// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices.Application: the one running host
// with its open drawings.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        private static readonly Dictionary<string, object> systemVariables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            ["CMDDIA"] = (short)1,
            ["COLORTHEME"] = (short)0,
            ["SCREENSIZE"] = new Point2d(800, 600),
            ["VIEWCTR"] = new Point3d(0, 0, 0),
            ["VIEWSIZE"] = 10.0,
            ["WSCURRENT"] = "Drafting & Annotation",
        };

        /// <summary>The native core's acedPostCommand queues on the command line from the start.</summary>
        static Application() => NativeCommandLine.Join();

        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        /// <summary>The host's COM automation object.</summary>
        public static object AcadApplication { get; } = new Interop.AcadApplication();

        /// <summary>The host's information center.</summary>
        public static InfoCenter InfoCenter { get; } = new InfoCenter();

        public static event SystemVariableChangedEventHandler SystemVariableChanged;

        public static event EventHandler Idle;

        /// <summary>
        /// A system variable: DBMOD (1 when the active drawing has unsaved changes) and CMDNAMES
        /// (the command running in it) come from the active drawing, the others from the settings.
        /// </summary>
        public static object GetSystemVariable(string name)
        {
            var document = DocumentManager.MdiActiveDocument;
            switch (name.ToUpperInvariant())
            {
                case "DBMOD":
                    return (short)(document?.Database.Modified == true ? 1 : 0);
                case "CMDNAMES":
                    return document?.CommandInProgress ?? string.Empty;
                default:
                    return systemVariables.TryGetValue(name, out var value) ? value : throw new Runtime.Exception(ErrorStatus.InvalidInput);
            }
        }

        /// <summary>Sets a system variable and tells the SystemVariableChanged handlers.</summary>
        public static void SetSystemVariable(string name, object value)
        {
            var changed = !Equals(GetSystemVariable(name), value);
            systemVariables[name] = value;
            SystemVariableChanged?.Invoke(null, new SystemVariableChangedEventArgs(name, changed));
        }

        /// <summary>Tells the Idle handlers that the host waits for input (called by the stand-in host).</summary>
        public static void RaiseIdle() => Idle?.Invoke(null, EventArgs.Empty);
    }
}
