// Stand-in for the Industry Model's plug-ins of a document (Document.PlugIns): the plug-in objects
// loaded for it, found by their type.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Map.IM.Forms
{
    public class PlugInList : List<object>
    {
        /// <summary>The loaded plug-in of that type, or null when none is loaded.</summary>
        public LoadedPlugIn Item(Type type) => this.Where(type.IsInstanceOfType).Select(p => new LoadedPlugIn(p)).FirstOrDefault();

        public class LoadedPlugIn
        {
            internal LoadedPlugIn(object plugInObject)
            {
                PlugInObject = plugInObject;
            }

            public object PlugInObject { get; }
        }
    }
}
