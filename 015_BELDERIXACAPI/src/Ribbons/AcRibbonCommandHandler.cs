/*
 * Runs the command text stored on a clicked ribbon item. Execute tries the parameter as a
 * RibbonButton, then as a RibbonCommandItem, and passes a non-empty CommandParameter to
 * AcHelper.Doc() for execution. CanExecute returns true and this class never raises
 * CanExecuteChanged, so the command always reports itself executable.
 */
using Autodesk.Windows;
using BELDERIX.AC.API.AcUtils;
using System;

namespace BELDERIX.AC.API.Ribbons
{
    public class AcRibbonCommandHandler : System.Windows.Input.ICommand
    {

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            RibbonButton button = parameter as RibbonButton;
            if (button != null)
            {
                if (button.CommandParameter != null)
                {
                    // The flags activate the document, do not wrap up an inactive one, and do not
                    // echo the command text.
                    if (!string.IsNullOrEmpty(button.CommandParameter.ToString()))
                        AcHelper.Doc().SendStringToExecute((string)button.CommandParameter, true, false, false);
                }

            }
            else
            {
                RibbonCommandItem item = parameter as RibbonCommandItem;
                if (item != null)
                {
                    if (item.CommandParameter != null)
                    {
                        if (!string.IsNullOrEmpty(item.CommandParameter.ToString()))
                            AcHelper.Doc().SendStringToExecute((string)item.CommandParameter, true, false, false);
                    }

                }
            }
        }

    }
}
