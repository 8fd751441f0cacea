using System;
using System.Linq;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Utilities;
using log4net;
using BELDERIX.IM.CH.Wastewater.Properties;
using DbException = Autodesk.Map.IM.Exception.DbException;

namespace BELDERIX.IM.CH.Wastewater.Controllers
{
#pragma warning disable 1591
    /// <summary>
    /// Holds the calling form's record and its feature class. Each public MapChoose method sets the
    /// allowed class names and the target attribute, then runs a map pick that writes the chosen ID
    /// into that attribute of this record.
    /// </summary>
    internal class FormularMapSelectInteractions
    {
        private ILog logger;
        private Application application;
        private string[] allowedFClasses;
        private FeatureClass fc;
        private Feature rec;
        private FeatureClass fcWwPoint;
        private Feature recWwPoint;
        /// <summary>
        /// Defaults to "VALUE". Each public MapChoose method overwrites it before picking, so the
        /// last call decides which attribute receives the ID.
        /// </summary>
        private string actualFeatureAttribut = "VALUE";

        internal FormularMapSelectInteractions(Application appInstance, ILog logInstance, FeatureClass fc, Feature rec)
        {
            this.fc = fc;
            this.rec = rec;
            this.application = appInstance;
            this.logger = logInstance;
        }

        #region MapChooser

        /// <summary>
        /// Oeffnet einen Dialog und fragt auf der Karte ein beliebiges Abwasser-Element ab FC "WW_POINT" oder FC "WW_LINE"
        /// </summary>
        public void MapChooseWastewaterNodeElements(string FeatureAttributName)
        {
            // Names are compared with the attribute feature's class name after geometry has been
            // resolved, not with the picked geometry class (WW_POINT / WW_LINE).
            this.allowedFClasses = new string[] { "WW_PI_SECTION", "WW_PO_DI_DISCHARGE", "WW_PO_FI_FITTING", "WW_PO_MA_MANHOLE", "WW_PO_OU_CONVEYING", "WW_PO_OU_LEAPING",
                                                  "WW_PO_OU_OUTFALL_WEIR", "WW_PO_RE_RESTRICTOR", "WW_PO_SC_SPEC_CONSTR", "WW_PO_SI_SEEPAGE_INST", "WW_PO_SW_SEWAGE_WORKS" };
            this.actualFeatureAttribut = FeatureAttributName;
            // False accepts picks on WW_POINT or WW_LINE, so sections on lines are reachable. True
            // restricts the pick to WW_POINT.
            this.MapChooseUtility(false, Resources.DmCaptionWastewaterNodeElement);
        }

        /// <summary>
        /// Oeffnet einen Dialog und fragt auf der Karte ein beliebigen Punktdiens FC "WW_POINT" ab
        /// </summary>
        public void MapChooseWastewaterNodePoints(string FeatureAttributName)
        {
            this.allowedFClasses = new string[] { "WW_PO_DI_DISCHARGE", "WW_PO_FI_FITTING", "WW_PO_MA_MANHOLE", "WW_PO_OU_CONVEYING", "WW_PO_OU_LEAPING",
                                                  "WW_PO_OU_OUTFALL_WEIR", "WW_PO_RE_RESTRICTOR", "WW_PO_SC_SPEC_CONSTR", "WW_PO_SI_SEEPAGE_INST", "WW_PO_SW_SEWAGE_WORKS" };
            this.actualFeatureAttribut = FeatureAttributName;
            this.MapChooseUtility(true, Resources.DmCaptionWastewaterNodeElement);
        }

        /// <summary>
        /// Oeffnet einen Dialog und fragt auf der Karte ein beliebigen Liegenschaft FC "WW_POINT" oder FC "WW_LINE" ab
        /// </summary>
        public void MapChooseWastewaterSiteWithSection(string FeatureAttributName)
        {
            this.allowedFClasses = new string[] { "WW_PI_SECTION", "WW_PO_DI_DISCHARGE", "WW_PO_MA_MANHOLE", "WW_PO_SC_SPEC_CONSTR", "WW_PO_SI_SEEPAGE_INST", "WW_PO_SW_SEWAGE_WORKS" };
            this.actualFeatureAttribut = FeatureAttributName;
            this.MapChooseUtility(false, Resources.DmCaptionWastewaterSite);
        }

        /// <summary>
        /// Oeffnet einen Dialog und fragt auf der Karte ein beliebigen Liegenschafts-Punkt FC "WW_POINT" ab
        /// </summary>
        public void MapChooseWastewaterSitePoints(string FeatureAttributName)
        {
            this.allowedFClasses = new string[] { "WW_PO_DI_DISCHARGE", "WW_PO_MA_MANHOLE", "WW_PO_SC_SPEC_CONSTR", "WW_PO_SI_SEEPAGE_INST", "WW_PO_SW_SEWAGE_WORKS" };
            this.actualFeatureAttribut = FeatureAttributName;
            // The format places the "or" word before the last caption, e.g. "Manhole, Special
            // construction, Sewage works, Seepage installation, or Discharge".
            this.MapChooseUtility(true, string.Format("{0}, {1}, {2}, {3}, {4} {5}", Resources.DmCaptionManhole, Resources.DmCaptionSpecialConstruction,
                                      Resources.DmCaptionSewageWorks, Resources.DmCaptionSeepageInstallation, Resources.genWordOr, Resources.DmCaptionDischarge));
        }

        /// <summary>
        /// Oeffnet einen Dialog und fragt auf der Karte ein beliebigen Liegenschafts-Punkt FC "WW_POINT" ab
        /// </summary>
        public void MapChooseWastewaterSitePointsWithFitting(string FeatureAttributName)
        {
            this.allowedFClasses = new string[] { "WW_PO_DI_DISCHARGE", "WW_PO_MA_MANHOLE", "WW_PO_SC_SPEC_CONSTR", "WW_PO_SI_SEEPAGE_INST", "WW_PO_SW_SEWAGE_WORKS", "WW_PO_FI_FITTING" };
            this.actualFeatureAttribut = FeatureAttributName;
            // Here the "or" word sits in {5}, between Discharge and Fitting, so the text reads
            // "..., Discharge or Fitting".
            this.MapChooseUtility(true, string.Format("{0}, {1}, {2}, {3}, {4} {5} {6}", Resources.DmCaptionManhole, Resources.DmCaptionSpecialConstruction,
                                      Resources.DmCaptionSewageWorks, Resources.DmCaptionSeepageInstallation, Resources.DmCaptionDischarge, Resources.genWordOr, Resources.DmCaptionFitting));
        }

        /// <summary>
        /// Oeffnet einen Dialog auf der Karte, prüft das aktuell abgefragt FC und fragt auf der Karte ein beliebige Liegenschaft ab (FCs Section, Dischargepoint, Manhole, ...)
        /// </summary>
        public void MapChooseWastewaterSite(string FeatureAttributName) 
        {
            this.allowedFClasses = new string[] { "WW_PI_SECTION", "WW_PO_DI_DISCHARGE", "WW_PO_MA_MANHOLE", "WW_PO_SC_SPEC_CONSTR", "WW_PO_SI_SEEPAGE_INST", "WW_PO_SW_SEWAGE_WORKS" };
            this.actualFeatureAttribut = FeatureAttributName;
            // Same class list as MapChooseWastewaterSiteWithSection. A picked section stores its
            // FID_PI_SEWER value instead of the section's own FID.
            this.MapChooseUtilityWithSewer(Resources.DmCaptionWastewaterSite);
        }

        /// <summary>
        /// Oeffnet einen Dialog auf der Karte, prüft das aktuell abgefragt FC und fragt auf der Karte ein beliebige Abwasser-Haltung ab (FCs Section)
        /// </summary>
        public void MapChooseOnlySection(string FeatureAttributName)
        {
            this.allowedFClasses = new string[] { "WW_PI_SECTION" };
            this.actualFeatureAttribut = FeatureAttributName;
            this.MapChooseUtility(false, Resources.DmCaptionSection);
        }

        /// <summary>
        /// Oeffnet einen Dialog auf der Karte, prüft das aktuell abgefragt FC und fragt auf der Karte verschiedene Features ab (FCs Section, Dischargepoint, Manhole, ...)
        /// </summary>
        public void MapChooseForDrainArea(string FeatureAttributName)
        {
            this.allowedFClasses = new string[] { "WW_PI_SECTION", "WW_PO_DI_DISCHARGE", "WW_PO_FI_FITTING", "WW_PO_MA_MANHOLE", "WW_PO_SC_SPEC_CONSTR", "WW_PO_SI_SEEPAGE_INST", "WW_PO_SW_SEWAGE_WORKS" };
            this.actualFeatureAttribut = FeatureAttributName;
            this.MapChooseUtility(false, string.Format("{0}, {1}, {2}, {3}, {4} {5} {6}", Resources.DmCaptionSection, Resources.DmCaptionDischarge, Resources.DmCaptionManhole,
                                      Resources.DmCaptionSpecialConstruction, Resources.DmCaptionSeepageInstallation, Resources.genWordOr, Resources.DmCaptionSewageWorks));
        }

        /// <summary>
        /// Oeffnet einen Dialog auf der Karte, prüft das aktuell abgefragt FC und fragt auf der Karte ein beliebige Liegenschafts-Punkt ab (FC POINT)
        /// </summary>
        public void MapChooseForOuEqipFeatureTo(string FeatureAttributName)
        {
            this.allowedFClasses = new string[] { "WW_PO_DI_DISCHARGE", "WW_PO_FI_FITTING", "WW_PO_MA_MANHOLE", "WW_PO_RE_RESTRICTOR", "WW_PO_SC_SPEC_CONSTR", "WW_PO_SI_SEEPAGE_INST", "WW_PO_SW_SEWAGE_WORKS" };
            this.actualFeatureAttribut = FeatureAttributName;
            this.MapChooseUtility(true, Resources.DmCaptionWastewaterSite);
        }

        /// <summary>
        /// Oeffnet einen Dialog auf der Karte, prüft das aktuell abgefragt FC und fragt auf der Karte ein Discharge Point ab
        /// </summary>
        public void MapChooseOnlyDischarge(string FeatureAttributName)
        {
            this.allowedFClasses = new string[] { "WW_PO_DI_DISCHARGE" };
            this.actualFeatureAttribut = FeatureAttributName;
            this.MapChooseUtility(true, Resources.DmCaptionDischarge);
        }

        /// <summary>
        /// Oeffnet einen Dialog auf der Karte, prüft das aktuell abgefragt FC und fragt auf der Karte ein Restrictor Point ab
        /// </summary>
        public void MapChooseOnlyRestrictor(string FeatureAttributName)
        {
            this.allowedFClasses = new string[] { "WW_PO_RE_RESTRICTOR" };
            this.actualFeatureAttribut = FeatureAttributName;
            this.MapChooseUtility(true, Resources.DmCaptionRestrictor);
        }

        /// <summary>
        /// Oeffnet einen Dialog auf der Karte, prüft das aktuell abgefragt FC und fragt auf der Karte ein Conveying Point ab
        /// </summary>
        public void MapChooseOnlyConveying(string FeatureAttributName)
        {
            this.allowedFClasses = new string[] { "WW_PO_OU_CONVEYING" };
            this.actualFeatureAttribut = FeatureAttributName;
            this.MapChooseUtility(true, Resources.DmCaptionOutfallConveying);
        }

        /// <summary>
        /// Oeffnet einen Dialog auf der Karte, prüft das aktuell abgefragt FC und fragt auf der Karte ein beliebige Liegenschaft ab (FCs "WW_POINT" oder "WW_LINE")
        /// </summary>
        public void MapChooseForSiSite(string FeatureAttributName)
        {
            this.allowedFClasses = new string[] { "WW_PI_SECTION", "WW_PO_DI_DISCHARGE", "WW_PO_MA_MANHOLE", "WW_PO_SC_SPEC_CONSTR", "WW_PO_SI_SEEPAGE_INST", "WW_PO_SW_SEWAGE_WORKS" };
            this.actualFeatureAttribut = FeatureAttributName;
            this.MapChooseUtility(false, string.Format("{0}, {1}, {2}, {3}, {4} {5} {6}", Resources.DmCaptionSection, Resources.DmCaptionManhole, Resources.DmCaptionSpecialConstruction,
                                      Resources.DmCaptionSewageWorks, Resources.DmCaptionSeepageInstallation, Resources.genWordOr, Resources.DmCaptionDischarge));
            // recWwPoint and fcWwPoint are set only when a WW_POINT geometry of an allowed class
            // was picked. Once set, they stay set on this instance.
            if (this.recWwPoint != null && this.fcWwPoint != null)
            {
                try
                {
                    // Writes this form's record FID back into FID_SITE of the picked point
                    // geometry, linking it in the opposite direction. Any failure is swallowed
                    // without a message.
                    this.recWwPoint.Attributes["FID_SITE"].Value = this.rec.FID;
                    this.fcWwPoint.UpdateFeature(ref this.recWwPoint);
                }
                catch { }
            }
        }

        /// <summary>
        /// Oeffnet einen Dialog auf der Karte, prüft das aktuell abgefragt FC und fragt auf der Karte einen Restrictor oder Outfall Point ab (FC "WW_POINT")
        /// </summary>
        public void MapChooseForSiControlCenter(string FeatureAttributName)
        {
            this.allowedFClasses = new string[] { "WW_PO_RE_RESTRICTOR", "WW_PO_OU_OUTFALL_WEIR", "WW_PO_OU_CONVEYING", "WW_PO_OU_LEAPING" };
            this.actualFeatureAttribut = FeatureAttributName;
            this.MapChooseUtility(true, string.Format("{0}, {1}, {2} {3} {4}", Resources.DmCaptionRestrictor, Resources.DmCaptionOutfallConveying,
                                      Resources.DmCaptionOutfallLeaping, Resources.genWordOr, Resources.DmCaptionOutfallWeir));
        }

        /// <summary>
        /// Oeffnet einen Dialog auf der Karte, prüft das aktuell abgefragt FC und fragt auf der Karte ein Drain Area ab
        /// </summary>
        public void MapChooseOnlyDrainArea(string FeatureAttributName)
        {
            this.allowedFClasses = new string[] { "WW_DA_DRAIN_AREA" };
            this.actualFeatureAttribut = FeatureAttributName;
            this.MapChooseUtility(true, Resources.DmCaptionDrainArea);
        }

        /// <summary>
        /// Oeffnet einen Dialog auf der Karte, prüft das aktuell abgefragt FC und fragt auf der Karte ein Section Point ab
        /// </summary>
        public void MapChooseOnlySectionPoint(string FeatureAttributName)
        {
            this.allowedFClasses = new string[] { "WW_PO_SE_SECTION_P" };
            this.actualFeatureAttribut = FeatureAttributName;
            this.MapChooseUtility(true, Resources.DmCaptionSectionPoint);
        }

        /// <summary>
        /// Oeffnet einen Dialog auf der Karte, prüft das aktuell abgefragt FC und fragt auf der Karte ein Leaping/Conveying/Weir Point ab
        /// </summary>
        public void MapChooseOutfalls(string FeatureAttributName)
        {
            this.allowedFClasses = new string[] { "WW_PO_OU_LEAPING", "WW_PO_OU_CONVEYING","WW_PO_OU_OUTFALL_WEIR" };
            this.actualFeatureAttribut = FeatureAttributName;
            this.MapChooseUtility(true, string.Format("{0}, {1} {2} {3}", Resources.DmCaptionOutfallLeaping, Resources.DmCaptionOutfallConveying,
                                      Resources.genWordOr, Resources.DmCaptionOutfallWeir));
        }

        /// <summary>
        /// Karte öffnen, Feature abfragen und FID in das Attribut des Umgebungsfeldes des Formulars schreiben
        /// </summary>
        private void MapChooseFeature(string showMsgName)
        {
            Feature f1;
            FeatureClass fc;
            int i1, i2;
            // A cancelled pick returns false, and the record is left unchanged.
            if (!this.application.Documents.Active.Map.ChooseFeature(string.Format(Resources.DlgMainSelectFeature, showMsgName), out f1, out fc, out i1, out i2))
            {
                return;
            }

            // A wrong class shows an error and writes nothing.
            if (!this.allowedFClasses.Contains(fc.Name))
            {
                this.application.MessageBox(Resources.DlgMainSelectFalseFCErrorMsg, Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            long fid = f1.FID;
            // Attribut am Objekt speichern, das das Formular aufgerufen hat
            try
            {
                // The value is written to the in-memory record first, and UpdateFeature then
                // persists it. If persisting fails, the in-memory attribute keeps the new value.
                this.rec.Attributes[this.actualFeatureAttribut].Value = fid;
                this.fc.UpdateFeature(ref this.rec);
            }
            catch (DbException.RootJobIsReadOnlyException ReadOnlyException)
            {
                this.application.MessageBox(ReadOnlyException.Message, Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch (DbException.JobIsReadOnlyException ReadOnlyException)
            {
                this.application.MessageBox(ReadOnlyException.Message, Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
            }
            catch
            {
                this.application.MessageBox(Resources.norlavan00003msg, Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }
        
        private void MapChooseUtility(bool onlyPoints, string showMsgName)
        {
            this.MapChosseAndSave(onlyPoints, showMsgName, false);
        }

        private void MapChooseUtilityWithSewer(string showMsgName)
        {
            this.MapChosseAndSave(false, showMsgName, true);
        }

        /// <summary>
        /// Core pick routine. It accepts only WW_POINT, or WW_LINE unless onlyPoints is set, then
        /// resolves the geometry to its attribute feature, checks that feature's class against
        /// allowedFClasses, and stores its FID. With handleSectionAsSewer, a line pick stores the
        /// FID_PI_SEWER value instead.
        /// </summary>
        private void MapChosseAndSave(bool onlyPoints, string showMsgName, bool handleSectionAsSewer)
        {
            Feature f1;
            FeatureClass featureClass;
            int i1, i2;
            bool isWwPoint = false;
            bool isWwLine = false;
            if (!this.application.Documents.Active.Map.ChooseFeature(string.Format(Resources.DlgMainSelectFeature, showMsgName), out f1, out featureClass, out i1, out i2))
                return;

            // Despite the name, isLine means "picked from an accepted geometry class". Any other
            // class returns silently, with no error message.
            bool isLine = false;
            if (!onlyPoints)
            {
                if ((featureClass.Name == "WW_POINT") || (featureClass.Name == "WW_LINE"))
                    isLine = true;
            }
            else
            {
                if (featureClass.Name == "WW_POINT")
                    isLine = true;
                else
                    isLine = false;
            }
            if (!isLine)
                return;
            if (featureClass.Name == "WW_POINT")
                isWwPoint = true;
            if (featureClass.Name == "WW_LINE")
                isWwLine = true;

            // Returns when the geometry has no utility class mapping, so nothing is written.
            UtilityFeatureClass utilFeaClass = UtilityFeatureClassFactory.GetInstance(f1);
            if (utilFeaClass == null)
                return;
            // Only the first resolved utility feature is used. A disallowed attribute class leads
            // to a silent return, unlike MapChooseFeature, which shows an error.
            UtilityFeature[] utilfeatures = utilFeaClass.GetUtilityFeaturesFromGeomFeatures(new FeatureList(f1));
            if (utilfeatures == null)
                return;

            if (this.allowedFClasses.Contains(utilfeatures[0].AttrFeature.FeatureClass.Name))
            {
                if (isWwPoint)
                {
                    // Remembered so that MapChooseForSiSite can write the back-link after this
                    // method returns.
                    this.fcWwPoint = featureClass;
                    this.recWwPoint = utilfeatures[0].GeomFeature;
                }
                long fid = utilfeatures[0].AttrFeature.FID;
                // Only line picks are redirected to the sewer. Point picks keep the attribute
                // feature FID even when handleSectionAsSewer is true.
                if (isWwLine && handleSectionAsSewer)
                {
                    try
                    {
                        // An empty FID_PI_SEWER, or a failure while reading it, stores nothing and
                        // shows no message.
                        if (utilfeatures[0].AttrFeature.Attributes["FID_PI_SEWER"].IsDBNull)
                            return;
                        fid = utilfeatures[0].AttrFeature.Attributes["FID_PI_SEWER"].ValueLong;
                    }
                    catch
                    {
                        return;
                    }
                }

                try
                {
                    // Same write-and-persist sequence and error handling as MapChooseFeature.
                    this.rec.Attributes[this.actualFeatureAttribut].Value = fid;
                    this.fc.UpdateFeature(ref this.rec);
                }
                catch (DbException.RootJobIsReadOnlyException ReadOnlyException)
                {
                    this.application.MessageBox(ReadOnlyException.Message, Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
                }
                catch (DbException.JobIsReadOnlyException ReadOnlyException)
                {
                    this.application.MessageBox(ReadOnlyException.Message, Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
                }
                catch
                {
                    this.application.MessageBox(Resources.norlavan00003msg, Resources.genModulName, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }
        #endregion

    }
#pragma warning restore 1591
}
