// Stand-in for the Industry Model's RecordModifyCancelEventArgs: raised before a form writes its changed record; a handler may cancel.
namespace Autodesk.Map.IM.Forms.Events
{
    public class RecordModifyCancelEventArgs : System.ComponentModel.CancelEventArgs
    {
    }
}
