// Stand-in for the Industry Model's Autodesk.Map.IM.CommandRegistry.API.TBCommandFlags: where a
// command shows and when it may run.
using System;

namespace Autodesk.Map.IM.CommandRegistry.API
{
    [Flags]
    public enum TBCommandFlags
    {
        None = 0,
        HiddenMenuToolbar = 1,
        AlwaysEnabled = 2,
        POST_LAYOUT_CLOSE_COMMAND = 4,
        Map = 8,
        NoUndo = 16,
        COMMAND = 32,
        MapDependend = 64,
        ActiveDocumentOnly = 128,
        Operation = 256,
        AddToKeyboardTab = 512,
        ExecuteAtStartup = 1024,
        AllowWhileMoverRunning = 2048,
    }
}
