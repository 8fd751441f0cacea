using Autodesk.Map.IM.Forms;
using BELDERIX.IM.CH.Grounding.Properties;
using log4net;
using System;
using System.Windows.Forms;
using Application = Autodesk.Map.IM.Forms.Application;


namespace BELDERIX.IM.CH.Grounding.Controllers
{
    /// <summary>
    /// Displays Information of a formular window.
    /// </summary>
    internal class FormularShowFormInteractions
    {
        private ILog logger;

        private Application application; //current IMap application instance

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="appInstance"></param>
        /// <param name="logInstance"></param>
        internal FormularShowFormInteractions(ref Application appInstance, ILog logInstance)
        {
            this.application = appInstance;                          //set the current IMap Application Instance
            this.logger = logInstance;                  //writes the log (Message, Warning or Error)
        }

        /// <summary>
        /// Opens the form linked to the given feature
        /// </summary>
        internal void openForm(String featureClass, long fid, String formAttribut)
        {
            try
            {
                Document map = application.Documents.Active;
                // With no active document the call only logs an error and shows nothing.
                if (map == null)
                {
                    logger.Error(Resources.norlavan00001msg);
                    return;
                }

                // An unknown feature-class name throws and ends in the generic error message of
                // the catch below.
                var rec = map.Connection.FeatureClasses[featureClass].GetFeature(fid);
                if (rec == null)
                {
                    application.MessageBox(Resources.norlavan00002msg, Resources.genModulName, MessageBoxIcon.Error);
                    return;
                }

                // A null form link is not an error; nothing is opened.
                if (rec.Attributes[formAttribut].IsDBNull)
                {
                    return;
                }

                // The attribute holds the ID of the form to open, read as a long.
                map.OpenDialog(rec.Attributes[formAttribut].ValueLong);
            }
            catch
            {
                application.MessageBox(Resources.DlgMainShowFormErrorMsg, Resources.genModulName);
            }
        }
    }
}
