/*
 * Reads and sets the view scale of the map returned by AcMapMap.GetCurrentMap, and asks the user
 * for a scale on the editor command line. Integer callers compare scales only after rounding, so
 * an unchanged scale does not cause a regen.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.Gis.Map.Platform;
using BELDERIX.IM.CH.AcadUtil;
using BELDERIX.IM.CH.AcMapToAcad.Properties;
using OSGeo.MapGuide;

namespace BELDERIX.IM.CH.AcMapToAcad
{
    internal static class ViewScale
    {
        public static double GetViewScale()
        {
            MgMap map = AcMapMap.GetCurrentMap();
            var scale = map.GetViewScale();

            return scale;
        }

        public static int GetViewScaleRounded()
        {
            // Banker's rounding: 999.6 gives 1000, 1000.5 gives 1000.
            var scale = (int)System.Math.Round(GetViewScale());

            return scale;
        }

        public static void SetViewScale(double scale)
        {
            // The finally block releases the document lock even when setting the scale throws; the
            // regen runs only after the lock is released.
            DocumentLock lockObj = Ac.Doc().LockDocument();
            try
            {
                AcMapMap.GetCurrentMap().SetViewScale(scale);    // has to be executed inside lockDocument-block
            }
            finally
            {
                lockObj.Dispose();
            }
            Ac.Editor().Regen();
        }

        public static bool IsViewScaleChanged(int iScale)
        {
            var isChanged = false;

            if (GetViewScaleRounded() != iScale)
            {
                isChanged = true;
            }

            return isChanged;
        }

        public static void ApplyViewScale(int iScale)
        {
            // Compares the rounded scale, so a current 1000.4 against iScale 1000 leaves the view
            // unchanged.
            if (GetViewScaleRounded() != iScale)
            {
                SetViewScale(iScale);
            }
        }

        public static double AskScale(double actualScale)
        {
            double scale = 0.0;

            // With actualScale 1000, the prompt reads "<Scale text> [1000]: ".
            PromptDoubleOptions pdo = new PromptDoubleOptions(string.Format("{0} [{1}]: ", Resources.Scale, actualScale));
            // Pressing Enter with no input returns status None instead of asking again.
            pdo.AllowNone = true;
            PromptDoubleResult pdr = Ac.Editor().GetDouble(pdo);
            if (pdr.Status == PromptStatus.None || pdr.Status == PromptStatus.Cancel)
            {
                scale = actualScale;
            }
            else if (pdr.Status == PromptStatus.OK)
            {
                scale = pdr.Value;
            }

            // A value of zero or less, or any other status that leaves scale at 0.0, falls back to
            // actualScale.
            if (scale <= 0.0)
            {
                scale = actualScale;
            }

            return scale;
        }
    }
}
