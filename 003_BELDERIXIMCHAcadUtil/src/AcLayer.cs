using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;

namespace BELDERIX.IM.CH.AcadUtil
{
    /// <summary>
    /// One layer of the active drawing, addressed by its name. The work is done by the layer of
    /// the API (BELDERIX.AC.API.Entities.AcLayer); this class gives it the names under which the
    /// callers of this library know it.
    /// </summary>
    public class AcLayer : BELDERIX.AC.API.Entities.AcLayer
    {
        public AcLayer(string layerName) : base(layerName)
        {
        }

        public bool has()
        {
            return Exists();
        }

        public ObjectId getObjectId()
        {
            return GetObjectId();
        }

        public ObjectId create()
        {
            return Create();
        }

        public void setColor(short colorIndex)
        {
            SetColor(colorIndex);
        }

        public void setColor(Color color)
        {
            SetColor(color);
        }

        public void setVisibility(bool visible)
        {
            SetVisibility(visible);
        }

        public void changeVisibility()
        {
            ChangeVisibility();
        }

        public void setLocked(bool isLocked)
        {
            SetLocked(isLocked);
        }
    }
}
