using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Exception.DbException;
using Autodesk.Map.IM.Forms;
using BELDERIX.IM.CH.Grounding.Properties;
using log4net;
using System;
using System.Windows.Forms;
using System.Linq;
using Application = Autodesk.Map.IM.Forms.Application;



namespace BELDERIX.IM.CH.Grounding.Controllers
{
    /// <summary>
    /// interaction of the formular with the map by choosing features
    /// </summary>
    class FormularMapSelectInteractions
    {
        private ILog logger;

        private Application application; //current IMap application instance

        private string[] allowedFClasses;

        private FeatureClass fc;

        private Feature rec;

        private string actualFeatureAttribut = "VALUE";

        /// <summary>
        /// The feature class and record passed here receive the chosen FID; fc must be the class
        /// that contains rec.
        /// </summary>
        internal FormularMapSelectInteractions(ref Application appInstance, ILog logInstance, FeatureClass fc, Feature rec)
        {
            this.fc = fc;
            this.rec = rec;

            this.application = appInstance;                          //set the current IMap Application Instance
            this.logger = logInstance;                  //writes the log (Message, Warning or Error)
        }
        /// <summary>
        /// Opens the select dialog on the map.
        /// Only grounding point objects can be chosen.
        /// </summary>
        /// <param name="FeatureAttributName">the attribute that receives the chosen FID</param>
        public void mapChooseGdPoint(string FeatureAttributName)
        {
            // Resets the allowed classes on each call, so only earthing points are accepted from
            // this entry point.
            allowedFClasses = new[] { "GD_GD_POINT" };
            actualFeatureAttribut = FeatureAttributName;
            mapChoosFeature("Erdungssystem");
        }

        /// <summary>
        /// Opens the select dialog on the map.
        /// Only objects of the allowed feature classes can be chosen.
        /// </summary>
        /// <param name="showMsgName"></param>
        private void mapChoosFeature(String showMsgName)
        {
            Feature currentFeature;
            FeatureClass featureClass;
            Int32 assignedFilterNo;
            Int32 filterKeyNo;

            // A cancelled pick returns false and leaves the record unchanged without a message.
            if (application.Documents.Active.Map.ChooseFeature(String.Format(Resources.DlgMainSelectFeature, showMsgName), out currentFeature, out featureClass, out assignedFilterNo, out filterKeyNo))
            {
                // Compares the class name case-sensitively against the allowed list; a pick from
                // any other class only shows an error.
                if (allowedFClasses.Contains(featureClass.Name.ToString()))
                {
                    Int64 addedFID = currentFeature.FID;
                    try
                    {
                        // The FID is written to the attribute named by the last mapChooseGdPoint
                        // call, defaulting to "VALUE".
                        rec.Attributes[actualFeatureAttribut].Value = addedFID;
                        fc.UpdateFeature(ref rec);
                    }
                    catch (RootJobIsReadOnlyException rootex)
                    {
                        application.MessageBox(rootex.Message.ToString(), Resources.genModulName, MessageBoxIcon.Error);
                    }
                    catch (JobIsReadOnlyException serialex)
                    {
                        application.MessageBox(serialex.Message.ToString(), Resources.genModulName, MessageBoxIcon.Error);
                    }
                    catch
                    {
                        application.MessageBox(Resources.norlavan00003msg, Resources.genModulName, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    application.MessageBox(Resources.DlgMainSelectFalseFCErrorMsg, Resources.genModulName, MessageBoxIcon.Error);
                }
            }
        }
    }
}
