// Stand-in for the Industry Model's Autodesk.Map.IM.Forms.MapInterface: the host's map window as the
// forms see it. The stand-in host's map window has none of the optional parts (it keeps no focus).
namespace Autodesk.Map.IM.Forms
{
    public class MapInterface
    {
        public enum ImplementedMask
        {
            ActiveForm = 1,
            SetFocus = 2,
        }

        /// <summary>Whether the map window offers that part: the stand-in's offers none.</summary>
        public bool IsImplemented(ImplementedMask mask) => false;

        /// <summary>Gives the map window the focus.</summary>
        public void SetFocus()
        {
        }
    }
}
