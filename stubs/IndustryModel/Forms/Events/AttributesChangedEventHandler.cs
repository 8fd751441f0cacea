// Stand-in for the Industry Model's AttributesChangedEventHandler.
namespace Autodesk.Map.IM.Forms.Events
{
    public delegate void AttributesChangedEventHandler(object sender, AttributesChangedEventArgs e);
}
