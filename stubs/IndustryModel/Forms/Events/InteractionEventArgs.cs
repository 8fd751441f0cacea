// Stand-in for the Industry Model's InteractionEventArgs: raised when a workflow's interaction with the map starts or ends.
using System;

namespace Autodesk.Map.IM.Forms.Events
{

    public class InteractionEventArgs : EventArgs
    {
        public InteractionEventArgs()
        {
        }

        public InteractionEventArgs(object data)
        {
            Data = data;
        }

        /// <summary>The data the interaction was started with.</summary>
        public object Data { get; set; }
    }
}
