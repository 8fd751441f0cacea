// Stand-in for the Industry Model's RecordModifyEventArgs: raised after a form wrote its record.
using System;

namespace Autodesk.Map.IM.Forms.Events
{

    public class RecordModifyEventArgs : EventArgs
    {
    }
}
