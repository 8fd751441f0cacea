// Stand-in for AutoCAD's Autodesk.AutoCAD.ApplicationServices.SystemVariableChangedEventArgs: which
// system variable was set and whether its value changed.
using System;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class SystemVariableChangedEventArgs : EventArgs
    {
        public SystemVariableChangedEventArgs(string name, bool changed)
        {
            Name = name;
            Changed = changed;
        }

        public string Name { get; }

        public bool Changed { get; }
    }
}
