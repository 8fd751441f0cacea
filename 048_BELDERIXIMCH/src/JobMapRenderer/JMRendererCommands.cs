/*
 * Registers two AutoCAD commands that run the same job map sequence and differ only in whether
 * dynamic area labeling is started. The sequence asks for a scale, optionally starts dynamic
 * labels, reads user settings from the active document, blocks elements, then writes property area
 * labels and intersection area labels. One DynamicLabelCommands instance and one scale are passed
 * to every step. Any exception ends the command with a message on the command line.
 */
using System;
using Autodesk.AutoCAD.Runtime;

using BELDERIX.AC.API.AcUtils;
using Autodesk.Map.IM.Forms.UserControls;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;

using BELDERIX.IM.API.Modules.DynamicLabels;
using BELDERIX.IM.CH.JobMapRenderer.Controller;
using BELDERIX.IM.CH.JobMapRenderer.AcUtil;
using BELDERIX.IM.CH.JobMapRenderer.Properties;


[assembly: CommandClass(typeof(BELDERIX.IM.CH.JobMapRenderer.JMRendererCommands))]
[assembly: CommandClass(typeof(BELDERIX.IM.CH.JobMapRenderer.Ribbon.AcRibbon))]

namespace BELDERIX.IM.CH.JobMapRenderer
{
    public class JMRendererCommands
    {
        /// <summary>
        /// Runs the full sequence, including dynamic labels.
        /// </summary>
        [CommandMethod("AC_JOBMAPRENDERER")]
        public void ac_JobMapRenderer()
        {
            CreateJobMap(true);
        }
        /// <summary>
        /// Runs the same sequence but never starts dynamic labels.
        /// </summary>
        [CommandMethod("ac_JobRenderer")]
        public void ac_JobRenderer()
        {
            CreateJobMap(false);
        }
        private void CreateJobMap(bool DynamicLabels)
        {
            DynamicLabelCommands labelCommands = new DynamicLabelCommands();
            try
            {
                // Abfrage maßstab
                if (!labelCommands.AskScale())
                {
                    // Cancelling the scale prompt ends the command before any settings are read or
                    // labels drawn.
                    return;  // abbruch gewählt
                }
                double drawingscale = labelCommands.AcLabelScale;
                
                //Starten dynamische Flächenbeschriftung
                if (DynamicLabels)
                {
                    // This runs before the job ID test below, so dynamic labels stay started even
                    // when the command returns there.
                    labelCommands.Ac_DynamicLabelsStart(drawingscale);
                }
                
                // das AutoIM-Document
                Autodesk.Map.IM.Forms.Application app = Autodesk.Map.IM.Forms.Application.Active;
                TBConnection TBconnection = app.Documents.Active.Connection;
                Autodesk.Map.IM.Forms.Document doc = app.Documents.Active;

                // When the selected job's ID is below 3, the command returns with no message and
                // nothing further is read or drawn.
                if (TBconnection.Jobs.Selected.ID < 3)
                {
                    return;
                }

                // Auslesen Benutzereinstellung
                JobMapRendererManager jmrm = new JobMapRendererManager();
                // jmrm is filled from the document here, before it is handed to the blocking and
                // labeling steps.
                jmrm.ReadUserSettings(doc);
                AcHelper.WriteMessageToCmdLine(String.Format(Resources.MessageGenerateWithFile, jmrm.JMSettingsPath()));

                // flaechen blokieren
                AcBlockOnElement acBlockOnElement = new AcBlockOnElement();
                acBlockOnElement.BlockOnElement(drawingscale, jmrm, labelCommands);
                
                // Generierung Landmanagement-Textflaechen
                jmrm.PropertyAreaLabels(drawingscale, TBconnection, labelCommands);
                // Intersection labels follow property labels and use the same scale, connection
                // and label commands.
                jmrm.IntersecAreaLabels(drawingscale, TBconnection, labelCommands);


            }
            catch (System.Exception ex)
            {
                // Catches every exception, so a failing step reports to the command line instead
                // of reaching AutoCAD.
                AcHelper.ErrorToCmdLine(ex);
            }
        }
        
    }

}
