using Autodesk.AutoCAD.EditorInput;
using Autodesk.Gis.Map.Platform;
using BELDERIX.AC.API.AcUtils;

namespace BELDERIX.IM.AC.API.View
{
    /// <summary>
    /// Reads the view scale of the current map and asks the user for a scale on the command line.
    /// </summary>
    public static class ViewScale
    {
        public static double GetViewScale()
        {
            return AcMapMap.GetCurrentMap().GetViewScale();
        }

        /// <summary>
        /// Scales are compared as whole numbers, so 2500.4 and 2500 count as equal.
        /// </summary>
        public static int GetViewScaleRounded()
        {
            return (int)System.Math.Round(GetViewScale());
        }

        /// <summary>
        /// Zooms the current map's view to the scale; the drawing is locked meanwhile.
        /// </summary>
        public static void SetViewScale(double scale)
        {
            using (AcHelper.Doc().LockDocument())
            {
                AcMapMap.GetCurrentMap().SetViewScale(scale);
            }
        }

        /// <summary>
        /// Enter or Escape keeps the given scale, and so does a zero or negative entry.
        /// </summary>
        public static double AskScale(double actualScale)
        {
            PromptDoubleOptions pdo = new PromptDoubleOptions(string.Format("Massstab [{0}]: ", actualScale));
            pdo.AllowNone = true;
            PromptDoubleResult pdr = AcHelper.Editor().GetDouble(pdo);

            double scale = pdr.Status == PromptStatus.OK ? pdr.Value : actualScale;
            return scale > 0.0 ? scale : actualScale;
        }
    }
}
