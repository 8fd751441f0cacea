// Stand-in for the Industry Model's RecordCheckingEventArgs: raised before a form writes its record; a handler may cancel.
namespace Autodesk.Map.IM.Forms.Events
{
    public class RecordCheckingEventArgs : System.ComponentModel.CancelEventArgs
    {
    }
}
