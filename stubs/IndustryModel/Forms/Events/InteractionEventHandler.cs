// Stand-in for the Industry Model's InteractionEventHandler: work the application runs as an interaction with the map.
namespace Autodesk.Map.IM.Forms.Events
{
    public delegate void InteractionEventHandler(object sender, InteractionEventArgs e);
}
