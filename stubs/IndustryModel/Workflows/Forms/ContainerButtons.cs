// Stand-in for the Industry Model's Autodesk.Map.IM.Workflows.Forms.ContainerButtons: the buttons a
// workflow container shows beside the fly-in's own OK and Cancel.
namespace Autodesk.Map.IM.Workflows.Forms
{
    public enum ContainerButtons
    {
        None,
        OkCancel,
        Close,
    }
}
