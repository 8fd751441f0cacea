/*
 * Plug-in entry point that, only under MgPlatformPro, queues the Ac_layman command at startup and
 * removes the ribbon on unload. If queuing throws, the failure is shown in a message box listing
 * the whole inner-exception chain and logged with log4net. A TypeInitializationException is the
 * one failure that is not reported.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.CH.AcadUtil;
using BELDERIX.IM.CH.AcRibbons;
using System;
using MessageBoxButtons = System.Windows.MessageBoxButton;
using MessageBoxImage = System.Windows.MessageBoxImage;


namespace BELDERIX.IM.CH.AcMgLayerMan
{

    public class LayerManagerLoader : ApplicationPlugIn
    {

        public override void OnInitComplete(object sender, EventArgs e)
        {

            if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.MgPlatformPro)
            {
                // Layer-Manager nur in der Pro Version laden

                try
                {                    
                    // The command is queued as text rather than calling Ac_layman directly, so its
                    // own errors surface when it runs, not here.
                    Ac.SendStringToExecute("Ac_layman");
                }
                catch (Exception ex)
                {
                    // Matches by type name only, so this exception type is swallowed without a
                    // message or log entry.
                    if (ex.GetType().Name != "TypeInitializationException")
                    {
                        string errorMessage = string.Format("Failed to load application {0}.\n", PlugIn.AssemblyName);
                        Exception inner = ex;
                        // Appends each nested message on its own line, outermost first, following
                        // InnerException until null.
                        while (inner != null)
                        {
                            errorMessage += inner.Message + Environment.NewLine;
                            inner = inner.InnerException;
                        }

                        System.Windows.MessageBox.Show(errorMessage, PlugIn.Name, MessageBoxButtons.OK, MessageBoxImage.Hand);
                        log4net.LogManager.GetLogger(this.GetType()).Error(ex.Message, ex);
                    }
                }
            }
        }

        private void AcadDocMan_DocumentActivated(object sender, DocumentCollectionEventArgs e)
        {
        }

        private void AcadDocMan_DocumentCreated(object sender, DocumentCollectionEventArgs e)
        {
        }


        public override void OnUnload(object sender, EventArgs e)
        {
            if (Autodesk.Map.IM.Config.ProductInfo.CurrentlyRunning == Autodesk.Map.IM.Config.Product.MgPlatformPro)
            {
                // Ribbon entfernen
                AcRibbonBasis.RemoveAcRibbon();
            }

        }
    }
}
