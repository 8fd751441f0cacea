/*
 * Runs the AutoCAD command text stored on a ribbon item when that item is invoked. Execute takes a
 * RibbonButton or another RibbonCommandItem and sends its CommandParameter to the current
 * document. CanExecute always returns true.
 */
using BELDERIX.IM.CH.AcadUtil;
using BELDERIX.IM.CH.JobMapRenderer;
using System;
using System.Windows.Input;
using Autodesk.Windows;

using AcApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

namespace BELDERIX.IM.CH.AcRibbons
{
    /// <summary>
    /// Ribbon Implementation of the AutoCAD's ICommand Interface
    /// </summary>
    public class AcRibbonCommandHandler : ICommand
    {

        #region ICommand Interface Members

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// A null CommandParameter, empty text or any other parameter type does nothing. The
        /// (string) cast needs CommandParameter to hold an actual string. SendStringToExecute
        /// activates the document, does not wrap up an inactive document and does not echo the
        /// command.
        /// </summary>
        public void Execute(object parameter)
        { 
            if (parameter is RibbonButton)
            { 
                RibbonButton rb = parameter as RibbonButton;
                if (rb.CommandParameter != null)
                {
                    if  (!String.IsNullOrEmpty(rb.CommandParameter.ToString()))
                        BELDERIX.IM.CH.AcadUtil.Ac.Doc().SendStringToExecute((string)rb.CommandParameter, true, false, false);
                }
            }
            else
            { 
                // The as cast gives null for anything that is not a RibbonCommandItem, and the
                // check below then skips it.
                RibbonCommandItem rb = parameter as RibbonCommandItem;

                if (rb != null)
                {
                    if (rb.CommandParameter != null)
                    {
                        if (!String.IsNullOrEmpty(rb.CommandParameter.ToString()))
                            BELDERIX.IM.CH.AcadUtil.Ac.Doc().SendStringToExecute((string)rb.CommandParameter, true, false, false);
                    }
                }
            }
        }
        #endregion
    }

}
