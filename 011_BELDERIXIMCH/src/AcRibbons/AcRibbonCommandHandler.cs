/*
 * Runs ribbon clicks as AutoCAD command-line input: Execute reads the clicked item's
 * CommandParameter and sends that string to the current document with SendStringToExecute.
 * CanExecute always returns true.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Windows;
using System;
using System.Windows.Input;

namespace BELDERIX.IM.CH.AcRibbons
{
    public class AcRibbonCommandHandler : System.Windows.Input.ICommand
    {
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// A RibbonButton is checked first, then any other RibbonCommandItem. A parameter of
        /// another type, or an empty command string, sends nothing.
        /// </summary>
        public void Execute(object parameter)
        {
            RibbonButton btn = parameter as RibbonButton;
            if (btn != null)
            {
                if (btn.CommandParameter != null && !string.IsNullOrEmpty(btn.CommandParameter.ToString()))
                {
                    BELDERIX.IM.CH.AcadUtil.Ac.Doc().SendStringToExecute(btn.CommandParameter.ToString(), true, false, false);
                }
            }
            else
            {
                RibbonCommandItem rcmdItem = parameter as RibbonCommandItem;
                if (rcmdItem != null)
                {
                    if (rcmdItem.CommandParameter != null && !string.IsNullOrEmpty(rcmdItem.CommandParameter.ToString()))
                    {
                        BELDERIX.IM.CH.AcadUtil.Ac.Doc().SendStringToExecute(rcmdItem.CommandParameter.ToString(), true, false, false);
                    }
                }
            }
        }
    }
}
