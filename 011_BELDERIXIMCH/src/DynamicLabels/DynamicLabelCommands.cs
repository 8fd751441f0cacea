/*
 * Registers the AutoCAD commands that start, toggle and disable dynamic labels. ac_DynamicLabels
 * first asks for a map scale through AskScale, which passes it to the shared LayerLabelManager. A
 * positive resulting scale renders labels through a DynamicLabelsManager; otherwise the switched
 * layers are toggled. The disable command empties the label layers, turns the switched
 * display-model layers back on and drops the shared manager.
 */
using System;

using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;
using BELDERIX.IM.CH.AcadUtil;
using AcDb = Autodesk.AutoCAD.DatabaseServices;
using AcEd = Autodesk.AutoCAD.EditorInput;
using AcGe = Autodesk.AutoCAD.Geometry;
using BELDERIX.IM.CH.DynamicLabels.Properties;
using Autodesk.AutoCAD.Internal;

namespace BELDERIX.IM.CH.DynamicLabels
{
    public class DynamicLabelCommands
    {
        private DynamicLabelsManager dynamicLabelsManager;
        private double acLabelScale;

        public double AcLabelScale
        {
            get { return this.acLabelScale; }
        }

        public DynamicLabelCommands()
        {
            this. dynamicLabelsManager = new DynamicLabelsManager();
        }
  
        [CommandMethod("ac_DynamicLabels")]
        public void ac_DynamicLabels()
        {
            try
            {
                // AskScale returns false on cancel or on a negative scale, and the command then
                // ends without rendering or toggling.
                if (AskScale())
                {
                    // acLabelScale is what SetScaleToUse returned: the typed scale, or the current
                    // view scale when Enter was pressed. It is zero only when nothing was typed
                    // and the view reports no positive scale.
                    if (acLabelScale > 0)
                        ac_DynamicLabelsStart(acLabelScale);
                    else
                        ac_DynamicLabels_turnOnOff();
                }
            }
            catch (System.Exception e)
            {
                Ac.ErrorToCmdLine(e);
            }
        }

        /// <summary>
        /// Asking for map scale to show label scale.
        /// </summary>
        /// <returns>Return true for CONTINUE, false will break/stop rest (sending back to caller)</returns>
        public bool AskScale()
        {
            double scale = 0.0;
            PromptDoubleOptions promptScale = new PromptDoubleOptions(Resources.AskScale);
            // AllowNone lets the user press Enter, which comes back as PromptStatus.None and is
            // treated as scale 0, meaning keep the current view scale.
            promptScale.AllowNone = true;
            PromptDoubleResult resScale = Ac.Editor().GetDouble(promptScale);
            if (resScale.Status == PromptStatus.OK)
                scale = resScale.Value;
            else if (resScale.Status == PromptStatus.None)
            {
                scale = 0;
            }
            else if (resScale.Status == PromptStatus.Cancel)
            {
                return false;
            }
            // Statuses other than OK, None and Cancel leave scale at 0 and continue as if Enter
            // had been pressed.
            if (scale < 0)
                return false;

            // does not depend on Scale
            LayerLabelManager instance = LayerLabelManager.Instance;

            acLabelScale = instance.SetScaleToUse(scale);
            
            return true;
        }

        public void ac_DynamicLabelsStart(double acLabelScale)
        {
            dynamicLabelsManager.RenderLabels(acLabelScale);
        }

        [CommandMethod("ac_DynamicLabels_turnOnOff")]
        public void ac_DynamicLabels_turnOnOff()
        {
            try
            {
                LayerLabelManager.Instance.TurnOnOffLayersSwitched();

                Autodesk.AutoCAD.Internal.Utils.SetFocusToDwgView();
                Ac.SendStringToExecute("Ac_Ok\n");
            }
            catch (System.Exception e)
            {
                Ac.ErrorToCmdLine(e);
            }
        }

        [CommandMethod("ac_DynamicLabels_disable")]
        public void ac_DynamicLabels_disable()
        {
            try
            {
                LayerLabelManager.Instance.EmptyAcadLayers();
                LayerLabelManager.Instance.HandleLayersSwitched();
                // With the instance set to null, the next read of LayerLabelManager.Instance
                // creates a new, empty manager with no stored layers and no stored scale.
                LayerLabelManager.Instance = null;
            }
            catch (System.Exception e)
            {
                Ac.ErrorToCmdLine(e);
            }
        }

    }
}
