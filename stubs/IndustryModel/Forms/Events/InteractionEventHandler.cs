// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Events.InteractionEventHandler: a map interaction of a form.
namespace Autodesk.Map.IM.Forms.Events
{
    public delegate void InteractionEventHandler(object sender, InteractionEventArgs e);
}
