// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices.CommandEventArgs: which command a
// command event is about.
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class CommandEventArgs : EventArgs
    {
        public CommandEventArgs(string globalCommandName)
        {
            GlobalCommandName = globalCommandName;
        }

        public string GlobalCommandName { get; }
    }
}
