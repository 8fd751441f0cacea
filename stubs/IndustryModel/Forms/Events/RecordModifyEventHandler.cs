// Stand-in for the Industry Model's RecordModifyEventHandler: hears that a form wrote its record.
namespace Autodesk.Map.IM.Forms.Events
{
    public delegate void RecordModifyEventHandler(object sender, RecordModifyEventArgs e);
}
