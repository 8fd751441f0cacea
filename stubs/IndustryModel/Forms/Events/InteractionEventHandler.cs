// Stand-in for the Industry Model's InteractionEventHandler: the handler of an application's interaction.
namespace Autodesk.Map.IM.Forms.Events
{
    public delegate void InteractionEventHandler(object sender, InteractionEventArgs e);
}
