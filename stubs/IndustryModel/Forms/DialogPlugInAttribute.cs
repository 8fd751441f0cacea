// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.DialogPlugInAttribute: names the feature
// class (table) whose form a dialog plug-in class belongs to, and its entry "priority;class name";
// the host attaches the plug-in to that table's form only.
using System;

namespace Autodesk.Map.IM.Forms
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DialogPlugInAttribute : Attribute
    {
        public DialogPlugInAttribute(string tableName, string entry)
        {
            TableName = tableName;
            Entry = entry;
        }

        public string TableName { get; }

        public string Entry { get; }
    }
}
