using System;

namespace BELDERIX.IM.LM.Landreallocation.DialogPlugins
{
    /// <summary>
    /// Names the form definition (MDF) a dialog plug-in is written for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class DialogPluginAttribute : Attribute
    {
        public string MDFPath { get; set; }
    }
}
