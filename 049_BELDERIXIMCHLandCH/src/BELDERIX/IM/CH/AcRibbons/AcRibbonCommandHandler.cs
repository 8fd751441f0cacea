/*
 * Implements ICommand for ribbon items: Execute takes the item's CommandParameter string and
 * passes it to SendStringToExecute on the object returned by Ac.Doc().
 */
using System;
using System.Windows.Input;
using Autodesk.Windows;
using BELDERIX.IM.CH.AcadUtil;

namespace BELDERIX.IM.CH.AcRibbons
{
    /// <summary>
    /// Sends the command stored in a ribbon item to the active document
    /// </summary>
    public class AcRibbonCommandHandler : ICommand
    {
        public AcRibbonCommandHandler()
        {
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Always true, so every item that uses this handler counts as executable.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            var ribButton = parameter as RibbonButton;
            if (ribButton != null)
            {
                if (ribButton.CommandParameter != null && !string.IsNullOrEmpty(ribButton.CommandParameter.ToString()))
                {
                    // The text is sent verbatim, with echo off; buttons built by
                    // CreateRibbonButton end in a space, which completes the command name.
                    Ac.Doc().SendStringToExecute((string)ribButton.CommandParameter, true, false, false);
                }
                // An empty parameter sends nothing, and a parameter of any other type is ignored.
                return;
            }

            var ribCommandItem = parameter as RibbonCommandItem;
            if (ribCommandItem != null)
            {
                if (ribCommandItem.CommandParameter != null && !string.IsNullOrEmpty(ribCommandItem.CommandParameter.ToString()))
                {
                    Ac.Doc().SendStringToExecute((string)ribCommandItem.CommandParameter, true, false, false);
                }
                return;
            }
        }
    }
}
