/*
 * Provides the AutoCAD commands that render, toggle and disable dynamic labels. AC_DYNAMICLABELS
 * prompts for a scale and hands it to the shared LayerLabelManager instance, which returns the
 * scale that gets stored. If that stored value is positive, labels are rendered at that scale;
 * otherwise the switched layers are toggled. The disable command clears the manager's layers and
 * then drops the shared instance.
 */
using System;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Internal;
using Autodesk.AutoCAD.Runtime;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.IM.API.Modules.Properties;

namespace BELDERIX.IM.API.Modules.DynamicLabels
{
    public class DynamicLabelCommands
    {
        /// <summary>
        /// Created once per command object and reused by every render call.
        /// </summary>
        private DynamicLabelsManager dynamicLabelsManager;

        /// <summary>
        /// Holds the value last returned by LayerLabelManager.SetScaleToUse; it is updated only
        /// when AskScale gets past its early returns.
        /// </summary>
        private double acLabelScale;

        public double AcLabelScale
        {
            get { return acLabelScale; }
        }

        public DynamicLabelCommands()
        {
            dynamicLabelsManager = new DynamicLabelsManager();
        }

        [CommandMethod("AC_DYNAMICLABELS")]
        public void Ac_DynamicLabels()
        {
            try
            {
                // A false result means the prompt was cancelled or a negative scale was typed, so
                // nothing further runs.
                if (AskScale())
                {
                    if (acLabelScale > 0)
                    {
                        Ac_DynamicLabelsStart(acLabelScale);
                    }
                    else
                    {
                        Ac_DynamicLabels_turnOnOff();
                    }
                }
            }
            catch (System.Exception ex)
            {
                AcHelper.ErrorToCmdLine(ex);
            }
        }

        
        public bool AskScale()
        {
            // 1. Eingabe des Massstabes
            double newScale = 0;
            PromptDoubleOptions pdo = new PromptDoubleOptions(Resources.DynamicLabelsAskScale);
            // Pressing Enter without a value then reports PromptStatus.None instead of OK.
            pdo.AllowNone = true;
            PromptDoubleResult pdr = AcHelper.Editor().GetDouble(pdo);
            if (pdr.Status == PromptStatus.OK)
            {
                newScale = pdr.Value;
            }
            else if (pdr.Status == PromptStatus.None)
            {
                // immer den aktuellen Massstab mit Maß 1 verwenden
                newScale = 0;
            }
            else if (pdr.Status == PromptStatus.Cancel)
            {
                return false;
            }
            // Typing -2, for example, ends here with false and leaves the stored scale unchanged;
            // statuses other than OK, None and Cancel fall through with 0.
            if (newScale < 0) return false;
            LayerLabelManager ML_Manager = LayerLabelManager.Instance;
            // The stored scale is the manager's returned value, not necessarily the typed one,
            // which is why the caller tests acLabelScale rather than the input.
            acLabelScale = ML_Manager.SetScaleToUse(newScale);
            return true;
        }

        public void Ac_DynamicLabelsStart(double acLabelScale)
        {
            dynamicLabelsManager.RenderLabels(acLabelScale);
        }

        

        [CommandMethod("AC_DYNAMICLABELS_TURNONOFF")]
        public void Ac_DynamicLabels_turnOnOff()
        {
            try
            {
                LayerLabelManager.Instance.TurnOnOffLayersSwitched();
                Utils.SetFocusToDwgView();
                AcHelper.SendStringToExecute("Ac_Ok\n");
            }
            catch (System.Exception ex)
            {
                AcHelper.ErrorToCmdLine(ex);
            }
        }


        [CommandMethod("AC_DYNAMICLABELS_DISABLE")]
        public void Ac_DynamicLabels_disable()
        {
            try
            {
                // The layers are emptied and the switch is handled while the shared instance still
                // exists, before it is set to null.
                LayerLabelManager.Instance.EmptyAcadLayers();
                LayerLabelManager.Instance.HandleLayersSwitched();
                LayerLabelManager.Instance = null;
            }
            catch (System.Exception ex)
            {
                AcHelper.ErrorToCmdLine(ex);
            }
        }


    }
}
