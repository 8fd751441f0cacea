/*
 * Only when the host is AutoCAD, this plug-in sends the AcRibbon_MapToAcad command once
 * initialisation completes and removes the ribbon again on unload.
 */
using System;

using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.CH.AcRibbons;


namespace BELDERIX.IM.CH.AcMapToAcad
{
    public class AcMapToAcadLoader : ApplicationPlugIn
    {
        public override void OnInitComplete(object sender, EventArgs e)
        {
            if (ProductInfo.CurrentlyRunning == Product.AutoCAD)
            {
                try
                {
                    AcadUtil.Ac.SendStringToExecute("AcRibbon_MapToAcad");
                }
                catch (Exception exc)
                {
                    // A TypeInitializationException is ignored without any message. Any other
                    // failure is reported in a message box.
                    if (exc.GetType().Name != "TypeInitializationException")
                    {
                        string m = string.Format("Failed to load application {0}.\n", base.PlugIn.AssemblyName);
                        // Walks the InnerException chain and adds each message on its own line.
                        // For example, an outer message "X" wrapping "Y" gives "Failed to load
                        // application A.\nX\nY\n", where A is the assembly name.
                        while (exc != null)
                        {
                            m += exc.Message + Environment.NewLine;
                            exc = exc.InnerException;
                        }
                        System.Windows.MessageBox.Show
                        (
                            m,
                            base.PlugIn.Name,
                            System.Windows.MessageBoxButton.OK,
                            System.Windows.MessageBoxImage.Stop
                        );
                    }
                }
            }
        }

        public override void OnUnload(object sender, EventArgs e)
        {
            //to remove the buttons we have to quit first
            if (ProductInfo.CurrentlyRunning == Product.AutoCAD)
            {
                // Runs only under AutoCAD, matching the check that guarded sending the ribbon
                // command at start-up.
                AcRibbonBasis.RemoveAcRibbon();
            }
        }
    }
}
