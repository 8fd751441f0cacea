/*
 * Command behind each combo box button: it can always run, and running it sends the
 * AC_FLM_OPENSETTINGS command string to the host for execution, whatever parameter the button
 * passes.
 */
using System;
using System.Windows.Input;
using BELDERIX.AC.API.AcUtils;

namespace BELDERIX.IM.DisplayTools.FdoLayerManager.PlugIn.Model
{
    public sealed class FdoLayerManagerComboBoxButtonItemCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(Object parameter)
        {
            return true;
        }

        public void Execute(Object parameter)
        {
            AcHelper.SendStringToExecute("AC_FLM_OPENSETTINGS");
        }

        private void OnCanExecuteChanged(EventArgs e)
        {
            CanExecuteChanged?.Invoke(this, e);
        }
    }
}
