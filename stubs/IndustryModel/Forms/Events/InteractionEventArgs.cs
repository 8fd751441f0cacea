// Stand-in for the Industry Model's InteractionEventArgs: raised when a workflow's interaction with the map starts or ends.
using System;

namespace Autodesk.Map.IM.Forms.Events
{

    public class InteractionEventArgs : EventArgs
    {
        public InteractionEventArgs()
        {
        }

        public InteractionEventArgs(object parameter)
        {
            Parameter = parameter;
        }

        /// <summary>What the caller handed to the interaction.</summary>
        public object Parameter { get; }
    }
}
