using System;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Exception.DbException;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Utilities;
using BELDERIX.IM.CH.DistrictHeating.Properties;
using log4net;
using System.Windows.Forms;
using Application = Autodesk.Map.IM.Forms.Application;

namespace BELDERIX.IM.CH.DistrictHeating.Controllers
{
    /// <summary>
    /// Schnittstelle für die Kartenoperationen in einem Formcontroller
    /// </summary>
    internal class FormularMapSelectInteractions
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private ILog logger;
        /// <summary>
        /// The application.
        /// </summary>
        private Application application;

        /// <summary>
        /// Eine Liste erlaubten n Featureclasses, zulaessig jeweils als string.
        /// </summary> 
        /// <see cref="allowedFClasses"/>
        private string[] allowedFClasses;

        /// <summary>
        /// Die derzeitige Feature Klass in der Datenbank
        /// </summary>
        private FeatureClass fc;
        /// <summary>
        /// Das Feature in de Klasse <see cref="fc"/>.
        /// </summary>
        private Feature rec;

        /// <summary>
        /// Defaultname vom Attribut, welcher gesetzt werden soll. (Für Textpointermethoden wird das .VALUE gesetzt.) 
        /// </summary>
        private string actualFeatureAttribut = "VALUE";

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="appInstance">Aktuelle Applikationsinstanz</param>
        /// <param name="logInstance">The log instance for logging.</param>
        /// <param name="fc">Featureklasse (Derzeit aktive Klasse, nicht als String)</param>
        /// <param name="rec">Feature, derzeit aktiv.</param>
        internal FormularMapSelectInteractions(Application appInstance, ILog logInstance, FeatureClass fc, Feature rec)
        {
            // Werte merken
            this.fc = fc;
            this.rec = rec;
            application = appInstance;
            logger = logInstance;
        }


        /// <summary>
        /// Öffnet eine Karte, bei der der gewünschte Hydraulic Node vorausgewaehlt wird.
        /// </summary>
        public void MapChooseHydraulicNode(String FeatureAttributName)
        {
            // Each MapChoose method first sets the allowed class and target attribute, because the
            // shared selection routine reads them from these fields.
            allowedFClasses = new string[] { "DH_HYDRAULIC_NODE_TBL" };
            this.actualFeatureAttribut = FeatureAttributName;

            // Stores the FID_PARENT value of the picked table row, not the FID of the picked
            // feature.
            MapChooseFeatureByChild(Resources.DmCaptionHydraulicNode, "FID_PARENT");
        }

        /// <summary>
        /// Öffnet eine Karte, bei der der gewünschte Static Node vorausgewaehlt wird.
        /// </summary>
        public void MapChooseStaticNode(String FeatureAttributName)
        {

            allowedFClasses = new string[] { "DH_STATIC_NODE_TBL" };
            this.actualFeatureAttribut = FeatureAttributName;

            MapChooseFeatureByChild(Resources.DmCaptionStaticNode, "FID_PARENT");
        }

        /// <summary>
        /// Öffnet eine Karte, bei der der gewünschte Hydraulic Section vorausgewaehlt wird.
        /// </summary>
        public void MapChooseHydraulicSection(String FeatureAttributName)
        {
            allowedFClasses = new string[] { "DH_HYDRAULIC_SECTION_TBL" };
            this.actualFeatureAttribut = FeatureAttributName;

            MapChooseFeatureByChild(Resources.DmCaptionHydraulicSection, "FID_PARENT");
        }

        /// <summary>
        /// Öffnet eine Karte, bei der der gewünschte Static Section vorausgewaehlt wird.
        /// </summary>
        public void MapChooseStaticSection(String FeatureAttributName)
        {
            allowedFClasses = new string[] { "DH_STATIC_SECTION_TBL" };
            this.actualFeatureAttribut = FeatureAttributName;

            MapChooseFeatureByChild(Resources.DmCaptionStaticSection, "FID_PARENT");
        }

        /// <summary>
        /// Öffnet eine Karte, bei der der gewünschte Segment vorausgewaehlt wird.
        /// </summary>
        public void MapChooseSegment(String FeatureAttributName)
        {

            // Segments are checked against the attribute feature of a DH_STR_POINT or DH_STR_LINE
            // pick, so they go through the utility path instead of the child lookup.
            allowedFClasses = new string[] { "DH_SEGMENT" };
            this.actualFeatureAttribut = FeatureAttributName;

            MapChooseStrUtility(Resources.DmCaptionSegment);
        }

        /// <summary>
        /// Öffnet eine Karte, bei der der gewünschte Site vorausgewaehlt wird.
        /// </summary>
        public void MapChooseSite(String FeatureAttributName)
        {
            allowedFClasses = new string[] { "DH_SITE_POLYGON" };
            this.actualFeatureAttribut = FeatureAttributName;

            // Sites are resolved through FID_SITE instead of FID_PARENT.
            MapChooseFeatureByChild(Resources.DmCaptionSite, "FID_SITE");
        } 

        /// <summary>
        /// Generische Funktion zur Herstellung von Kartenauswahlen.
        /// </summary> 
        private void MapChooseFeatureByChild(string showMsgName, string parentKey)
        {
            // A cancelled map pick ends here without changing the record.
            if (!application.Documents.Active.Map.ChooseFeature(String.Format(Resources.DlgMainSelectFeature, showMsgName),
                out Feature selectedFeature, out FeatureClass fCl, out int layerIndex, out int subfeatureIndex))
            {
                return;
            }

            // Picks from any class other than the one set by the calling method are rejected with
            // an error message.
            if (!allowedFClasses.Contains(fCl.Name))
            {
                application.MessageBox(Resources.DlgMainSelectFalseFCErrorMsg, Resources.genModulName, MessageBoxIcon.Error);
                return;
            }

            // Daten ueber Featureauswahl ermitteln
            // 
            // Aus selektiertem Feature AssetID ermitteln
            var parentFID = selectedFeature.Attributes[parentKey].ValueLong;

            // Daten in Application Feature übertragen
            try
            {
                // The value goes into the attribute named by actualFeatureAttribut, which is
                // "VALUE" unless a MapChoose method has set another name.
                rec.Attributes[actualFeatureAttribut].Value = parentFID;

                // Read-only job errors show the database message; any other failure shows a
                // generic error text, and all of them leave the pick unsaved.
                fc.UpdateFeature(ref rec);
            }
            catch (RootJobIsReadOnlyException rex)
            {
                application.MessageBox(rex.Message, Resources.genModulName, MessageBoxIcon.Error);
            }
            catch (JobIsReadOnlyException jex)
            {
                application.MessageBox(jex.Message, Resources.genModulName, MessageBoxIcon.Error);
            }
            catch
            {
                application.MessageBox(Resources.norlavan00003msg, Resources.genModulName, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Generische Funktion zur Herstellung von Kartenauswahlen.
        /// </summary>
        private void MapChooseStrUtility(string showMsgName)
        {
            // Both points and lines are accepted for segments, so onlyPoints is false.
            MapChosseAndSave(false, showMsgName, "DH_STR_POINT", "DH_STR_LINE");
        }

        /// <summary>
        /// MapChosseAndSave
        /// </summary>
        private void MapChosseAndSave(bool onlyPoints, string showMsgName, string pointFc, string lineFc)
        {
            if (!application.Documents.Active.Map.ChooseFeature(string.Format(Resources.DlgMainSelectFeature, showMsgName),
                out Feature selectedFeature, out FeatureClass fCl, out int layerIndex, out int subfeatureIndex))
            {
                return;
            }

            // With onlyPoints true only the point class qualifies; otherwise point or line does.
            bool isPointOrLine = false;
            if (!onlyPoints)
            {
                if (fCl.Name == pointFc || fCl.Name == lineFc)
                {
                    isPointOrLine = true;
                }
            }
            else
            {
                if (fCl.Name == pointFc)
                {
                    isPointOrLine = true;
                }
                else
                {
                    isPointOrLine = false;
                }
            }

            // A pick from any other class ends silently, without an error message.
            if (!isPointOrLine)
            {
                return;

            }

            // Maps the picked geometry to its utility class; the null checks end silently when no
            // utility data is found.
            UtilityFeatureClass utFC = UtilityFeatureClassFactory.GetInstance(selectedFeature);
            if (utFC == null)
            {
                return;
            }

            UtilityFeature[] utFeat = utFC.GetUtilityFeaturesFromGeomFeatures(new FeatureList(selectedFeature));
            if (utFeat == null)
            {
                return;
            }

            // Only the first utility feature is checked; it qualifies only when its attribute
            // feature belongs to an allowed class.
            if (allowedFClasses.Contains(utFeat[0].AttrFeature.FeatureClass.Name))
            {
                // Daten ueber Featureauswahl ermitteln
                long afid = utFeat[0].AttrFeature.FID;

                
                try
                {
                    // Daten in Application Feature übertragen
                    rec.Attributes[actualFeatureAttribut].Value = afid;

                    fc.UpdateFeature(ref rec);
                }
                catch (RootJobIsReadOnlyException rex)
                {
                    application.MessageBox(rex.Message, Resources.genModulName, MessageBoxIcon.Error);
                }
                catch (JobIsReadOnlyException jex)
                {
                    application.MessageBox(jex.Message, Resources.genModulName, MessageBoxIcon.Error);
                }
                catch
                {
                    application.MessageBox(Resources.norlavan00003msg, Resources.genModulName, MessageBoxIcon.Error);
                }
            }
        }
    }
}
