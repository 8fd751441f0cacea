/*
 * Implements wastewater feature rules that the host fires before or after features are inserted,
 * updated or deleted, and that keep section, section point, line and point data consistent with
 * each other. Most rules follow the same path: they gather attribute FIDs from the event batch
 * into an instance list, often reading FID_ATTR of a WW_POINT or WW_LINE geometry feature. They
 * then load the matching WW_PI_SECTION or WW_PO_SE_SECTION_P features in one query, let a helper
 * class compute values, and write the whole list back with one UpdateFeatures call. The FID lists
 * are instance state shared between rules and between calls, so each rule clears its list once it
 * has been processed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Events;
using Autodesk.Map.IM.FeatureRules;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Utilities;
using BELDERIX.API.Core.Products;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Licensing;
using BELDERIX.IM.CH.Wastewater.Controllers;
using BELDERIX.IM.CH.Wastewater.Functions;
using Attribute = Autodesk.Map.IM.Data.Attribute;
using System.Text.RegularExpressions;
using log4net;

namespace BELDERIX.IM.CH.Wastewater.ObjectRules
{
    /// <summary>
    /// Each public GB_WW_ method is bound to its trigger event by its rule attribute, whose name
    /// comes from WwRuleName through nameof; the helper methods at the end are shared by several
    /// rules.
    /// </summary>
    public class GBWastewaterFeatureRules : FeatureRulePlugIn
    {
        #region Class member

        /// <summary>
        /// The rule attributes take these member names through nameof, so renaming a member also
        /// renames the rule it registers.
        /// </summary>
        internal enum WwRuleName
        {
            GB_WW_SetFidSectionOnSectionPoint_AI,
            GB_WW_SetFidSectionOnSectionPoint_AU,
            GB_WW_CreateSectionPoint_AI,
            GB_WW_SetArrowDirOnSection_AI,
            GB_WW_SetArrowDirOnSection_AU,
            GB_WW_SetFidFromToOnSection_AI,
            GB_WW_SetFidFromToOnSection_AU,
            GB_WW_CalculateSlopeAndLengthOnSection_BIU,
            GB_WW_SetInputOutputTextOnSection_AI,
            GB_WW_SetInputOutputTextOnSection_AU,
            GB_WW_ResetRelatedObjectPoint_BD,
            GB_WW_SetIsVirtualOnLine_AI,
            GB_WW_SetOrUpdateRefZOnSectionPoint_BU,
            GB_WW_SetFidFromToOnSectionOnEndpointsChange_AI,
            GB_WW_SetFidFromToOnSectionOnEndpointsChange_AU,
            GB_WW_CalculateFittingPointHeight_AI,
            GB_WW_CalculateFittingPointHeight_AU,
            GB_WW_SetOrUpdateIsPwsOnSectionPoint_AU,
            GB_WW_SetOrUpdateIsPwsOnSection_AU
        }

        /// <summary>
        /// Created once per instance in the constructor and passed to every helper class the rules
        /// construct.
        /// </summary>
        private log4net.ILog logger;
        /// <summary>
        /// Shared settings object; the section point creation rule loads it from the document on
        /// demand and reads CreateSecPointAutoCreate from it.
        /// </summary>
        private WasteWaterSettings wwSettings = WasteWaterSettings.Instance;

        /// <summary>
        /// FIDs of section points whose FID_SECTION is still to be set; both
        /// SetFidSectionOnSectionPoint rules fill and clear it.
        /// </summary>
        private List<long> fidAttrListSecP = new List<long>();
        //Liste für die Erstellung der Stationierungsy
        private List<long> fidAttrListCreateSecP = new List<long>();

        //Liste für das setzen der Richtung der Pfeile auf den Strecken
        private List<long> fidAttrListSetArrow = new List<long>();

        //Liste für das setzen der Haltungspunkt-FID im Feld FID_SECTION
        private List<long> fidAttrListSetFidFromTo = new List<long>();
        //Liste für das setzen der ZuLaufenden- / Abgehenden-Texten in der Strecke
        private List<long> fidSecListInOutText = new List<long>();

        #endregion

        /// <summary>
        /// The logger is requested for the runtime type, so a derived class would log under its own
        /// name.
        /// </summary>
        public GBWastewaterFeatureRules()
        {
            bool xml = wwSettings.IsLoadSettings; //to keep settings loaded!!!
            this.logger = log4net.LogManager.GetLogger(this.GetType());
        }

        /// <summary>
        /// The product name comes from the assembly's AssemblyProductAttribute, and the product
        /// manager maps it to a title; when no product matches, the null-conditional leaves title
        /// null and it is passed on as null. The rule set is only available when the license
        /// activation with the module name resource succeeds.
        /// </summary>
        public override sealed bool LicenseAvailable()
        {
            var assembly = GetType().Assembly;
            var product = assembly
                .GetCustomAttributes<AssemblyProductAttribute>()
                .FirstOrDefault()
                .Product;

            var title = ProductManager.GetInstance().GetProductByName(product)?.Title;

            return LicenseManager.GetInstance().ActivateLicenseV4(
                assembly,
                title,
                Properties.Resources.genModulName,
                false,
                false);
        }

        // Setzt das Striftfeld "FID_SECTION" in dem Hilfsobjekt "Haltungspunkt" auf den FID des Objektes "Haltung", wenn das Sectionpoint am gleichen Ort wie 
        // das Sectionobjekt liegt
        #region GB_WW_SetFidSectionOnSectionPoint_AI
        [AfterInsertUpdateFeatureRuleDef(
            150,
            nameof(WwRuleName.GB_WW_SetFidSectionOnSectionPoint_AI),
            "FRDescriptionSetFidSectionOnSectionPointAI",
            RuleTriggerEvent.AfterInsert,
            "17.02.02")]
        public void GB_WW_SetFidSectionOnSectionPoint_AI(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            // The gathered FIDs are only processed when the same batch also contains a section
            // point attribute feature; in a batch without one they stay in the shared list for a
            // later call.
            bool isSectionPoint = false;
            foreach (var feEventArgs in eventArgs)
            {
                var feature = feEventArgs.Feature;
                // The WW_POINT geometry holds the FID of its attribute feature in FID_ATTR;
                // AddFidToList ignores a FID that is already listed.
                if (feature.FeatureClass.Name == "WW_POINT")
                {
                    AddFidToList(ref fidAttrListSecP, feature.Attributes["FID_ATTR"].ValueLong);
                }

                if (feature.FeatureClass.Name == "WW_PO_SE_SECTION_P")
                {
                    isSectionPoint = true;
                }
                else
                {
                    // Every feature that is not a section point, the WW_POINT itself included, has
                    // its own FID removed from the list, so a FID that belongs to such a feature
                    // in this batch is not looked up as a section point.
                    long fidFeature = feature.Attributes["FID"].ValueLong;
                    if (fidAttrListSecP.Exists(x => x == fidFeature)) fidAttrListSecP.Remove(fidFeature);
                }
            }

            if (fidAttrListSecP.Count > 0 & isSectionPoint)
            {
                // The whole list is loaded in one query, and FIDs without a matching section point
                // are simply absent from the result.
                FeatureClass fcSectionP = Connection.FeatureClasses["WW_PO_SE_SECTION_P"];
                FeatureList fl = fcSectionP.GetFeatures(false, fidAttrListSecP);
                if (fl.Count > 0)
                {
                    for (int i = 0; i < fl.Count; i++)
                    {
                        // FID_SECTION is only written when the handler finds a section for the
                        // point; points without one are written back unchanged in the batch update
                        // below.
                        var sectionPointHandler = new SectionPointHandler(fl[i], logger);
                        if (sectionPointHandler.GetSectionFid(out long fidSection))
                        {
                            fl[i].Attributes["FID_SECTION"].Value = fidSection;
                        }
                    }
                    fcSectionP.UpdateFeatures(fl, false);
                }
                // Clearing happens only inside this branch, together with the processing.
                fidAttrListSecP.Clear();
            }
        }
        #endregion

        // Setzt das Striftfeld "FID_SECTION" in dem Hilfsobjekt "Haltungspunkt" auf den FID des Objektes "Haltung", wenn das Sectionpoint am gleichen Ort wie 
        // das Sectionobjekt liegt
        #region GB_WW_SetFidSectionOnSectionPoint_AU
        [AfterInsertUpdateFeatureRuleDef(
            150,
            nameof(WwRuleName.GB_WW_SetFidSectionOnSectionPoint_AU),
            "FRDescriptionSetFidSectionOnSectionPointAU",
            RuleTriggerEvent.AfterUpdate,
            "17.02.02")]
        public void GB_WW_SetFidSectionOnSectionPoint_AU(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            // The class is looked up once before the loop because its ID is compared against each
            // point's F_CLASS_ID_ATTR.
            FeatureClass fcSectionP = Connection.FeatureClasses["WW_PO_SE_SECTION_P"];
            foreach (var feEventArgs in eventArgs)
            {
                var feature = feEventArgs.Feature;
                // A feature of any other class ends the method at once, before any lookup and
                // before the clearing at the end.
                if (feature.FeatureClass.Name != "WW_POINT") return;

                // F_CLASS_ID_ATTR names the class of the point's attribute feature, so only points
                // whose attribute is a section point, and which have a positive FID_ATTR, are
                // gathered.
                if (feature.Attributes["F_CLASS_ID_ATTR"].ValueInt == fcSectionP.ID && feature.Attributes["FID_ATTR"].ValueLong > 0)
                {
                    AddFidToList(ref fidAttrListSecP, feature.Attributes["FID_ATTR"].ValueLong);
                }
            }
            if (fidAttrListSecP.Count > 0)
            {
                FeatureList fl = fcSectionP.GetFeatures(false, fidAttrListSecP);
                if (fl.Count > 0)
                {
                    for (int i = 0; i < fl.Count; i++)
                    {
                        var sectionPointHandler = new SectionPointHandler(fl[i], logger);
                        if (sectionPointHandler.GetSectionFid(out long fidSection))
                        {
                            fl[i].Attributes["FID_SECTION"].Value = fidSection;
                        }
                    }
                    fcSectionP.UpdateFeatures(fl, false);
                }
            }
            // The section point list is cleared so the next call starts empty.
            fidAttrListSecP.Clear();
        }
        #endregion

        // Erstellt und verwaltet die Stationierung entlang der Haltungen (Leitungen)
        // Es wird automatisch eine Stationierung erzeugt, wenn eine Haltung konstruiert wird.
        #region GB_WW_CreateSectionPoint_AI
        [AfterInsertUpdateFeatureRuleDef(
           170,
            nameof(WwRuleName.GB_WW_CreateSectionPoint_AI),
            "FRDescriptionCreateSectionPointAI",
            RuleTriggerEvent.AfterInsert,
            "17.02.02")]
        public void GB_WW_CreateSectionPoint_AI(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            // The settings are loaded from the connection's document on first use, so
            // CreateSecPointAutoCreate below is read from loaded values.
            if (!wwSettings.IsLoadSettings)
            {
                wwSettings.LoadSetting(Connection.GetDocument());
            }

            // With auto creation switched off, nothing is gathered and the rule does nothing.
            if (wwSettings.CreateSecPointAutoCreate)
            {
                foreach (var feEventArgs in eventArgs)
                {
                    var feature = feEventArgs.Feature;
                    // Here the section attribute feature's own FID is gathered, not the FID_ATTR
                    // of a geometry feature.
                    if (feature.FeatureClass.Name == "WW_PI_SECTION")
                    {
                        AddFidToList(ref fidAttrListCreateSecP, feature.Attributes["FID"].ValueLong);
                    }
                }

                if (fidAttrListCreateSecP.Count > 0)
                {
                    var fl = Connection.FeatureClasses["WW_PI_SECTION"]
                        .GetFeatures(false, fidAttrListCreateSecP);
                    if (fl.Count > 0)
                    {
                        for (int i = 0; i < fl.Count; i++)
                        {
                            // A new creator is built for each section, and each section gets its
                            // section points from CreateSectionPointOnSection.
                            var sectionPointCreator = new SectionPointCreator(logger, Connection, false);
                            sectionPointCreator.CreateSectionPointOnSection(fl[i]);
                        }
                    }

                    // Cleared inside the count check, so a call that gathered nothing leaves the
                    // list as it is.
                    fidAttrListCreateSecP.Clear();
                }
            }
        }
        #endregion

        //Setzt die Pfeilrichtung gemäß der Fließrichtung auf der Haltung //
        #region GB_WW_SetArrowDirOnSection_AI
        [AfterInsertUpdateFeatureRuleDef(
           190,
            nameof(WwRuleName.GB_WW_SetArrowDirOnSection_AI),
            "FRDescriptionSetArrowDirOnSectionAI",
            RuleTriggerEvent.AfterInsert,
            "17.02.02")]
        public void GB_WW_SetArrowDirOnSection_AI(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            // As in the other insert rules, the arrow is only computed when a WW_PI_SECTION
            // attribute feature was inserted in the same batch as the WW_LINE.
            bool sectionInserted = false;
            foreach (var feEventArgs in eventArgs)
            {
                //Die 3Objekte "WW_Wasserhaltung", "WW_SwmmNode" und "WW_SWMM_NODE_SELECT" liegen im selben Bereich wie die Ww_Leitung und lösen die Regel
                //ebenfalls aus. Muss ausgefiltert werden!
                var feature = feEventArgs.Feature;
                if (feature.FeatureClass.Name == "WW_LINE")
                {
                    AddFidToList(ref fidAttrListSetArrow, feature.Attributes["FID_ATTR"].ValueLong);
                }

                if (feature.FeatureClass.Name == "WW_PI_SECTION")
                {
                    sectionInserted = true;
                }
            }

            if (fidAttrListSetArrow.Count > 0 & sectionInserted)
            {
                // The line's FID_ATTR is treated as the FID of a WW_PI_SECTION feature.
                FeatureClass fcThisSection = GetSectionFeatureClass();

                FeatureList fl = fcThisSection.GetFeatures(false, fidAttrListSetArrow);
                if (fl.Count > 0)
                {
                    for (int i = 0; i < fl.Count; i++)
                    {
                        // ARROW_DIR is only set when the calculator reports IsCalcOk; the other
                        // sections are written back unchanged.
                        var arrowDirCalculate = new SectionArrowDirCalulate(fl[i], logger);
                        if (arrowDirCalculate.IsCalcOk)
                        {
                            fl[i].Attributes["ARROW_DIR"].Value = arrowDirCalculate.ArrowDir;
                        }
                    }

                    fcThisSection.UpdateFeatures(fl, false);
                }

                fidAttrListSetArrow.Clear();
            }
        }
        #endregion

        // - Setzt die Pfeilrichtung gemäß der Fließrichtung.
        // - Inversiert den Pfeil bei Haltungswechsel (durch das Verschieben eines Knotens).
        // - Inversiert den Pfeil, wenn die Fließrichtung des Pfeils und die Fließrichtung der Haltung, auch bei Richtungswechsel der Haltung
        //   miteiander übereinstimmen
        #region GB_WW_SetArrowDirOnSection_AU
        [AfterInsertUpdateFeatureRuleDef(
           190,
            nameof(WwRuleName.GB_WW_SetArrowDirOnSection_AU),
            "FRDescriptionSetArrowDirOnSectionAU",
            RuleTriggerEvent.AfterUpdate,
            "17.02.02")]
        public void GB_WW_SetArrowDirOnSection_AU(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            // The lookup and update sit inside the loop, so each WW_LINE event reloads and
            // rewrites every FID gathered so far; with two line events, the first section is
            // computed and updated twice.
            foreach (var feArgs in eventArgs)
            {
                var feature = feArgs.Feature;
                // The first feature that is not a WW_LINE ends the method, and the clearing after
                // the loop is then not reached.
                if (feature.FeatureClass.Name != "WW_LINE") return;

                // Lines with FID_ATTR zero or below have no section attribute and are skipped.
                if (feature.Attributes["FID_ATTR"].ValueLong > 0)
                {
                    AddFidToList(ref fidAttrListSetArrow, feature.Attributes["FID_ATTR"].ValueLong);
                }

                if (fidAttrListSetArrow.Count > 0)
                {
                    FeatureClass fcThisSection = GetSectionFeatureClass();
                    FeatureList fl = fcThisSection.GetFeatures(false, fidAttrListSetArrow);
                    if (fl.Count > 0)
                    {
                        for (int i = 0; i < fl.Count; i++)
                        {
                            var arrowDirCalculate = new SectionArrowDirCalulate(fl[i], logger);
                            if (arrowDirCalculate.IsCalcOk)
                            {
                                fl[i].Attributes["ARROW_DIR"].Value = arrowDirCalculate.ArrowDir;
                            }
                        }
                        fcThisSection.UpdateFeatures(fl, false);
                    }
                }
            }
            fidAttrListSetArrow.Clear();
        }
        #endregion

        // Setzt im Striftfeld FID_FEATURE_FROM bzw. TO die FID der entsprechenden Hilfsobjekte "Haltungspunkt", wenn
        // diese am gleichen Ort liegen.
        #region GB_WW_SetFidFromToOnSection_AI
        [AfterInsertUpdateFeatureRuleDef(
        171,
        nameof(WwRuleName.GB_WW_SetFidFromToOnSection_AI),
        "FRDescriptionSetFidFromToOnSectionAI",
        RuleTriggerEvent.AfterInsert,
        "17.02.02")]
        public void GB_WW_SetFidFromToOnSection_AI(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            // The FROM and TO FIDs are only written when a WW_PI_SECTION attribute feature was
            // inserted in the same batch as the WW_LINE.
            bool sectionInserted = false;
            foreach (var feArgs in eventArgs)
            {
                var feature = feArgs.Feature;
                if (feature.FeatureClass.Name == "WW_LINE")
                {
                    AddFidToList(ref fidAttrListSetFidFromTo, feature.Attributes["FID_ATTR"].ValueLong);
                }

                if (feature.FeatureClass.Name == "WW_PI_SECTION")
                {
                    sectionInserted = true;
                }
            }

            if (fidAttrListSetFidFromTo.Count > 0 & sectionInserted)
            {
                var fcThisSection = Connection.FeatureClasses["WW_PI_SECTION"];
                FeatureList fl = fcThisSection.GetFeatures(false, fidAttrListSetFidFromTo);
                if (fl.Count > 0)
                {
                    for (int j = 0; j < fl.Count; j++)
                    {
                        // The handler decides per end whether a utility point lies there;
                        // FID_FEATURE_FROM and FID_FEATURE_TO are only written for the ends it
                        // confirms, and the other end keeps its value.
                        var secFromToHandler = new SectionFromToHandler(fl[j], logger);
                        if (secFromToHandler.IsUtilStartPoint)
                        {
                            fl[j].Attributes["FID_FEATURE_FROM"].Value = secFromToHandler.GetFIDUtilityFrom();
                        }

                        if (secFromToHandler.IsUtilEndPoint)
                        {
                            fl[j].Attributes["FID_FEATURE_TO"].Value = secFromToHandler.GetFIDUtilityTo();
                        }
                    }
                    fcThisSection.UpdateFeatures(fl, false);
                }
                fidAttrListSetFidFromTo.Clear();
            }
        }
        #endregion

        // Behandelt die direkte Veränderung an einem der beiden Endpunkte ohne AttrFeature-Änderung an der Strecke;
        // d.h. Trennt die Strecke falls einer der Endpunkten nicht mehr valide ist und setzt die betreffenden FIDs für einen evtl. zweiten Aufruf auf null
        // Setzt im Striftfeld FID_FEATURE_FROM bzw. TO die FID der entsprechenden Hilfsobjekte "Haltungspunkt", wenn
        // diese am gleichen Ort liegen.
        #region GB_WW_SetFidFromToOnSection_AU
        [AfterInsertUpdateFeatureRuleDef(
        171,
        nameof(WwRuleName.GB_WW_SetFidFromToOnSection_AU),
        "FRDescriptionSetFidFromToOnSectionAU",
        RuleTriggerEvent.AfterUpdate,
        "17.02.02")]
        public void GB_WW_SetFidFromToOnSection_AU(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            // Unlike the insert rule, this one also clears a link whose end point is no longer
            // found, and it keeps the FID_FEATURE of the related section points in step.
            foreach (var feArgs in eventArgs)
            {
                var feature = feArgs.Feature;
                // The first feature that is not a WW_LINE ends the method before any section is
                // loaded.
                if (feature.FeatureClass.Name != "WW_LINE") return;

                if (feature.Attributes["FID_ATTR"].ValueLong > 0)
                {
                    AddFidToList(ref fidAttrListSetFidFromTo, feature.Attributes["FID_ATTR"].ValueLong);
                }
            }
            if (fidAttrListSetFidFromTo.Count > 0)
            {
                var fcThisSection = Connection.FeatureClasses["WW_PI_SECTION"];

                FeatureList fl = fcThisSection.GetFeatures(false, fidAttrListSetFidFromTo);
                if (fl.Count > 0)
                {
                    for (int j = 0; j < fl.Count; j++)
                    {
                        var secFromToHandler = new SectionFromToHandler(fl[j], logger);
                        if (secFromToHandler.IsUtilStartPoint)
                        {
                            // The empty state is read before the field is overwritten two lines
                            // below, because the section point update needs to know whether the
                            // section had no FROM link before.
                            bool fromWasEmpty = fl[j].Attributes["FID_FEATURE_FROM"].IsDBNull;
                            UpdateSectionPointForNotEmptyExteriorPoint(secFromToHandler, SectionFromTo.From, fromWasEmpty, fl[j].FID, secFromToHandler.GetFIDUtilityFrom());
                            fl[j].Attributes["FID_FEATURE_FROM"].Value = secFromToHandler.GetFIDUtilityFrom();
                        }
                        else if (fl[j].Attributes["FID_FEATURE_FROM"].Value != null)
                        {
                            var fidSect = fl[j].FID;
                            var fidPoint = fl[j].Attributes["FID_FEATURE_FROM"].ValueLong;
                            UpdateSectionPointForEmptyExteriorPoint(secFromToHandler, fidSect, fidPoint, fl[j].FeatureClass.Connection);
                            fl[j].Attributes["FID_FEATURE_FROM"].Value = null; //if the value was not null, but empty exterior point was detected
                        }

                        if (secFromToHandler.IsUtilEndPoint)
                        {
                            // As with FROM, the old empty state of the TO field is captured before
                            // it is overwritten.
                            bool toWasEmpty = fl[j].Attributes["FID_FEATURE_TO"].IsDBNull;
                            UpdateSectionPointForNotEmptyExteriorPoint(secFromToHandler, SectionFromTo.To, toWasEmpty, fl[j].FID, secFromToHandler.GetFIDUtilityTo());
                            fl[j].Attributes["FID_FEATURE_TO"].Value = secFromToHandler.GetFIDUtilityTo();
                        }
                        else if (fl[j].Attributes["FID_FEATURE_TO"].Value != null)
                        {
                            // The FID is read before the field is emptied, because the section
                            // point lookup needs the old value.
                            var fidSect = fl[j].FID;
                            var fidPoint = fl[j].Attributes["FID_FEATURE_TO"].ValueLong;
                            UpdateSectionPointForEmptyExteriorPoint(secFromToHandler, fidSect, fidPoint, fl[j].FeatureClass.Connection);
                            fl[j].Attributes["FID_FEATURE_TO"].Value = null; //if the value was not null, but empty exterior point was detected
                        }
                    }

                    fcThisSection.UpdateFeatures(fl, false);
                }
            }

            // Cleared after all ends have been handled, so the next update starts with an empty
            // list.
            fidAttrListSetFidFromTo.Clear();
        }

        /// <summary>
        /// Writes the outer point's FID into FID_FEATURE of a section point belonging to this
        /// section. If the section's field was empty, the section point at the opposite end only
        /// serves as a gate, and the target is the single section point of this section that still
        /// has an empty FID_FEATURE. Otherwise the target is the handler's section point for the
        /// same end. In both cases the handler must confirm that the section contains that point.
        /// </summary>
        private void UpdateSectionPointForNotEmptyExteriorPoint(SectionFromToHandler sectionFromToHandler, SectionFromTo fromTo, bool sectionOuterPointWasEmpty, long fidSection, long fidOuterPoint)
        {
            if (sectionOuterPointWasEmpty)
            {
                var secPointOuterWasEmpty = sectionFromToHandler.GetSectionPoint(fromTo == SectionFromTo.From ? SectionFromTo.To : SectionFromTo.From);
                if (secPointOuterWasEmpty == null) return;

                //Wenn der SectionFromToHandler den SectionPoint dem SectionFromTo zugerechnet hat, obwohl der Outer Point noch leer war, 
                //muss sichergestellt werden, dass kein anderer Section-Point mit gleichem FID_SECTION und leerem FID_FEATURE das richtige
                //Ziel für das FID_FEATURE der Section ist.
                var fcSectionPoint = Connection.FeatureClasses["WW_PO_SE_SECTION_P"];
                // The filter runs on the features already loaded for this section; Count() and
                // First() below each enumerate that filtered sequence.
                var inWorkSupportPoints = fcSectionPoint.GetFeatures($"FID_SECTION = {fidSection}")
                                                       .Where(f => f.Attributes["FID_FEATURE"].IsDBNull);

                // For example, if section 500 has two section points, one with FID_FEATURE 42 and
                // one empty, the empty one receives the new point FID; if both are empty, or none
                // is, nothing is written.
                if (inWorkSupportPoints.Count() == 1 && sectionFromToHandler.SectionContainsPoint(inWorkSupportPoints.First().FID))
                {
                    var sectionPoint = inWorkSupportPoints.First();
                    sectionPoint.Attributes["FID_FEATURE"].Value = fidOuterPoint;
                    fcSectionPoint.UpdateFeature(ref sectionPoint, false);
                }
            }
            else
            {
                // When the section already had a link at this end, the section point for that same
                // end is updated.
                var sectionPoint = sectionFromToHandler.GetSectionPoint(fromTo);
                if (sectionPoint == null) return;

                if (sectionFromToHandler.SectionContainsPoint(sectionPoint.FID))
                {
                    sectionPoint.Attributes["FID_FEATURE"].Value = fidOuterPoint;
                    sectionPoint.FeatureClass.UpdateFeature(ref sectionPoint, false);
                }
            }
        }

        /// <summary>
        /// Empties FID_FEATURE on the section point that links this section to the point that has
        /// gone; zero or several matching section points leave everything unchanged. It uses the
        /// connection of the section's own feature class.
        /// </summary>
        private void UpdateSectionPointForEmptyExteriorPoint(SectionFromToHandler sectionFromToHandler, long fidSection, long fidPoint, TBConnection connection)
        {
            var fcSectionPoint = connection.FeatureClasses["WW_PO_SE_SECTION_P"];
            var secPoints = fcSectionPoint.GetFeatures($"FID_SECTION = {fidSection} and FID_FEATURE = {fidPoint}");
            if (secPoints.Count == 1 && sectionFromToHandler.SectionContainsPoint(secPoints.First().FID))
            {
                var secPoint = secPoints.First();
                secPoint.Attributes["FID_FEATURE"].Value = null;
                fcSectionPoint.UpdateFeature(ref secPoint, false);
            }
        }
        #endregion

        #region GB_WW_CalculateSlopeAndLengthOnSection_BIU
        /// <summary>
        /// Runs before the section is stored and lets the helper compute slope and length directly
        /// on the feature in the event, so no separate update call follows.
        /// </summary>
        [BeforeInsertUpdateFeatureRuleDef(
            39,
            nameof(WwRuleName.GB_WW_CalculateSlopeAndLengthOnSection_BIU),
            "FRDescriptionCalculateSlopeAndLengthOnSectionBIU",
            RuleTriggerEvent.BeforeInsertOrUpdate,
            "17.02.02")]
        public void GB_WW_CalculateSlopeAndLengthOnSection_BIU(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            foreach (var feArgs in eventArgs)
            {
                var feature = feArgs.Feature;
                if (feature.FeatureClass.Name == "WW_PI_SECTION")
                {
                    SectionCalculationHelpers.CalculateSlopeAndLengthResult(feature, null, logger);
                }
            }
        }
        #endregion

        // Setzt die Texte ZUFLIESSENDER KNOTEN und ABFLIESSENDER KNOTEN in der Haltung
        #region GB_WW_SetInputOutputTextOnSection_AI
        [AfterInsertUpdateFeatureRuleDef(
            172,
            nameof(WwRuleName.GB_WW_SetInputOutputTextOnSection_AI),
            "FRDescriptionSetInputOutputTextOnSectionAI",
            RuleTriggerEvent.AfterInsert,
            "17.02.02")]
        public void GB_WW_SetInputOutputTextOnSection_AI(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            // Helps drop FIDs left over from earlier calls when the first WW_LINE of this batch
            // arrives, so only lines from the current batch are labelled.
            bool sectionInserted = false;
            bool isFirst = true;

            foreach (var feArgs in eventArgs)
            {
                var feature = feArgs.Feature;
                if (feature.FeatureClass.Name == "WW_LINE")
                {
                    if (isFirst && fidSecListInOutText.Count > 0) fidSecListInOutText.Clear();
                    isFirst = false;

                    AddFidToList(ref fidSecListInOutText, feature.Attributes["FID_ATTR"].ValueLong);
                }

                if (feature.FeatureClass.Name == "WW_PI_SECTION")
                {
                    sectionInserted = true;
                }
            }

            if (fidSecListInOutText.Count > 0 & sectionInserted)
            {
                var fcThisSection = Connection.FeatureClasses["WW_PI_SECTION"];

                FeatureList fl = fcThisSection.GetFeatures(false, fidSecListInOutText);
                if (fl.Count > 0)
                {
                    for (int j = 0; j < fl.Count; j++)
                    {
                        // INPUT_TEXT becomes "A" followed by one more than the highest number
                        // among sections that start at the same point; for example, A1 and A3
                        // already present give A4.
                        if (!fl[j].Attributes["FID_FEATURE_FROM"].IsDBNull)
                        {
                            long fidPointFrom = fl[j].Attributes["FID_FEATURE_FROM"].ValueLong;
                            int count = GetMaxCountSectionFromPoint(fidPointFrom, SectionFromTo.From);
                            fl[j].Attributes["INPUT_TEXT"].Value = "A" + count.ToString();
                        }

                        // OUTPUT_TEXT is numbered in the same way with "E", counted over the
                        // sections that end at the same point.
                        if (!fl[j].Attributes["FID_FEATURE_TO"].IsDBNull)
                        {
                            long fidPointTo = fl[j].Attributes["FID_FEATURE_TO"].ValueLong;
                            int count = GetMaxCountSectionFromPoint(fidPointTo, SectionFromTo.To);
                            fl[j].Attributes["OUTPUT_TEXT"].Value = "E" + count.ToString();
                        }
                    }
                    fcThisSection.UpdateFeatures(fl, false);
                }
                fidSecListInOutText.Clear();
            }
        }
        #endregion

        #region GB_WW_SetInputOutputTextOnSection_AU
        /// <summary>
        /// Unlike the insert rule, only labels that are still empty are filled, so existing A and E
        /// numbers are not renumbered on update.
        /// </summary>
        [AfterInsertUpdateFeatureRuleDef(
            172,
            nameof(WwRuleName.GB_WW_SetInputOutputTextOnSection_AU),
            "FRDescriptionSetInputOutputTextOnSectionAU",
            RuleTriggerEvent.AfterUpdate,
            "17.02.02")]
        public void GB_WW_SetInputOutputTextOnSection_AU(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            foreach (var feArgs in eventArgs)
            {
                var feature = feArgs.Feature;
                // The first feature that is not a WW_LINE ends the method before anything is
                // loaded or cleared.
                if (feature.FeatureClass.Name != "WW_LINE") return;

                if (feature.Attributes["FID_ATTR"].ValueLong > 0)
                {
                    AddFidToList(ref fidSecListInOutText, feature.Attributes["FID_ATTR"].ValueLong);
                }
            }

            if (fidSecListInOutText.Count > 0)
            {
                var fcThisSection = GetSectionFeatureClass();

                FeatureList fl = fcThisSection.GetFeatures(false, fidSecListInOutText);
                if (fl.Count > 0)
                {
                    for (int j = 0; j < fl.Count; j++)
                    {
                        if (!fl[j].Attributes["FID_FEATURE_FROM"].IsDBNull && fl[j].Attributes["INPUT_TEXT"].IsDBNull)
                        {
                            long fidPointFrom = fl[j].Attributes["FID_FEATURE_FROM"].ValueLong;
                            int count = GetMaxCountSectionFromPoint(fidPointFrom, SectionFromTo.From);
                            fl[j].Attributes["INPUT_TEXT"].Value = "A" + count.ToString();
                        }

                        if (!fl[j].Attributes["FID_FEATURE_TO"].IsDBNull && fl[j].Attributes["OUTPUT_TEXT"].IsDBNull)
                        {
                            long fidPointTo = fl[j].Attributes["FID_FEATURE_TO"].ValueLong;
                            int count = GetMaxCountSectionFromPoint(fidPointTo, SectionFromTo.To);
                            fl[j].Attributes["OUTPUT_TEXT"].Value = "E" + count.ToString();
                        }
                    }
                    fcThisSection.UpdateFeatures(fl, false);
                }
                fidSecListInOutText.Clear();
            }
            fidAttrListSetFidFromTo.Clear();
        }
        #endregion

        /// <summary>
        /// Sucht bei Löschen eines Punktobjektes alle Strecken, die diesen Punkt als FID_FEATURE_FROM oder FID_FEATURE_TO haben,
        /// und löscht den betreffenden FID im jeweiligen Feld
        /// </summary>
        #region GB_WW_ResetRelatedObjectPoint_BD
        [BeforeDeleteFeatureRuleDef(
        90,
        nameof(WwRuleName.GB_WW_ResetRelatedObjectPoint_BD),
        "FRDescriptionResetRelatedObjectPointBD",
        "17.02.02")]
        public void GB_WW_ResetRelatedObjectPoint_BD(FidCancelEventArgs[] eventArgs, params string[] parameters)
        {
            // The list is local, so FIDs from one delete are never carried into another call.
            List<long> fidAttrListRemStarEndingAttr = new List<long>();
            foreach (var feArgs in eventArgs)
            {
                FeatureClass fcThis = feArgs.FeatureClass;
                // Only point geometries are handled, and the first event of another class ends the
                // method.
                if (fcThis.Name != "WW_POINT") return;

                // Delete events carry only the FID, so the point is read to get its FID_ATTR while
                // it still exists.
                Feature pointFeature = fcThis.GetFeature(feArgs.FID);
                if (pointFeature != null && pointFeature.Attributes["FID_ATTR"].ValueLong > 0)
                {
                    AddFidToList(ref fidAttrListRemStarEndingAttr, pointFeature.Attributes["FID_ATTR"].ValueLong);
                }
            }

            if (fidAttrListRemStarEndingAttr.Count > 0)
            {
                var fc = Connection.FeatureClasses;
                var fcSection = fc["WW_PI_SECTION"];
                Attribute fidFrom = fcSection.Attributes["FID_FEATURE_FROM"];
                // Loads the sections whose FID_FEATURE_FROM matches one of the gathered FIDs and
                // sets that field to DBNull; TO is handled in a second, separate pass.
                var fl = fcSection.GetFeatures(false, fidFrom, fidAttrListRemStarEndingAttr);
                if (fl.Count > 0)
                {
                    for (int j = 0; j < fl.Count; j++)
                    {
                        fl[j].Attributes["FID_FEATURE_FROM"].Value = DBNull.Value;
                    }
                    fcSection.UpdateFeatures(fl, false);
                }
                Attribute fidTo = fcSection.Attributes["FID_FEATURE_TO"];
                var fl1 = fcSection.GetFeatures(false, fidTo, fidAttrListRemStarEndingAttr);
                if (fl1.Count > 0)
                {
                    for (int j = 0; j < fl1.Count; j++)
                    {
                        fl1[j].Attributes["FID_FEATURE_TO"].Value = DBNull.Value;
                    }
                    fcSection.UpdateFeatures(fl1, false);
                }
            }
        }
        #endregion

        //Setzt das Feld IS_VITUAL der LINE
        #region GB_WW_SetIsVirtualOnLine_AI
        [AfterInsertUpdateFeatureRuleDef(
        191,
        nameof(WwRuleName.GB_WW_SetIsVirtualOnLine_AI),
        "FRDescriptionSetIsVirtualOnLineAI",
        RuleTriggerEvent.AfterInsert,
        "17.02.03")]
        public void GB_WW_SetIsVirtualOnLine_AI(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            // Collects section FIDs from two sources: a WW_LINE's FID_ATTR and a WW_PI_SECTION's
            // own FID; AddFidToList keeps one entry when a line and its section arrive in the same
            // batch.
            List<long> featIds = new List<long>();
            foreach (var feArgs in eventArgs)
            {
                var feature = feArgs.Feature;
                if (feature.FeatureClass.Name == "WW_LINE")
                {
                    if (feature.Attributes["FID_ATTR"].ValueLong > 0)
                    {
                        AddFidToList(ref featIds, feature.Attributes["FID_ATTR"].ValueLong);
                    }
                }
                else if (feature.FeatureClass.Name == "WW_PI_SECTION")
                {
                    AddFidToList(ref featIds, feature.FID);
                }
            }

            // Returns early when there is nothing to look up, and again when none of the FIDs
            // matches a section.
            if (featIds.Count < 1) return;

            var fcSection = GetSectionFeatureClass();
            var fl = fcSection.GetFeatures(false, featIds);
            if (fl.Count < 1) return;

            foreach (var feature in fl)
            {
                // The helper computes IS_VIRTUAL from each section and updates the WW_LINE.
                SectionCalculationHelpers.CalculateIsVirtualAndUpdateWwLine(feature, null, logger);
            }
        }
        #endregion

        #region GB_WW_SetOrUpdateRefZOnSectionPoint_BU
        /// <summary>
        /// Before a section update, copies INPUT_Z to REF_Z of the section point at the FROM end
        /// and OUTPUT_Z to REF_Z of the one at the TO end.
        /// </summary>
        [BeforeInsertUpdateFeatureRuleDef(
            39,
            nameof(WwRuleName.GB_WW_SetOrUpdateRefZOnSectionPoint_BU),
            "FRDescriptionSetOrUpdateRefZOnSectionPointBU",
            RuleTriggerEvent.BeforeUpdate,
            "17.02.02")]
        public void GB_WW_SetOrUpdateRefZOnSectionPoint_BU(FeatureCancelEventArgs[] eventArgs, params string[] parameters)
        {
            foreach (var feArgs in eventArgs)
            {
                var feature = feArgs.Feature;
                if (feature.FeatureClass.Name == "WW_PI_SECTION")
                {
                    var secFromToHandler = new SectionFromToHandler(feature, logger);
                    SetOrUpdateOnSectionPoint(secFromToHandler.GetSectionPoint(SectionFromTo.From), "REF_Z", feature.Attributes["INPUT_Z"]);
                    SetOrUpdateOnSectionPoint(secFromToHandler.GetSectionPoint(SectionFromTo.To), "REF_Z", feature.Attributes["OUTPUT_Z"]);
                }
            }
        }
        #endregion

        #region GB_WW_SetOrUpdateIsPwsOnSectionPoint_AU
        /// <summary>
        /// Copies the section's IS_PWS value to the section points at both of its ends.
        /// </summary>
        [AfterInsertUpdateFeatureRuleDef(
            154,
            nameof(WwRuleName.GB_WW_SetOrUpdateIsPwsOnSectionPoint_AU),
            "FRDescriptionSetOrUpdateIsPwsOnSectionPointAU",
            RuleTriggerEvent.AfterUpdate,
            "23.00.02")]
        public void GB_WW_SetOrUpdateIsPwsOnSectionPoint_AU(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            foreach (var feArgs in eventArgs)
            {
                var feature = feArgs.Feature;
                if (feature.FeatureClass.Name == "WW_PI_SECTION")
                {
                    var secFromToHandler = new SectionFromToHandler(feature, logger);
                    Attribute isPwsAttribute = feature.Attributes["IS_PWS"];
                    SetOrUpdateOnSectionPoint(secFromToHandler.GetSectionPoint(SectionFromTo.From), "IS_PWS", isPwsAttribute);
                    SetOrUpdateOnSectionPoint(secFromToHandler.GetSectionPoint(SectionFromTo.To), "IS_PWS", isPwsAttribute);
                }
            }
        }

        /// <summary>
        /// Does nothing when the section point or the source attribute is missing; otherwise it
        /// writes the value and updates the point through the class found by name on this
        /// connection.
        /// </summary>
        private void SetOrUpdateOnSectionPoint(Feature sectionPointFeature, string sectionPointAttribute, Attribute sectionAttribute)
        {
            if (sectionPointFeature != null && sectionAttribute != null)
            {
                sectionPointFeature.Attributes[sectionPointAttribute].Value = sectionAttribute.Value;
                Connection.FeatureClasses[sectionPointFeature.FeatureClass.Name].UpdateFeature(ref sectionPointFeature);
            }
        }
        #endregion

        #region GB_WW_SetOrUpdateIsPwsOnSection_AU
        /// <summary>
        /// When a WW_PI_SEWER changes, every section whose FID_PI_SEWER equals the sewer's FID
        /// receives its IS_PWS value, and each section is updated on its own.
        /// </summary>
        [AfterInsertUpdateFeatureRuleDef(
            154,
            nameof(WwRuleName.GB_WW_SetOrUpdateIsPwsOnSection_AU),
            "FRDescriptionSetOrUpdateIsPwsOnSectionAU",
            RuleTriggerEvent.AfterUpdate,
            "23.00.02")]
        public void GB_WW_SetOrUpdateIsPwsOnSection_AU(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            FeatureClass fcSection = Connection.FeatureClasses["WW_PI_SECTION"];
            foreach (var feArgs in eventArgs)
            {
                var feature = feArgs.Feature;
                if (feature.FeatureClass.Name == "WW_PI_SEWER")
                {
                    Attribute attribute = feature.Attributes["IS_PWS"];
                    foreach (var sectionFeature in fcSection.GetFeatures($"FID_PI_SEWER = {feature.FID}"))
                    {
                        // The foreach variable cannot be passed by ref, so it is copied into a
                        // local before UpdateFeature.
                        var section = sectionFeature;
                        section.Attributes["IS_PWS"].Value = attribute.Value;
                        fcSection.UpdateFeature(ref section);
                    }
                }
            }
        }
        #endregion

        #region GB_WW_SetFidFromToOnSectionOnEndpointsChange_AI
        [AfterInsertUpdateFeatureRuleDef(
            153,
            nameof(WwRuleName.GB_WW_SetFidFromToOnSectionOnEndpointsChange_AI),
            "FRDescriptionSetFidFromToOnSectionOnEndpointsChangeAI",
            RuleTriggerEvent.AfterInsert,
            "17.02.02")]
        public void GB_WW_SetFidFromToOnSectionOnEndpointsChange_AI(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            // The dictionary serves as a set of class names with key and value alike; ToDictionary
            // would throw on a duplicate name, and the eleven names in the list are distinct.
            var pointAttributeFeatureClassNames = GetWasteWaterPointAttributeFeatureClassNames()
                .ToDictionary(key => key);
            // The inserted attribute features of the point classes are taken straight from the
            // batch, and each is turned into its utility point.
            var createdAttributeFeatures = eventArgs
                .Select(eventArg=>eventArg.Feature)
                .Where(feature=> pointAttributeFeatureClassNames.ContainsKey(feature.FeatureClass.Name));

            foreach (var createdAttributeFeature in createdAttributeFeatures)
            {
                var createdUtilityFeature = createdAttributeFeature.GetUtilityFeatureFromAttributeFeature() as UtilityPoint;
                CorrectFIDFeatures(createdUtilityFeature);
            }
        }
        #endregion

        #region GB_WW_SetFidFromToOnSectionOnEndpointsChange_AU
        [AfterInsertUpdateFeatureRuleDef(
            154,
            nameof(WwRuleName.GB_WW_SetFidFromToOnSectionOnEndpointsChange_AU),
            "FRDescriptionSetFidFromToOnSectionOnEndpointsChangeAU",
            RuleTriggerEvent.AfterUpdate,
            "17.02.02")]
        public void GB_WW_SetFidFromToOnSectionOnEndpointsChange_AU(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            var pointAttributeFeatureClassNames = GetWasteWaterPointAttributeFeatureClassNames()
                .ToDictionary(key => key);
            // Update events carry the WW_POINT geometry, so each one is paired with its attribute
            // feature from any of the point attribute classes before the FROM and TO links are
            // corrected.
            var changedAttributeFeatures = GetFeaturesByGeometryFeatures(
                Connection.FeatureClasses.Where(featureClass => pointAttributeFeatureClassNames.ContainsKey(featureClass.Name)),
                eventArgs,
                arg => arg.Feature,
            "WW_POINT");

            foreach (var changedAttributeFeature in changedAttributeFeatures)
            {
                var changedUtilityFeature = ToUtilityFeature(changedAttributeFeature) as UtilityPoint;
                CorrectFIDFeatures(changedUtilityFeature);
            }
        }

        /// <summary>
        /// Lines that start at the point get the point's FID in FID_FEATURE_FROM, and lines that
        /// end there get it in FID_FEATURE_TO.
        /// </summary>
        private void CorrectFIDFeatures(UtilityPoint utilityPointFeature)
        {
            utilityPointFeature.GetConnectedStartingEndingLines(out var connectedStartingLines, out var connectedEndingLines);

            CorrectFIDFeature(utilityPointFeature.AttrFeature, connectedStartingLines,
                "FID_FEATURE_FROM", "WW_PI_SECTION");
            CorrectFIDFeature(utilityPointFeature.AttrFeature, connectedEndingLines,
                "FID_FEATURE_TO", "WW_PI_SECTION");
        }

        /// <summary>
        /// Fills the link field on connected sections only where it is still DBNull, so an existing
        /// link to another point is never overwritten. For example, a section starting at point 12
        /// with an empty FROM receives 12, while one that already holds 9 keeps 9. Lines whose
        /// attribute feature is of another class are skipped, and each changed section is updated
        /// on its own.
        /// </summary>
        private void CorrectFIDFeature(Feature pointFeature, List<UtilityLine> lines,
            string fidFeatureAttributeName, string sectionFeatureClassName)
        {
            // Returns when there is no point, no connected line, or no field name.
            if (pointFeature == null||lines==null||lines.Count==0||string.IsNullOrEmpty(fidFeatureAttributeName))
            {
                return;
            }

            var sectionFeaturesToChange = lines.Where(line=>line.AttrFeature !=null
                                                         &&line.AttrFeature.FeatureClass.Name.Equals(sectionFeatureClassName));
            foreach(var sectionLine in sectionFeaturesToChange)
            {
                var sectionAttribute = sectionLine.AttrFeature.Attributes[fidFeatureAttributeName];
                // A section class without the named attribute yields null here and is skipped.
                if (sectionAttribute != null && sectionAttribute.IsDBNull)
                {
                    var sectionFeature = sectionLine.AttrFeature;
                    sectionFeature.TrySetAttributeValue(fidFeatureAttributeName, pointFeature.FID);
                    sectionFeature.FeatureClass.UpdateFeature(ref sectionFeature);
                }
            }
        }
        #endregion

        #region GB_WW_CalculateFittingPointHeight_AI
        [AfterInsertUpdateFeatureRuleDef(
            155,
            nameof(WwRuleName.GB_WW_CalculateFittingPointHeight_AI),
            "FRDescriptionCalculateFittingPointHeightAI",
            RuleTriggerEvent.AfterInsert,
            "17.02.02")]
        public void GB_WW_CalculateFittingPointHeight_AI(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            // Each inserted fitting attribute feature has its height interpolated by the helper.
            foreach (var feArgs in eventArgs)
            {
                var feature = feArgs.Feature;
                if (feature.FeatureClass.Name == "WW_PO_FI_FITTING")
                {
                    FittingCalculationHelpers.InterpolateHeightCallFromFitting(feature, Connection, null, logger);
                }
            }
        }
        #endregion

        #region GB_WW_CalculateFittingPointHeight_AU
        [AfterInsertUpdateFeatureRuleDef(
            155,
            nameof(WwRuleName.GB_WW_CalculateFittingPointHeight_AU),
            "FRDescriptionCalculateFittingPointHeightAU",
            RuleTriggerEvent.AfterUpdate,
            "17.02.02")]
        public void GB_WW_CalculateFittingPointHeight_AU(FeatureEventArgs[] eventArgs, params string[] parameters)
        {
            // Update events carry WW_POINT geometries, so only points whose FID_ATTR matches a
            // WW_PO_FI_FITTING feature are passed to the height interpolation.
            var changedFeatures = GetFeaturesByGeometryFeatures(
                Connection.FeatureClasses.Where(featureClass => featureClass.Name.Equals("WW_PO_FI_FITTING")),
                eventArgs,
                arg => arg.Feature,
            "WW_POINT");
            foreach (var att in changedFeatures)
            {
                FittingCalculationHelpers.InterpolateHeightCallFromFitting(att.AttributeFeature, Connection, null, logger);
            }
        }

        /// <summary>
        /// The factory is chosen by the attribute feature, and it builds the utility feature from
        /// the geometry feature.
        /// </summary>
        private static Autodesk.Map.IM.Utilities.UtilityFeature ToUtilityFeature(GeometryAndAttribute geometryWithAttribute)
        {
            return UtilityFeatureClassFactory
                .GetInstance(geometryWithAttribute.AttributeFeature)
                .GetUtilityFeature(geometryWithAttribute.GeometryFeature);
        }

        /// <summary>
        /// The eleven attribute classes that the endpoint rules treat as points which sections can
        /// start or end at.
        /// </summary>
        internal static IEnumerable<string> GetWasteWaterPointAttributeFeatureClassNames()
        {
            return new[] { "WW_PO_SI_SEEPAGE_INST", "WW_PO_FI_FITTING", "WW_PO_RE_RESTRICTOR"
                ,"WW_PO_OU_CONVEYING", "WW_PO_MA_MANHOLE","WW_PO_OU_OUTFALL_WEIR"
                ,"WW_PO_SE_SECTION_P", "WW_PO_SC_SPEC_CONSTR", "WW_PO_SW_SEWAGE_WORKS"
                ,"WW_PO_OU_LEAPING", "WW_PO_DI_DISCHARGE"
            };
        }

        /// <summary>
        /// Pairs each event geometry of the given class that has a positive FID_ATTR with the
        /// attribute feature of that FID, searched in every given attribute class. For example, a
        /// WW_POINT with FID_ATTR 77 is paired with whichever loaded feature has FID 77, taking the
        /// first match in the order of the classes. Geometries without a match are dropped. The
        /// pairs are produced lazily when the caller enumerates them.
        /// </summary>
        private IEnumerable<GeometryAndAttribute> GetFeaturesByGeometryFeatures<T>(IEnumerable<FeatureClass> forSpecificAttributeFeatureClasses,
            T[] eventArgs, Func<T, Feature> mapFeature,
            string geometryFeatureClassName)
        {
            // ToList materializes the geometries once, so the FID list is built a single time and
            // reused for every class query.
            var geometriesWithFidAttr = eventArgs
                .Select(mapFeature)
                .Where(feature => feature.FeatureClass.Name == geometryFeatureClassName && HasValidFidAttrAttribute(feature))
                .Select(geometry => new { Geometry = geometry, FidAttrValue = geometry.Attributes["FID_ATTR"].ValueLong })
                .ToList();
            var allAttributeFeatures = new List<Feature>();
            foreach (var featureClass in forSpecificAttributeFeatureClasses)
            {
                // Every class is queried with all FIDs, and a class simply returns nothing for
                // FIDs that belong to another class.
                allAttributeFeatures.AddRange(featureClass.GetFeatures(false, geometriesWithFidAttr.Select(geometry => geometry.FidAttrValue)));
            }
            return geometriesWithFidAttr.Select(geometry => new GeometryAndAttribute(geometry.Geometry,
                                                                        allAttributeFeatures.FirstOrDefault(attrib => attrib.FID == geometry.FidAttrValue)))
                                        .Where(HasAttributeFeature);
        }

        private static bool HasAttributeFeature(GeometryAndAttribute geometryWithAttribute)
        {
            return geometryWithAttribute.AttributeFeature != null;
        }

        /// <summary>
        /// A missing FID_ATTR attribute, or a value of zero or below, marks a geometry without an
        /// attribute feature.
        /// </summary>
        private static bool HasValidFidAttrAttribute(Feature feature)
        {
            Attribute fidAttribute = feature.Attributes["FID_ATTR"];
            return fidAttribute != null && fidAttribute.ValueLong > 0;
        }
        #endregion

        #region Hilfsfunktionen
        // Liefert die Feature-Klasse der Haltungen
        private FeatureClass GetSectionFeatureClass()
        {
            return Connection.FeatureClasses["WW_PI_SECTION"];
        }

        /// <summary>
        /// Checks the list linearly before adding, so each FID appears at most once, however often
        /// it is added.
        /// </summary>
        private void AddFidToList(ref List<long> listToAdd, long fidToAdd)
        {
            if (!listToAdd.Exists(x => x == fidToAdd)) listToAdd.Add(fidToAdd);
        }

        // Holt die maximale zählist Bezeichnung Segment
        private int GetMaxCountSectionFromPoint(long fidPoint, SectionFromTo secFromTo)
        {
            // Starts at 0, so a point that no labelled section refers to yields 1.
            int maxCount = 0;

            string where;
            string field;
            // The end decides both the filter column and the label column; any other value matches
            // no rows through "1 = 0", so the result is 1.
            switch (secFromTo)
            {
                case SectionFromTo.From:
                    where = "FID_FEATURE_FROM = " + fidPoint.ToString();
                    field = "INPUT_TEXT";
                    break;
                case SectionFromTo.To:
                    where = "FID_FEATURE_TO = " + fidPoint.ToString();
                    field = "OUTPUT_TEXT";
                    break;
                default:
                    where = "1 = 0";
                    field = "";
                    break;
            }

            var fcSection = Connection.FeatureClasses["WW_PI_SECTION"];
            var fl = fcSection.GetFeatures(where);
            if (fl.Count > 0)
            {
                for (int i = 0; i < fl.Count; i++)
                {
                    if (!fl[i].Attributes[field].IsDBNull)
                    {
                        // Extract only digits from string and convert them to int
                        string digitsString = Regex.Replace(fl[i].Attributes[field].ValueString, @"[\D]", "");
                        int textCount = 0;
                        if (int.TryParse(digitsString, out textCount))
                        {
                            if (textCount > maxCount) maxCount = textCount;
                        }
                    }
                }
            }

            // One above the highest number in use; with labels A1 and A3 the result is 4, so gaps
            // are not filled.
            return maxCount + 1;
        }

        #endregion Hilfsfunktionen
    }
}
