/*
 * Handles the show-sections event by checking the dialog: a null dialog throws
 * ArgumentNullException, and one without an available record shows a message box and returns.
 */
using Autodesk.Map.IM.Forms;
using System;
using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.Functions
{
  internal class ShowRelatedSections
  {
    public void showSections(object sender, EventArgs e, SelectRelatedSections sr, Dialog dialog)
    { 

      if(dialog is null) 
      {
        throw new ArgumentNullException(nameof(dialog)); 
      }

      if(!dialog.Record.Available) 
      {
        dialog.ApplicationObject.MessageBox(Resources.norlavan00002msg, Resources.genModulName);
        return; 
      }
    }
  }
}
