// Stand-in for the Industry Model's Autodesk.Map.IM.Update.UpdateInfoMessageEventArgs: a message of a
// data model update, as its event hands it on.
using System;

namespace Autodesk.Map.IM.Update
{
    public class UpdateInfoMessageEventArgs : EventArgs
    {
        public UpdateInfoMessageEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }
}
