// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.Events.InteractionEventHandler: a step run as an interaction with the map.
namespace Autodesk.Map.IM.Forms.Events
{
    public delegate void InteractionEventHandler(object sender, InteractionEventArgs e);
}
