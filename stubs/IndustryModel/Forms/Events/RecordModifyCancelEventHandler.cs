// Stand-in for the Industry Model's RecordModifyCancelEventHandler.
namespace Autodesk.Map.IM.Forms.Events
{
    public delegate void RecordModifyCancelEventHandler(object sender, RecordModifyCancelEventArgs e);
}
