/*
 * Attaches feature rules to the wastewater model's feature classes through a DocumentStructure
 * helper and its TBConnection. CreateRules is the entry point. It checks the helper and links rule
 * definitions from Autodesk.Map.IM.Utilities.App.dll to WW_LINE and WW_POINT. It then registers
 * the wastewater and complex-label rules, the OID, OID-label and node-OID rules, and finally the
 * date and user stamping rules. Each per-class helper resolves one class by name, builds a new
 * rule-holder object and passes one of its members to AddFeatureRule. RemoveObsoleteRules is a
 * separate entry point that removes registrations instead of adding them.
 */
namespace BELDERIX.IM.CH.Wastewater.DataModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Autodesk.Map.IM.Data;
    using Autodesk.Map.IM.Data.FeatureRules;
    using Autodesk.Map.IM.Update;
    using BELDERIX.IM.API.Interlis2OID;
    using BELDERIX.IM.CH.Wastewater.ObjectRules;


    /// <summary>
    /// A top-level class with no access modifier is internal, so only this assembly can reach
    /// CreateRules and RemoveObsoleteRules. The class holds no fields, so every step works only
    /// through the DocumentStructure passed in, and repeated calls share no state inside this
    /// class.
    /// </summary>
    static class CreateOrUpdateFeatureRules
    {
        /// <summary>
        /// Registers every rule group in a fixed order. Only the null check throws straight to the
        /// caller. The core, wastewater and complex-label groups swallow their own exceptions, and
        /// the three OID steps catch inside their own methods. The date and user steps have no
        /// catch, so an exception from them leaves CreateRules, and every group after the failing
        /// one is never registered.
        /// </summary>
        internal static void CreateRules(DocumentStructure updateHelper)
        {
            // A null helper is rejected before any rule is attached, so a missing argument never
            // leaves the document partly configured.
            if (updateHelper == null)
            {
                // The literal matches the parameter name and is not produced by nameof, so
                // renaming the parameter means editing this string as well.
                throw new ArgumentNullException("updateHelper");
            }

          
            #region Core
            //Core Rules
            try
            {
                // RuleDefs is indexed by three keys together: rule name, assembly file name and
                // fully qualified class name. Both definitions are looked up before either is
                // attached, so if a lookup throws, WW_LINE gets neither rule of this pair.
                var ruleDef1 = updateHelper.TBConnection.RuleDefs["AutoSoftSplitAtVertex_BIU", "Autodesk.Map.IM.Utilities.App.dll",
"Autodesk.Map.IM.Utilities.App.FeatureRules.UtilityLineFeatureRules"];
                var ruleDef2 = updateHelper.TBConnection.RuleDefs["AutoSoftSplitAtVertex_AIU", "Autodesk.Map.IM.Utilities.App.dll",
"Autodesk.Map.IM.Utilities.App.FeatureRules.UtilityLineFeatureRules"];
                // Resolved through the TBConnection indexer with no null check of its own. Any
                // exception in this block, whatever its source, ends in the empty catch below, and
                // CreateRules goes on with the point rules.
                var featureClass = updateHelper.TBConnection.FeatureClasses["WW_LINE"];
                // RuleBases.Add links one definition to one feature class. If the second Add
                // throws after the first succeeded, WW_LINE keeps only the first rule, and the
                // empty catch leaves no trace of the partial result.
                updateHelper.TBConnection.RuleBases.Add(ruleDef1, featureClass);
                updateHelper.TBConnection.RuleBases.Add(ruleDef2, featureClass);
            }
            catch 
            {
            }

            // The same pattern for WW_POINT, with four definitions from the point rule class. All
            // four lookups run first and then the four links in order, so a failure during the Add
            // calls keeps the links already made.
            try
            {
                var ruleDef1 = updateHelper.TBConnection.RuleDefs["AutoSoftSplitLines_BIU", "Autodesk.Map.IM.Utilities.App.dll",
"Autodesk.Map.IM.Utilities.App.FeatureRules.UtilityPointFeatureRules"];
                var ruleDef2 = updateHelper.TBConnection.RuleDefs["AutoSoftSplitLines_AIU", "Autodesk.Map.IM.Utilities.App.dll",
"Autodesk.Map.IM.Utilities.App.FeatureRules.UtilityPointFeatureRules"];
                // The two orientation definitions share this block with the two split definitions.
                // If an orientation lookup throws, none of the four Add calls is reached, so the
                // split rules are lost as well.
                var ruleDef3 = updateHelper.TBConnection.RuleDefs["SetPointOrientation_BI", "Autodesk.Map.IM.Utilities.App.dll",
"Autodesk.Map.IM.Utilities.App.FeatureRules.UtilityPointFeatureRules"];
                var ruleDef4 = updateHelper.TBConnection.RuleDefs["SetPointOrientation_BU", "Autodesk.Map.IM.Utilities.App.dll",
"Autodesk.Map.IM.Utilities.App.FeatureRules.UtilityPointFeatureRules"];
                // This block declares its own featureClass variable, scoped to this try, so it
                // does not clash with the WW_LINE variable above.
                var featureClass = updateHelper.TBConnection.FeatureClasses["WW_POINT"];
                // The four links are made in the order the definitions were looked up. The _BIU
                // and _AIU split pair is linked before the two orientation members.
                updateHelper.TBConnection.RuleBases.Add(ruleDef1, featureClass);
                updateHelper.TBConnection.RuleBases.Add(ruleDef2, featureClass);
                updateHelper.TBConnection.RuleBases.Add(ruleDef3, featureClass);
                updateHelper.TBConnection.RuleBases.Add(ruleDef4, featureClass);
            }
            catch 
            {
            }
            #endregion

            #region WastewaterRules

            // All wastewater registrations share one try block. The first call that throws, for
            // example with FeatureClassNotExistsException for an absent class, skips every later
            // call in this list. Position in the list therefore decides which rules still get
            // registered when a class is missing.
            try
            {
                // The section-point _AI member goes on both WW_PO_SE_SECTION_P and WW_POINT. Only
                // WW_POINT also gets the _AU variant on the next lines.
                AddWastewaterRule(updateHelper, "WW_PO_SE_SECTION_P", GBWastewaterFeatureRules.WwRuleName.GB_WW_SetFidSectionOnSectionPoint_AI);
                AddWastewaterRule(updateHelper, "WW_POINT", GBWastewaterFeatureRules.WwRuleName.GB_WW_SetFidSectionOnSectionPoint_AI);
                AddWastewaterRule(updateHelper, "WW_POINT", GBWastewaterFeatureRules.WwRuleName.GB_WW_SetFidSectionOnSectionPoint_AU);
                // WW_PI_SECTION gets only the _AI variants of the create-point, from/to, arrow and
                // text rules. WW_LINE gets both the _AI and the _AU variant of the from/to, arrow
                // and text rules.
                AddWastewaterRule(updateHelper, "WW_PI_SECTION", GBWastewaterFeatureRules.WwRuleName.GB_WW_CreateSectionPoint_AI);
                AddWastewaterRule(updateHelper, "WW_PI_SECTION", GBWastewaterFeatureRules.WwRuleName.GB_WW_SetFidFromToOnSection_AI);
                AddWastewaterRule(updateHelper, "WW_LINE", GBWastewaterFeatureRules.WwRuleName.GB_WW_SetFidFromToOnSection_AI);
                AddWastewaterRule(updateHelper, "WW_LINE", GBWastewaterFeatureRules.WwRuleName.GB_WW_SetFidFromToOnSection_AU);
                // The arrow-direction and input/output-text rules follow the same split as the
                // from/to rule: _AI on WW_PI_SECTION, and _AI plus _AU on WW_LINE.
                AddWastewaterRule(updateHelper, "WW_PI_SECTION", GBWastewaterFeatureRules.WwRuleName.GB_WW_SetArrowDirOnSection_AI);
                AddWastewaterRule(updateHelper, "WW_LINE", GBWastewaterFeatureRules.WwRuleName.GB_WW_SetArrowDirOnSection_AI);
                AddWastewaterRule(updateHelper, "WW_LINE", GBWastewaterFeatureRules.WwRuleName.GB_WW_SetArrowDirOnSection_AU);
                AddWastewaterRule(updateHelper, "WW_PI_SECTION", GBWastewaterFeatureRules.WwRuleName.GB_WW_SetInputOutputTextOnSection_AI);
                AddWastewaterRule(updateHelper, "WW_LINE", GBWastewaterFeatureRules.WwRuleName.GB_WW_SetInputOutputTextOnSection_AI);
                AddWastewaterRule(updateHelper, "WW_LINE", GBWastewaterFeatureRules.WwRuleName.GB_WW_SetInputOutputTextOnSection_AU);
                // WW_POINT is the only class that gets the _BD reset rule. Because of the shared
                // try block, it is registered only if every call above succeeded.
                AddWastewaterRule(updateHelper, "WW_POINT", GBWastewaterFeatureRules.WwRuleName.GB_WW_ResetRelatedObjectPoint_BD);
                // WW_PI_SECTION gets the slope-and-length _BIU rule and the virtual-line _AI rule,
                // even though the enum names mention a section and a line rather than the section
                // class itself.
                AddWastewaterRule(updateHelper, "WW_PI_SECTION", GBWastewaterFeatureRules.WwRuleName.GB_WW_CalculateSlopeAndLengthOnSection_BIU);
                AddWastewaterRule(updateHelper, "WW_PI_SECTION", GBWastewaterFeatureRules.WwRuleName.GB_WW_SetIsVirtualOnLine_AI);
                // WW_PI_SECTION also gets the _BU and _AU members whose names mention section
                // points. WW_PI_SEWER gets the section-level _AU variant, which is the only
                // wastewater rule registered on WW_PI_SEWER.
                AddWastewaterRule(updateHelper, "WW_PI_SECTION", GBWastewaterFeatureRules.WwRuleName.GB_WW_SetOrUpdateRefZOnSectionPoint_BU);
                AddWastewaterRule(updateHelper, "WW_PI_SECTION", GBWastewaterFeatureRules.WwRuleName.GB_WW_SetOrUpdateIsPwsOnSectionPoint_AU);
                AddWastewaterRule(updateHelper, "WW_PI_SEWER", GBWastewaterFeatureRules.WwRuleName.GB_WW_SetOrUpdateIsPwsOnSection_AU);
                // The class names come from GBWastewaterFeatureRules at run time, so that method,
                // not this file, decides which classes get the endpoints-change _AI rule. An empty
                // sequence registers nothing. A name the connection lacks throws
                // FeatureClassNotExistsException and ends the whole block, including the three
                // calls after the loop.
                foreach (var featureClass in GBWastewaterFeatureRules.GetWasteWaterPointAttributeFeatureClassNames())
                {
                    AddWastewaterRule(updateHelper, featureClass, GBWastewaterFeatureRules.WwRuleName.GB_WW_SetFidFromToOnSectionOnEndpointsChange_AI);
                }
                // Only WW_POINT gets the _AU counterpart of the endpoints-change rule, and it is
                // registered after every class from the loop.
                AddWastewaterRule(updateHelper, "WW_POINT", GBWastewaterFeatureRules.WwRuleName.GB_WW_SetFidFromToOnSectionOnEndpointsChange_AU);
                // The fitting-height rule is split the same way: the _AI member on
                // WW_PO_FI_FITTING and the _AU member on WW_POINT.
                AddWastewaterRule(updateHelper, "WW_PO_FI_FITTING", GBWastewaterFeatureRules.WwRuleName.GB_WW_CalculateFittingPointHeight_AI);
                AddWastewaterRule(updateHelper, "WW_POINT", GBWastewaterFeatureRules.WwRuleName.GB_WW_CalculateFittingPointHeight_AU);
            }
            catch 
            {
            }


            // The complex-label registrations have their own try block. A failure among the
            // wastewater rules above does not stop them, but within this block the first failure
            // skips every later line, including the two section members at the end.
            try
            {
                // afterInsert defaults to false, so these five classes get the
                // GB_WW_ComplexLabel_AU member.
                AddComplexLabelRule(updateHelper, "WW_PI_SECTION");
                AddComplexLabelRule(updateHelper, "WW_PO_MA_MANHOLE");
                AddComplexLabelRule(updateHelper, "WW_PO_SC_SPEC_CONSTR");
                AddComplexLabelRule(updateHelper, "WW_PO_SI_SEEPAGE_INST");
                AddComplexLabelRule(updateHelper, "WW_PO_SW_SEWAGE_WORKS");

                // Passing afterInsert: true selects GB_WW_ComplexLabel_AI. The four point classes
                // end up with both variants, each _TBL class gets only the _AI one, and
                // WW_PI_SECTION gets only the _AU one plus the two members registered below.
                AddComplexLabelRule(updateHelper, "WW_PO_MA_MANHOLE", afterInsert: true);
                AddComplexLabelRule(updateHelper, "WW_PO_SC_SPEC_CONSTR", afterInsert: true);
                AddComplexLabelRule(updateHelper, "WW_PO_SI_SEEPAGE_INST", afterInsert: true);
                AddComplexLabelRule(updateHelper, "WW_PO_SW_SEWAGE_WORKS", afterInsert: true);
                // The _TBL classes are resolved by name like any other class. If one is absent,
                // FeatureClassNotExistsException skips the remaining _TBL lines and both section
                // members.
                AddComplexLabelRule(updateHelper, "WW_PO_MA_MANHOLE_TBL", afterInsert: true);
                AddComplexLabelRule(updateHelper, "WW_PO_SC_SPEC_CONSTR_TBL", afterInsert: true);
                AddComplexLabelRule(updateHelper, "WW_PO_SI_SEEPAGE_INST_TBL", afterInsert: true);
                AddComplexLabelRule(updateHelper, "WW_PO_SW_SEWAGE_WORKS_TBL", afterInsert: true);

                // One instance supplies both section members here, whereas AddComplexLabelRule
                // creates a new GBWastewaterFRComplexLabels on every call.
                var gbWastewaterFRComplexLabels = new GBWastewaterFRComplexLabels();
                // The class is looked up through the indexer on each line rather than through
                // AddComplexLabelRule, so the helper's null-to-FeatureClassNotExistsException
                // check does not apply to these two registrations.
                updateHelper.AddFeatureRule(gbWastewaterFRComplexLabels.GB_WW_ComplexLabel_SectionBD, updateHelper.TBConnection.FeatureClasses["WW_PI_SECTION"]);
                updateHelper.AddFeatureRule(gbWastewaterFRComplexLabels.GB_WW_ComplexLabel_SectionAD, updateHelper.TBConnection.FeatureClasses["WW_PI_SECTION"]);
            }
            catch 
            {
            }

            #endregion

            // Plain OID rules on the widest class list in this file. The helper catches its own
            // exceptions, so a missing class there stops only the OID list and CreateRules
            // continues.
            AddAllOIDFeatureRules(updateHelper);
            
            // OID label rules on classes paired with their _TBL counterparts. Like the step above,
            // its failures are caught inside the helper.
            AddAllOIDLabelFeatureRules(updateHelper);

            // Node OID rules on five point classes. It runs after the plain OID step, and both
            // steps register on those five classes.
            AddAllNodeOIDFeatureRules(updateHelper);

            // The first step without any catch, either here or inside the helper. An exception
            // from it leaves CreateRules, and the user rules below are never registered.
            AddDateManipulationFeatureRules(updateHelper);

            // The last step. An exception here also propagates to the caller, but every earlier
            // group has already been attached by then.
            AddUserManipulationFeatureRules(updateHelper);

        }
        
        /// <summary>
        /// Adds the modification stamp rule to a fixed list of classes, then the creation stamp
        /// rule to the same classes, listed again in a slightly different order. When adding or
        /// removing a class, change both lists so the two stamps stay together.
        /// </summary>
        private static void AddDateManipulationFeatureRules(DocumentStructure updateHelper)
        {
            // The order is the order of registration. Nothing here catches, so if one call throws,
            // no later class gets a modification rule and no class at all gets a creation rule.
            AddDateModificationFeatureRules(updateHelper, "WW_WA_WS_SECTOR");
            AddDateModificationFeatureRules(updateHelper, "WW_WA_WS_HIERARCHY");
            AddDateModificationFeatureRules(updateHelper, "WW_WA_STREAM");
            AddDateModificationFeatureRules(updateHelper, "WW_WA_SHORE");
            AddDateModificationFeatureRules(updateHelper, "WW_WA_SECTION");
            AddDateModificationFeatureRules(updateHelper, "WW_WA_LAKE");
            AddDateModificationFeatureRules(updateHelper, "WW_WA_FISH_LADDER");
            AddDateModificationFeatureRules(updateHelper, "WW_WA_CO_WATERGATE");
            AddDateModificationFeatureRules(updateHelper, "WW_WA_CO_LOAD_BARRIER");
            AddDateModificationFeatureRules(updateHelper, "WW_WA_CO_FORD");
            AddDateModificationFeatureRules(updateHelper, "WW_WA_CO_DROP");
            AddDateModificationFeatureRules(updateHelper, "WW_WA_CO_CHUTE");
            AddDateModificationFeatureRules(updateHelper, "WW_WA_CO_BARRAGE");
            AddDateModificationFeatureRules(updateHelper, "WW_WA_CO_APERTURE");
            AddDateModificationFeatureRules(updateHelper, "WW_WA_CATCHMENT");
            AddDateModificationFeatureRules(updateHelper, "WW_WA_BED");
            AddDateModificationFeatureRules(updateHelper, "WW_WA_BATHING_AREA");
            AddDateModificationFeatureRules(updateHelper, "WW_WA_AQUIFER");
            // The WW_SI_ classes start here. WW_SI_SITE is the last of them in this list but sits
            // among the other WW_SI_ entries in the creation list. The two lists name the same
            // classes, only in a different order.
            AddDateModificationFeatureRules(updateHelper, "WW_SI_SOLIDS_RETENTION");
            AddDateModificationFeatureRules(updateHelper, "WW_SI_ELE_MECH_EQUIPMENT");
            AddDateModificationFeatureRules(updateHelper, "WW_SI_ELE_EQUIPMENT");
            AddDateModificationFeatureRules(updateHelper, "WW_SI_DW_DOWNSPOUT");
            AddDateModificationFeatureRules(updateHelper, "WW_SI_DW_CHANNEL");
            AddDateModificationFeatureRules(updateHelper, "WW_SI_CO_COVER");
            AddDateModificationFeatureRules(updateHelper, "WW_SI_CONTROL_CENTER");
            AddDateModificationFeatureRules(updateHelper, "WW_SI_CONST_PROFILE");
            AddDateModificationFeatureRules(updateHelper, "WW_SI_BW_SECURITY");
            AddDateModificationFeatureRules(updateHelper, "WW_SI_BASIN_EMPTYING");
            AddDateModificationFeatureRules(updateHelper, "WW_SI_BASIN_CLEANING");
            AddDateModificationFeatureRules(updateHelper, "WW_SI_ACCESS");
            AddDateModificationFeatureRules(updateHelper, "WW_SI_SITE");
            // The point-type WW_PO_ classes, followed by the pipe-type WW_PI_ classes, get the
            // same stamp rule as every other entry. Membership in this list is the only thing that
            // decides whether a class is stamped.
            AddDateModificationFeatureRules(updateHelper, "WW_PO_SW_SEWAGE_WORKS");
            AddDateModificationFeatureRules(updateHelper, "WW_PO_SI_SEEPAGE_INST");
            AddDateModificationFeatureRules(updateHelper, "WW_PO_SI_RETENTION_BODY");
            AddDateModificationFeatureRules(updateHelper, "WW_PO_SI_MECH_TREATMENT");
            AddDateModificationFeatureRules(updateHelper, "WW_PO_SE_SECTION_P");
            AddDateModificationFeatureRules(updateHelper, "WW_PO_SC_SPEC_CONSTR");
            AddDateModificationFeatureRules(updateHelper, "WW_PO_RE_RESTRICTOR");
            AddDateModificationFeatureRules(updateHelper, "WW_PO_OU_OUTFALL_WEIR");
            AddDateModificationFeatureRules(updateHelper, "WW_PO_OU_LEAPING");
            AddDateModificationFeatureRules(updateHelper, "WW_PO_OU_CONVEYING");
            AddDateModificationFeatureRules(updateHelper, "WW_PO_MA_MANHOLE");
            AddDateModificationFeatureRules(updateHelper, "WW_PO_FI_FITTING");
            AddDateModificationFeatureRules(updateHelper, "WW_PO_DI_DISCHARGE");
            AddDateModificationFeatureRules(updateHelper, "WW_PI_SEWER");
            AddDateModificationFeatureRules(updateHelper, "WW_PI_SECTION_PROFILE_GEO");
            AddDateModificationFeatureRules(updateHelper, "WW_PI_SECTION_PROFILE");
            AddDateModificationFeatureRules(updateHelper, "WW_PI_SECTION");
            // WW_ME_SERIES and WW_MI_MEASUREMENT_P appear in the opposite order in the creation
            // list. Since each call registers on a different class, the order matters only for
            // which classes are reached if a call throws.
            AddDateModificationFeatureRules(updateHelper, "WW_ME_SERIES");
            AddDateModificationFeatureRules(updateHelper, "WW_MI_MEASUREMENT_P");
            AddDateModificationFeatureRules(updateHelper, "WW_ME_RESULTS");
            AddDateModificationFeatureRules(updateHelper, "WW_ME_FACILITY");
            AddDateModificationFeatureRules(updateHelper, "WW_ME_FACILITY_HIERARCHY");
            AddDateModificationFeatureRules(updateHelper, "WW_ME_DEVICE");
            AddDateModificationFeatureRules(updateHelper, "WW_MA_MEASURE_PLAN");
            AddDateModificationFeatureRules(updateHelper, "WW_MA_MAINTENANCE");
            AddDateModificationFeatureRules(updateHelper, "WW_MA_IN_DA_SECTION");
            AddDateModificationFeatureRules(updateHelper, "WW_MA_IN_DA_MANHOLE");
            AddDateModificationFeatureRules(updateHelper, "WW_MA_IN_DATA_FILE");
            AddDateModificationFeatureRules(updateHelper, "WW_MA_IN_DATA_DEVICE");
            AddDateModificationFeatureRules(updateHelper, "WW_MA_CONNECTION");
            AddDateModificationFeatureRules(updateHelper, "WW_HY_RELATION");
            AddDateModificationFeatureRules(updateHelper, "WW_HY_GEOMETRY");
            AddDateModificationFeatureRules(updateHelper, "WW_HA_SUBSTANCE");
            AddDateModificationFeatureRules(updateHelper, "WW_HA_HAZARD_SOURCE");
            AddDateModificationFeatureRules(updateHelper, "WW_HA_ACCIDENT");
            // The drainage-area, connection and administrative classes make up the rest of the
            // list, ending with WW_AD_CANTON, which also ends the creation list.
            AddDateModificationFeatureRules(updateHelper, "WW_DA_RUNOFF_PARAMETER");
            AddDateModificationFeatureRules(updateHelper, "WW_DA_DRAIN_AREA");
            AddDateModificationFeatureRules(updateHelper, "WW_CN_RESERVOIR");
            AddDateModificationFeatureRules(updateHelper, "WW_CN_INDIVIDUAL_AREA");
            AddDateModificationFeatureRules(updateHelper, "WW_CN_FOUNTAIN");
            AddDateModificationFeatureRules(updateHelper, "WW_CN_BUILDING");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_WA_PROTECT_AREA");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_SEEPAGE_AREA");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_PLANNING_AREA");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_OU_HY_HYDRAULIC");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_OU_HQ_RELATION");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_OU_CHARACTER");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_MUTATION");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_MUNICIPALITY");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_LOCATION");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_LOCALITY");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_GW_PROTECT_ZONE");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_GW_PROTECT_AREA");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_DRAINAGE_SYSTEM");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_CO_SP_SLIME_TR");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_CO_SP_SEWAGE_TR");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_CO_SP_ENERGY_USE");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_CO_SEWAGE_PLANT");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_CO_PRIVATE");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_CO_DEPARTMENT");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_CO_COOPERATIVE");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_CO_ASSOCIATION");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_CONTACT");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_CONTACT_HIERARCHY");
            AddDateModificationFeatureRules(updateHelper, "WW_AD_CANTON");

            // The creation stamps start here. They run only after all modification stamps, so any
            // throw in the list above means no class gets a creation rule.
            AddDateCreationFeatureRules(updateHelper, "WW_WA_WS_SECTOR");
            AddDateCreationFeatureRules(updateHelper, "WW_WA_WS_HIERARCHY");
            AddDateCreationFeatureRules(updateHelper, "WW_WA_STREAM");
            AddDateCreationFeatureRules(updateHelper, "WW_WA_SHORE");
            AddDateCreationFeatureRules(updateHelper, "WW_WA_SECTION");
            AddDateCreationFeatureRules(updateHelper, "WW_WA_LAKE");
            AddDateCreationFeatureRules(updateHelper, "WW_WA_FISH_LADDER");
            AddDateCreationFeatureRules(updateHelper, "WW_WA_CO_WATERGATE");
            AddDateCreationFeatureRules(updateHelper, "WW_WA_CO_LOAD_BARRIER");
            AddDateCreationFeatureRules(updateHelper, "WW_WA_CO_FORD");
            AddDateCreationFeatureRules(updateHelper, "WW_WA_CO_DROP");
            AddDateCreationFeatureRules(updateHelper, "WW_WA_CO_CHUTE");
            AddDateCreationFeatureRules(updateHelper, "WW_WA_CO_BARRAGE");
            AddDateCreationFeatureRules(updateHelper, "WW_WA_CO_APERTURE");
            AddDateCreationFeatureRules(updateHelper, "WW_WA_CATCHMENT");
            AddDateCreationFeatureRules(updateHelper, "WW_WA_BED");
            AddDateCreationFeatureRules(updateHelper, "WW_WA_BATHING_AREA");
            AddDateCreationFeatureRules(updateHelper, "WW_WA_AQUIFER");
            AddDateCreationFeatureRules(updateHelper, "WW_SI_SOLIDS_RETENTION");
            // WW_SI_SITE is placed here, right after WW_SI_SOLIDS_RETENTION, rather than at the
            // end of the WW_SI_ group as in the modification list.
            AddDateCreationFeatureRules(updateHelper, "WW_SI_SITE");
            AddDateCreationFeatureRules(updateHelper, "WW_SI_ELE_MECH_EQUIPMENT");
            AddDateCreationFeatureRules(updateHelper, "WW_SI_ELE_EQUIPMENT");
            AddDateCreationFeatureRules(updateHelper, "WW_SI_DW_DOWNSPOUT");
            AddDateCreationFeatureRules(updateHelper, "WW_SI_DW_CHANNEL");
            AddDateCreationFeatureRules(updateHelper, "WW_SI_CO_COVER");
            AddDateCreationFeatureRules(updateHelper, "WW_SI_CONTROL_CENTER");
            AddDateCreationFeatureRules(updateHelper, "WW_SI_CONST_PROFILE");
            AddDateCreationFeatureRules(updateHelper, "WW_SI_BW_SECURITY");
            AddDateCreationFeatureRules(updateHelper, "WW_SI_BASIN_EMPTYING");
            AddDateCreationFeatureRules(updateHelper, "WW_SI_BASIN_CLEANING");
            AddDateCreationFeatureRules(updateHelper, "WW_SI_ACCESS");
            AddDateCreationFeatureRules(updateHelper, "WW_PO_SW_SEWAGE_WORKS");
            AddDateCreationFeatureRules(updateHelper, "WW_PO_SI_SEEPAGE_INST");
            AddDateCreationFeatureRules(updateHelper, "WW_PO_SI_RETENTION_BODY");
            AddDateCreationFeatureRules(updateHelper, "WW_PO_SI_MECH_TREATMENT");
            AddDateCreationFeatureRules(updateHelper, "WW_PO_SE_SECTION_P");
            AddDateCreationFeatureRules(updateHelper, "WW_PO_SC_SPEC_CONSTR");
            AddDateCreationFeatureRules(updateHelper, "WW_PO_RE_RESTRICTOR");
            AddDateCreationFeatureRules(updateHelper, "WW_PO_OU_OUTFALL_WEIR");
            AddDateCreationFeatureRules(updateHelper, "WW_PO_OU_LEAPING");
            AddDateCreationFeatureRules(updateHelper, "WW_PO_OU_CONVEYING");
            AddDateCreationFeatureRules(updateHelper, "WW_PO_MA_MANHOLE");
            AddDateCreationFeatureRules(updateHelper, "WW_PO_FI_FITTING");
            AddDateCreationFeatureRules(updateHelper, "WW_PO_DI_DISCHARGE");
            AddDateCreationFeatureRules(updateHelper, "WW_PI_SEWER");
            AddDateCreationFeatureRules(updateHelper, "WW_PI_SECTION_PROFILE_GEO");
            AddDateCreationFeatureRules(updateHelper, "WW_PI_SECTION_PROFILE");
            // WW_PI_SECTION gets a creation stamp here. It gets no stamp rule of this kind from
            // CreateRules directly; its wastewater and label rules come from the earlier blocks.
            AddDateCreationFeatureRules(updateHelper, "WW_PI_SECTION");
            AddDateCreationFeatureRules(updateHelper, "WW_MI_MEASUREMENT_P");
            AddDateCreationFeatureRules(updateHelper, "WW_ME_SERIES");
            AddDateCreationFeatureRules(updateHelper, "WW_ME_RESULTS");
            AddDateCreationFeatureRules(updateHelper, "WW_ME_FACILITY_HIERARCHY");
            AddDateCreationFeatureRules(updateHelper, "WW_ME_FACILITY");
            AddDateCreationFeatureRules(updateHelper, "WW_ME_DEVICE");
            AddDateCreationFeatureRules(updateHelper, "WW_MA_MEASURE_PLAN");
            AddDateCreationFeatureRules(updateHelper, "WW_MA_MAINTENANCE");
            AddDateCreationFeatureRules(updateHelper, "WW_MA_IN_DA_SECTION");
            AddDateCreationFeatureRules(updateHelper, "WW_MA_IN_DA_MANHOLE");
            AddDateCreationFeatureRules(updateHelper, "WW_MA_IN_DATA_FILE");
            AddDateCreationFeatureRules(updateHelper, "WW_MA_IN_DATA_DEVICE");
            AddDateCreationFeatureRules(updateHelper, "WW_MA_CONNECTION");
            AddDateCreationFeatureRules(updateHelper, "WW_HY_RELATION");
            AddDateCreationFeatureRules(updateHelper, "WW_HY_GEOMETRY");
            AddDateCreationFeatureRules(updateHelper, "WW_HA_SUBSTANCE");
            AddDateCreationFeatureRules(updateHelper, "WW_HA_HAZARD_SOURCE");
            AddDateCreationFeatureRules(updateHelper, "WW_HA_ACCIDENT");
            AddDateCreationFeatureRules(updateHelper, "WW_DA_RUNOFF_PARAMETER");
            AddDateCreationFeatureRules(updateHelper, "WW_DA_DRAIN_AREA");
            AddDateCreationFeatureRules(updateHelper, "WW_CN_RESERVOIR");
            AddDateCreationFeatureRules(updateHelper, "WW_CN_INDIVIDUAL_AREA");
            AddDateCreationFeatureRules(updateHelper, "WW_CN_FOUNTAIN");
            AddDateCreationFeatureRules(updateHelper, "WW_CN_BUILDING");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_WA_PROTECT_AREA");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_SEEPAGE_AREA");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_PLANNING_AREA");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_OU_HY_HYDRAULIC");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_OU_HQ_RELATION");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_OU_CHARACTER");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_MUTATION");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_MUNICIPALITY");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_LOCATION");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_LOCALITY");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_GW_PROTECT_ZONE");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_GW_PROTECT_AREA");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_DRAINAGE_SYSTEM");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_CO_SP_SLIME_TR");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_CO_SP_SEWAGE_TR");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_CO_SP_ENERGY_USE");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_CO_SEWAGE_PLANT");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_CO_PRIVATE");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_CO_DEPARTMENT");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_CO_COOPERATIVE");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_CO_ASSOCIATION");
            // WW_AD_CONTACT_HIERARCHY and WW_AD_CONTACT appear in the reverse of their
            // modification-list order. Each still gets exactly one call in each list.
            AddDateCreationFeatureRules(updateHelper, "WW_AD_CONTACT_HIERARCHY");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_CONTACT");
            AddDateCreationFeatureRules(updateHelper, "WW_AD_CANTON");
        }

        /// <summary>
        /// Builds a new DateCreationFeatureRule for each class and registers its
        /// GB_Insert_DateCreation_BI member. The class is resolved through GetFeatureClass rather
        /// than the indexer-and-null-check used by the wastewater and label helpers, so no
        /// FeatureClassNotExistsException is thrown in this method.
        /// </summary>
        private static void AddDateCreationFeatureRules(DocumentStructure updateHelper, string featureClassName)
        {
            var featureClass = updateHelper.GetFeatureClass(featureClassName);

            // A separate instance per class means the registered member is taken from that class's
            // own object, not from one shared across the list.
            var dateCreationFeatureRule = new DateCreationFeatureRule();

            updateHelper.AddFeatureRule(dateCreationFeatureRule.GB_Insert_DateCreation_BI, featureClass);

        }

        /// <summary>
        /// Same shape as the creation helper, but the registered member is
        /// GB_Insert_DateModified_BIBU of a new DateModificationFeatureRule.
        /// </summary>
        private static void AddDateModificationFeatureRules(DocumentStructure updateHelper, string featureClassName)
        {
            var featureClass = updateHelper.GetFeatureClass(featureClassName);

            var dateModificationFeatureRule = new DateModificationFeatureRule();

            updateHelper.AddFeatureRule(dateModificationFeatureRule.GB_Insert_DateModified_BIBU, featureClass);
        }

        /// <summary>
        /// Pairs a creation and a modification user rule for each class. This list is separate from
        /// the date lists. It includes classes such as WW_AD_FILES, WW_MI_IMAGES and WW_SI_TOILET
        /// that get no date rules, and leaves out the WW_WA_CO_ classes that do get them. Adding a
        /// class to the date lists does not add it here.
        /// </summary>
        private static void AddUserManipulationFeatureRules(DocumentStructure updateHelper)
        {
            // For each class, the creation rule is registered before the modification rule. With
            // no catch anywhere in this chain, a throw after the creation call leaves that class
            // with only the creation rule.
            AddUserCreationFeatureRules(updateHelper, "WW_AD_CONTACT");
            AddUserModificationFeatureRules(updateHelper, "WW_AD_CONTACT");

            AddUserCreationFeatureRules(updateHelper, "WW_AD_DRAINAGE_SYSTEM");
            AddUserModificationFeatureRules(updateHelper, "WW_AD_DRAINAGE_SYSTEM");

            // WW_AD_FILES gets user stamps but no date stamps. In the OID list it is registered
            // last.
            AddUserCreationFeatureRules(updateHelper, "WW_AD_FILES");
            AddUserModificationFeatureRules(updateHelper, "WW_AD_FILES");

            AddUserCreationFeatureRules(updateHelper, "WW_AD_GW_PROTECT_AREA");
            AddUserModificationFeatureRules(updateHelper, "WW_AD_GW_PROTECT_AREA");

            AddUserCreationFeatureRules(updateHelper, "WW_AD_GW_PROTECT_ZONE");
            AddUserModificationFeatureRules(updateHelper, "WW_AD_GW_PROTECT_ZONE");

            AddUserCreationFeatureRules(updateHelper, "WW_AD_LOCALITY");
            AddUserModificationFeatureRules(updateHelper, "WW_AD_LOCALITY");

            AddUserCreationFeatureRules(updateHelper, "WW_AD_LOCATION");
            AddUserModificationFeatureRules(updateHelper, "WW_AD_LOCATION");

            AddUserCreationFeatureRules(updateHelper, "WW_AD_MUTATION");
            AddUserModificationFeatureRules(updateHelper, "WW_AD_MUTATION");

            AddUserCreationFeatureRules(updateHelper, "WW_AD_OU_CHARACTER");
            AddUserModificationFeatureRules(updateHelper, "WW_AD_OU_CHARACTER");

            AddUserCreationFeatureRules(updateHelper, "WW_AD_PLANNING_AREA");
            AddUserModificationFeatureRules(updateHelper, "WW_AD_PLANNING_AREA");

            AddUserCreationFeatureRules(updateHelper, "WW_AD_SEEPAGE_AREA");
            AddUserModificationFeatureRules(updateHelper, "WW_AD_SEEPAGE_AREA");

            AddUserCreationFeatureRules(updateHelper, "WW_AD_WA_PROTECT_AREA");
            AddUserModificationFeatureRules(updateHelper, "WW_AD_WA_PROTECT_AREA");

            AddUserCreationFeatureRules(updateHelper, "WW_CN_BUILDING");
            AddUserModificationFeatureRules(updateHelper, "WW_CN_BUILDING");

            AddUserCreationFeatureRules(updateHelper, "WW_CN_FOUNTAIN");
            AddUserModificationFeatureRules(updateHelper, "WW_CN_FOUNTAIN");

            AddUserCreationFeatureRules(updateHelper, "WW_CN_INDIVIDUAL_AREA");
            AddUserModificationFeatureRules(updateHelper, "WW_CN_INDIVIDUAL_AREA");

            AddUserCreationFeatureRules(updateHelper, "WW_CN_RESERVOIR");
            AddUserModificationFeatureRules(updateHelper, "WW_CN_RESERVOIR");

            AddUserCreationFeatureRules(updateHelper, "WW_DA_DRAIN_AREA");
            AddUserModificationFeatureRules(updateHelper, "WW_DA_DRAIN_AREA");

            // WW_DA_TOTAL_DRAIN_AREA, WW_DI_CONNECTION and WW_DI_DISPOSAL appear in this list and
            // in the OID list, but in neither date list.
            AddUserCreationFeatureRules(updateHelper, "WW_DA_TOTAL_DRAIN_AREA");
            AddUserModificationFeatureRules(updateHelper, "WW_DA_TOTAL_DRAIN_AREA");

            AddUserCreationFeatureRules(updateHelper, "WW_DI_CONNECTION");
            AddUserModificationFeatureRules(updateHelper, "WW_DI_CONNECTION");

            AddUserCreationFeatureRules(updateHelper, "WW_DI_DISPOSAL");
            AddUserModificationFeatureRules(updateHelper, "WW_DI_DISPOSAL");

            AddUserCreationFeatureRules(updateHelper, "WW_HA_ACCIDENT");
            AddUserModificationFeatureRules(updateHelper, "WW_HA_ACCIDENT");

            AddUserCreationFeatureRules(updateHelper, "WW_HA_HAZARD_SOURCE");
            AddUserModificationFeatureRules(updateHelper, "WW_HA_HAZARD_SOURCE");

            AddUserCreationFeatureRules(updateHelper, "WW_HY_GEOMETRY");
            AddUserModificationFeatureRules(updateHelper, "WW_HY_GEOMETRY");

            AddUserCreationFeatureRules(updateHelper, "WW_HY_RELATION");
            AddUserModificationFeatureRules(updateHelper, "WW_HY_RELATION");

            // WW_MA_BIO_ECO_ASSESSMENT, WW_MA_IMPORT and WW_MA_MANHOLE_CONDITION get user stamps
            // without matching date stamps. WW_MA_MANHOLE_CONDITION is also absent from the OID
            // list.
            AddUserCreationFeatureRules(updateHelper, "WW_MA_BIO_ECO_ASSESSMENT");
            AddUserModificationFeatureRules(updateHelper, "WW_MA_BIO_ECO_ASSESSMENT");

            AddUserCreationFeatureRules(updateHelper, "WW_MA_CONNECTION");
            AddUserModificationFeatureRules(updateHelper, "WW_MA_CONNECTION");

            AddUserCreationFeatureRules(updateHelper, "WW_MA_IMPORT");
            AddUserModificationFeatureRules(updateHelper, "WW_MA_IMPORT");

            AddUserCreationFeatureRules(updateHelper, "WW_MA_IN_DATA_DEVICE");
            AddUserModificationFeatureRules(updateHelper, "WW_MA_IN_DATA_DEVICE");

            AddUserCreationFeatureRules(updateHelper, "WW_MA_MAINTENANCE");
            AddUserModificationFeatureRules(updateHelper, "WW_MA_MAINTENANCE");

            AddUserCreationFeatureRules(updateHelper, "WW_MA_MANHOLE_CONDITION");
            AddUserModificationFeatureRules(updateHelper, "WW_MA_MANHOLE_CONDITION");

            AddUserCreationFeatureRules(updateHelper, "WW_MA_MEASURE_PLAN");
            AddUserModificationFeatureRules(updateHelper, "WW_MA_MEASURE_PLAN");

            AddUserCreationFeatureRules(updateHelper, "WW_ME_DEVICE");
            AddUserModificationFeatureRules(updateHelper, "WW_ME_DEVICE");

            AddUserCreationFeatureRules(updateHelper, "WW_ME_FACILITY");
            AddUserModificationFeatureRules(updateHelper, "WW_ME_FACILITY");

            AddUserCreationFeatureRules(updateHelper, "WW_ME_RESULTS");
            AddUserModificationFeatureRules(updateHelper, "WW_ME_RESULTS");

            AddUserCreationFeatureRules(updateHelper, "WW_ME_SERIES");
            AddUserModificationFeatureRules(updateHelper, "WW_ME_SERIES");

            // WW_MI_IMAGES appears only in this list among all the lists in this file, so user
            // stamps are the only rules this file registers on it.
            AddUserCreationFeatureRules(updateHelper, "WW_MI_IMAGES");
            AddUserModificationFeatureRules(updateHelper, "WW_MI_IMAGES");

            AddUserCreationFeatureRules(updateHelper, "WW_MI_MEASUREMENT_P");
            AddUserModificationFeatureRules(updateHelper, "WW_MI_MEASUREMENT_P");

            // WW_PI_SECTION gets user stamps as well as the wastewater, label and date rules
            // registered elsewhere. Removing it from one list leaves the others in place.
            AddUserCreationFeatureRules(updateHelper, "WW_PI_SECTION");
            AddUserModificationFeatureRules(updateHelper, "WW_PI_SECTION");

            AddUserCreationFeatureRules(updateHelper, "WW_PI_SECTION_PROFILE");
            AddUserModificationFeatureRules(updateHelper, "WW_PI_SECTION_PROFILE");

            AddUserCreationFeatureRules(updateHelper, "WW_PI_SEWER");
            AddUserModificationFeatureRules(updateHelper, "WW_PI_SEWER");

            AddUserCreationFeatureRules(updateHelper, "WW_PO_DI_DISCHARGE");
            AddUserModificationFeatureRules(updateHelper, "WW_PO_DI_DISCHARGE");

            AddUserCreationFeatureRules(updateHelper, "WW_PO_FI_FITTING");
            AddUserModificationFeatureRules(updateHelper, "WW_PO_FI_FITTING");

            AddUserCreationFeatureRules(updateHelper, "WW_PO_MA_MANHOLE");
            AddUserModificationFeatureRules(updateHelper, "WW_PO_MA_MANHOLE");

            AddUserCreationFeatureRules(updateHelper, "WW_PO_OU_CONVEYING");
            AddUserModificationFeatureRules(updateHelper, "WW_PO_OU_CONVEYING");

            AddUserCreationFeatureRules(updateHelper, "WW_PO_OU_LEAPING");
            AddUserModificationFeatureRules(updateHelper, "WW_PO_OU_LEAPING");

            AddUserCreationFeatureRules(updateHelper, "WW_PO_OU_OUTFALL_WEIR");
            AddUserModificationFeatureRules(updateHelper, "WW_PO_OU_OUTFALL_WEIR");

            AddUserCreationFeatureRules(updateHelper, "WW_PO_RE_RESTRICTOR");
            AddUserModificationFeatureRules(updateHelper, "WW_PO_RE_RESTRICTOR");

            AddUserCreationFeatureRules(updateHelper, "WW_PO_SC_SPEC_CONSTR");
            AddUserModificationFeatureRules(updateHelper, "WW_PO_SC_SPEC_CONSTR");

            AddUserCreationFeatureRules(updateHelper, "WW_PO_SE_SECTION_P");
            AddUserModificationFeatureRules(updateHelper, "WW_PO_SE_SECTION_P");

            AddUserCreationFeatureRules(updateHelper, "WW_PO_SI_MECH_TREATMENT");
            AddUserModificationFeatureRules(updateHelper, "WW_PO_SI_MECH_TREATMENT");

            AddUserCreationFeatureRules(updateHelper, "WW_PO_SI_RETENTION_BODY");
            AddUserModificationFeatureRules(updateHelper, "WW_PO_SI_RETENTION_BODY");

            AddUserCreationFeatureRules(updateHelper, "WW_PO_SI_SEEPAGE_INST");
            AddUserModificationFeatureRules(updateHelper, "WW_PO_SI_SEEPAGE_INST");

            AddUserCreationFeatureRules(updateHelper, "WW_PO_SW_SEWAGE_WORKS");
            AddUserModificationFeatureRules(updateHelper, "WW_PO_SW_SEWAGE_WORKS");

            AddUserCreationFeatureRules(updateHelper, "WW_SI_ACCESS");
            AddUserModificationFeatureRules(updateHelper, "WW_SI_ACCESS");

            AddUserCreationFeatureRules(updateHelper, "WW_SI_BASIN_CLEANING");
            AddUserModificationFeatureRules(updateHelper, "WW_SI_BASIN_CLEANING");

            AddUserCreationFeatureRules(updateHelper, "WW_SI_BASIN_EMPTYING");
            AddUserModificationFeatureRules(updateHelper, "WW_SI_BASIN_EMPTYING");

            AddUserCreationFeatureRules(updateHelper, "WW_SI_BW_SECURITY");
            AddUserModificationFeatureRules(updateHelper, "WW_SI_BW_SECURITY");

            AddUserCreationFeatureRules(updateHelper, "WW_SI_CO_COVER");
            AddUserModificationFeatureRules(updateHelper, "WW_SI_CO_COVER");

            AddUserCreationFeatureRules(updateHelper, "WW_SI_CONST_PROFILE");
            AddUserModificationFeatureRules(updateHelper, "WW_SI_CONST_PROFILE");

            AddUserCreationFeatureRules(updateHelper, "WW_SI_CONTROL_CENTER");
            AddUserModificationFeatureRules(updateHelper, "WW_SI_CONTROL_CENTER");

            AddUserCreationFeatureRules(updateHelper, "WW_SI_DW_CHANNEL");
            AddUserModificationFeatureRules(updateHelper, "WW_SI_DW_CHANNEL");

            AddUserCreationFeatureRules(updateHelper, "WW_SI_DW_DOWNSPOUT");
            AddUserModificationFeatureRules(updateHelper, "WW_SI_DW_DOWNSPOUT");

            AddUserCreationFeatureRules(updateHelper, "WW_SI_ELE_EQUIPMENT");
            AddUserModificationFeatureRules(updateHelper, "WW_SI_ELE_EQUIPMENT");

            AddUserCreationFeatureRules(updateHelper, "WW_SI_ELE_MECH_EQUIPMENT");
            AddUserModificationFeatureRules(updateHelper, "WW_SI_ELE_MECH_EQUIPMENT");

            // WW_SI_FLUSH_NOZZLE, WW_SI_MASTER_DATA and WW_SI_TOILET get user stamps and OID rules
            // but no date stamps.
            AddUserCreationFeatureRules(updateHelper, "WW_SI_FLUSH_NOZZLE");
            AddUserModificationFeatureRules(updateHelper, "WW_SI_FLUSH_NOZZLE");

            AddUserCreationFeatureRules(updateHelper, "WW_SI_MASTER_DATA");
            AddUserModificationFeatureRules(updateHelper, "WW_SI_MASTER_DATA");

            AddUserCreationFeatureRules(updateHelper, "WW_SI_SITE");
            AddUserModificationFeatureRules(updateHelper, "WW_SI_SITE");

            AddUserCreationFeatureRules(updateHelper, "WW_SI_SOLIDS_RETENTION");
            AddUserModificationFeatureRules(updateHelper, "WW_SI_SOLIDS_RETENTION");

            AddUserCreationFeatureRules(updateHelper, "WW_SI_TOILET");
            AddUserModificationFeatureRules(updateHelper, "WW_SI_TOILET");

            // The WW_WA_ block ends the list. It covers the water-body classes but none of the
            // WW_WA_CO_ classes or WW_WA_FISH_LADDER, which the date lists do include.
            AddUserCreationFeatureRules(updateHelper, "WW_WA_AQUIFER");
            AddUserModificationFeatureRules(updateHelper, "WW_WA_AQUIFER");

            AddUserCreationFeatureRules(updateHelper, "WW_WA_BATHING_AREA");
            AddUserModificationFeatureRules(updateHelper, "WW_WA_BATHING_AREA");

            AddUserCreationFeatureRules(updateHelper, "WW_WA_BED");
            AddUserModificationFeatureRules(updateHelper, "WW_WA_BED");

            AddUserCreationFeatureRules(updateHelper, "WW_WA_CATCHMENT");
            AddUserModificationFeatureRules(updateHelper, "WW_WA_CATCHMENT");

            AddUserCreationFeatureRules(updateHelper, "WW_WA_LAKE");
            AddUserModificationFeatureRules(updateHelper, "WW_WA_LAKE");

            AddUserCreationFeatureRules(updateHelper, "WW_WA_SECTION");
            AddUserModificationFeatureRules(updateHelper, "WW_WA_SECTION");

            AddUserCreationFeatureRules(updateHelper, "WW_WA_SHORE");
            AddUserModificationFeatureRules(updateHelper, "WW_WA_SHORE");

            AddUserCreationFeatureRules(updateHelper, "WW_WA_STREAM");
            AddUserModificationFeatureRules(updateHelper, "WW_WA_STREAM");

            AddUserCreationFeatureRules(updateHelper, "WW_WA_WS_HIERARCHY");
            AddUserModificationFeatureRules(updateHelper, "WW_WA_WS_HIERARCHY");

            AddUserCreationFeatureRules(updateHelper, "WW_WA_WS_SECTOR");
            AddUserModificationFeatureRules(updateHelper, "WW_WA_WS_SECTOR");
        }

        /// <summary>
        /// Same shape as the date helpers: a new UserCreationFeatureRule per class, with its
        /// GB_Insert_UserCreation_BI member registered on the class from GetFeatureClass.
        /// </summary>
        private static void AddUserCreationFeatureRules(DocumentStructure updateHelper, string featureClassName)
        {
            var featureClass = updateHelper.GetFeatureClass(featureClassName);

            var userCreationFeatureRule = new UserCreationFeatureRule();

            updateHelper.AddFeatureRule(userCreationFeatureRule.GB_Insert_UserCreation_BI, featureClass);
        }

        /// <summary>
        /// Registers GB_Insert_UserModification_BIBU from a new UserModificationFeatureRule. It is
        /// always called right after the creation helper for the same class.
        /// </summary>
        private static void AddUserModificationFeatureRules(DocumentStructure updateHelper, string featureClassName)
        {
            var featureClass = updateHelper.GetFeatureClass(featureClassName);

            var userModificationFeatureRule = new UserModificationFeatureRule();

            updateHelper.AddFeatureRule(userModificationFeatureRule.GB_Insert_UserModification_BIBU, featureClass);
        }

        /// <summary>
        /// Registers the plain OID rule on the widest class list in this file, including names with
        /// _L, _P, _A and _CO suffixes, the WW_GEN_ classes and the base WW_LINE and WW_POINT
        /// classes. One try block covers the whole list, so the first class that throws stops every
        /// class after it, and the empty catch hides which one it was.
        /// </summary>
        private static void AddAllOIDFeatureRules(DocumentStructure updateHelper)
        {
              try
              {
                  // Each call resolves its class through GetFeatureClass. Whatever that method
                  // does for an unknown name is the only check here, since AddCreateOIDRule does
                  // no validation of its own.
                  AddCreateOIDRule(updateHelper, "WW_AD_CANTON");
                  AddCreateOIDRule(updateHelper, "WW_AD_CANTON_L");
                  AddCreateOIDRule(updateHelper, "WW_AD_CO_ASSOCIATION");
                  AddCreateOIDRule(updateHelper, "WW_AD_CO_COOPERATIVE");
                  AddCreateOIDRule(updateHelper, "WW_AD_CO_DEPARTMENT");
                  AddCreateOIDRule(updateHelper, "WW_AD_CONTACT");
                  AddCreateOIDRule(updateHelper, "WW_AD_CONTACT_HIERARCHY");
                  AddCreateOIDRule(updateHelper, "WW_AD_CO_PRIVATE");
                  AddCreateOIDRule(updateHelper, "WW_AD_CO_SEWAGE_PLANT");
                  AddCreateOIDRule(updateHelper, "WW_AD_CO_SP_AREA");
                  AddCreateOIDRule(updateHelper, "WW_AD_CO_SP_ENERGY_USE");
                  AddCreateOIDRule(updateHelper, "WW_AD_CO_SP_POS");
                  AddCreateOIDRule(updateHelper, "WW_AD_CO_SP_SEWAGE_TR");
                  AddCreateOIDRule(updateHelper, "WW_AD_CO_SP_SLIME_TR");
                  AddCreateOIDRule(updateHelper, "WW_AD_DRAINAGE_SYSTEM");
                  AddCreateOIDRule(updateHelper, "WW_AD_GW_PROTECT_AREA");
                  AddCreateOIDRule(updateHelper, "WW_AD_GW_PROTECT_ZONE");
                  AddCreateOIDRule(updateHelper, "WW_AD_LOCALITY");
                  AddCreateOIDRule(updateHelper, "WW_AD_LOCATION");
                  AddCreateOIDRule(updateHelper, "WW_AD_MUNICIPALITY");
                  AddCreateOIDRule(updateHelper, "WW_AD_MUNICIPALITY_L");
                  AddCreateOIDRule(updateHelper, "WW_AD_MUTATION");
                  AddCreateOIDRule(updateHelper, "WW_AD_OU_CHARACTER");
                  AddCreateOIDRule(updateHelper, "WW_AD_OU_HQ_RELATION");
                  AddCreateOIDRule(updateHelper, "WW_AD_OU_HY_HYDRAULIC");
                  AddCreateOIDRule(updateHelper, "WW_AD_PLANNING_AREA");
                  AddCreateOIDRule(updateHelper, "WW_AD_PLANNING_AREA_L");
                  AddCreateOIDRule(updateHelper, "WW_AD_SEEPAGE_AREA");
                  AddCreateOIDRule(updateHelper, "WW_AD_SEEPAGE_AREA_L");
                  AddCreateOIDRule(updateHelper, "WW_AD_WA_PROTECT_AREA");
                  AddCreateOIDRule(updateHelper, "WW_CN_BUILDING");
                  AddCreateOIDRule(updateHelper, "WW_CN_BUILDING_P");
                  AddCreateOIDRule(updateHelper, "WW_CN_FOUNTAIN");
                  AddCreateOIDRule(updateHelper, "WW_CN_INDIVIDUAL_AREA");
                  AddCreateOIDRule(updateHelper, "WW_CN_RESERVOIR");
                  AddCreateOIDRule(updateHelper, "WW_DA_DRAIN_AREA");
                  AddCreateOIDRule(updateHelper, "WW_DA_RUNOFF_PARAMETER");
                  AddCreateOIDRule(updateHelper, "WW_DA_TOTAL_DRAIN_AREA");
                  // The WW_DI_ classes, including the building-group entries, appear in this list;
                  // most of them get no other rule in this file.
                  AddCreateOIDRule(updateHelper, "WW_DI_BG_BAUGWR");
                  AddCreateOIDRule(updateHelper, "WW_DI_BG_CONNECTION");
                  AddCreateOIDRule(updateHelper, "WW_DI_BUILDING_GROUP");
                  AddCreateOIDRule(updateHelper, "WW_DI_CONNECTION");
                  AddCreateOIDRule(updateHelper, "WW_DI_DISPOSAL");
                  AddCreateOIDRule(updateHelper, "WW_DI_FARM");
                  // The eight WW_GEN_ names appear in no other list in this file, so the OID rule
                  // is the only rule registered on them here.
                  AddCreateOIDRule(updateHelper, "WW_GEN_UP_A");
                  AddCreateOIDRule(updateHelper, "WW_GEN_UP_CO");
                  AddCreateOIDRule(updateHelper, "WW_GEN_UP_L");
                  AddCreateOIDRule(updateHelper, "WW_GEN_UP_P");
                  AddCreateOIDRule(updateHelper, "WW_GEN_WP_A");
                  AddCreateOIDRule(updateHelper, "WW_GEN_WP_CO");
                  AddCreateOIDRule(updateHelper, "WW_GEN_WP_L");
                  AddCreateOIDRule(updateHelper, "WW_GEN_WP_P");
                  AddCreateOIDRule(updateHelper, "WW_HA_ACCIDENT");
                  AddCreateOIDRule(updateHelper, "WW_HA_HAZARD_SOURCE");
                  AddCreateOIDRule(updateHelper, "WW_HA_SUBSTANCE");
                  AddCreateOIDRule(updateHelper, "WW_HY_GEOMETRY");
                  AddCreateOIDRule(updateHelper, "WW_HY_RELATION");
                  // WW_LINE and WW_POINT get the OID rule here in addition to the core and
                  // wastewater rules attached earlier in CreateRules.
                  AddCreateOIDRule(updateHelper, "WW_LINE");
                  AddCreateOIDRule(updateHelper, "WW_MA_BIO_ECO_ASSESSMENT");
                  AddCreateOIDRule(updateHelper, "WW_MA_CONNECTION");
                  AddCreateOIDRule(updateHelper, "WW_MA_IMPORT");
                  AddCreateOIDRule(updateHelper, "WW_MA_IN_DA_MANHOLE");
                  AddCreateOIDRule(updateHelper, "WW_MA_IN_DA_SECTION");
                  AddCreateOIDRule(updateHelper, "WW_MA_IN_DATA_DEVICE");
                  AddCreateOIDRule(updateHelper, "WW_MA_IN_DATA_FILE");
                  AddCreateOIDRule(updateHelper, "WW_MA_MAINTENANCE");
                  AddCreateOIDRule(updateHelper, "WW_MA_MEASURE_PLAN");
                  AddCreateOIDRule(updateHelper, "WW_MA_MEASURE_PLAN_A");
                  AddCreateOIDRule(updateHelper, "WW_MA_MEASURE_PLAN_L");
                  AddCreateOIDRule(updateHelper, "WW_MA_MEASURE_PLAN_P");
                  AddCreateOIDRule(updateHelper, "WW_ME_DEVICE");
                  AddCreateOIDRule(updateHelper, "WW_ME_FACILITY");
                  AddCreateOIDRule(updateHelper, "WW_ME_FACILITY_HIERARCHY");
                  AddCreateOIDRule(updateHelper, "WW_ME_RESULTS");
                  AddCreateOIDRule(updateHelper, "WW_ME_SERIES");
                  AddCreateOIDRule(updateHelper, "WW_MI_MEASUREMENT_P");
                  AddCreateOIDRule(updateHelper, "WW_PI_SECTION");
                  AddCreateOIDRule(updateHelper, "WW_PI_SECTION_PROFILE");
                  AddCreateOIDRule(updateHelper, "WW_PI_SECTION_PROFILE_GEO");
                  AddCreateOIDRule(updateHelper, "WW_PI_SEWER");
                  AddCreateOIDRule(updateHelper, "WW_PO_DI_DISCHARGE");
                  AddCreateOIDRule(updateHelper, "WW_PO_FI_FITTING");
                  AddCreateOIDRule(updateHelper, "WW_POINT");
                  // The four _ANCHOR_LINE classes appear only in this list.
                  AddCreateOIDRule(updateHelper, "WW_PO_MA_ANCHOR_LINE");
                  AddCreateOIDRule(updateHelper, "WW_PO_MA_MANHOLE");
                  AddCreateOIDRule(updateHelper, "WW_PO_OU_CONVEYING");
                  AddCreateOIDRule(updateHelper, "WW_PO_OU_LEAPING");
                  AddCreateOIDRule(updateHelper, "WW_PO_OU_OUTFALL_WEIR");
                  AddCreateOIDRule(updateHelper, "WW_PO_RE_RESTRICTOR");
                  AddCreateOIDRule(updateHelper, "WW_PO_SC_ANCHOR_LINE");
                  AddCreateOIDRule(updateHelper, "WW_PO_SC_SPEC_CONSTR");
                  AddCreateOIDRule(updateHelper, "WW_PO_SE_SECTION_P");
                  AddCreateOIDRule(updateHelper, "WW_PO_SI_ANCHOR_LINE");
                  AddCreateOIDRule(updateHelper, "WW_PO_SI_MECH_TREATMENT");
                  AddCreateOIDRule(updateHelper, "WW_PO_SI_RETENTION_BODY");
                  AddCreateOIDRule(updateHelper, "WW_PO_SI_SEEPAGE_INST");
                  AddCreateOIDRule(updateHelper, "WW_PO_SW_ANCHOR_LINE");
                  AddCreateOIDRule(updateHelper, "WW_PO_SW_SEWAGE_WORKS");
                  AddCreateOIDRule(updateHelper, "WW_SI_ACCESS");
                  AddCreateOIDRule(updateHelper, "WW_SI_BASIN_CLEANING");
                  AddCreateOIDRule(updateHelper, "WW_SI_BASIN_EMPTYING");
                  AddCreateOIDRule(updateHelper, "WW_SI_BW_SECURITY");
                  AddCreateOIDRule(updateHelper, "WW_SI_CO_COVER");
                  AddCreateOIDRule(updateHelper, "WW_SI_CONST_PROFILE");
                  AddCreateOIDRule(updateHelper, "WW_SI_CONTROL_CENTER");
                  AddCreateOIDRule(updateHelper, "WW_SI_DW_CHANNEL");
                  AddCreateOIDRule(updateHelper, "WW_SI_DW_DOWNSPOUT");
                  AddCreateOIDRule(updateHelper, "WW_SI_ELE_EQUIPMENT");
                  AddCreateOIDRule(updateHelper, "WW_SI_ELE_MECH_EQUIPMENT");
                  AddCreateOIDRule(updateHelper, "WW_SI_FLUSH_NOZZLE");
                  AddCreateOIDRule(updateHelper, "WW_SI_MASTER_DATA");
                  AddCreateOIDRule(updateHelper, "WW_SI_SITE");
                  // The site detail classes and their _L variants, like the other suffixed names,
                  // get only the OID rule in this file.
                  AddCreateOIDRule(updateHelper, "WW_SI_SITE_DETAIL_CA");
                  AddCreateOIDRule(updateHelper, "WW_SI_SITE_DETAIL_CA_L");
                  AddCreateOIDRule(updateHelper, "WW_SI_SITE_L");
                  AddCreateOIDRule(updateHelper, "WW_SI_SOLIDS_RETENTION");
                  AddCreateOIDRule(updateHelper, "WW_SI_TOILET");
                  AddCreateOIDRule(updateHelper, "WW_WA_AQUIFER");
                  AddCreateOIDRule(updateHelper, "WW_WA_BATHING_AREA");
                  AddCreateOIDRule(updateHelper, "WW_WA_BED");
                  AddCreateOIDRule(updateHelper, "WW_WA_CATCHMENT");
                  AddCreateOIDRule(updateHelper, "WW_WA_CO_APERTURE");
                  AddCreateOIDRule(updateHelper, "WW_WA_CO_BARRAGE");
                  AddCreateOIDRule(updateHelper, "WW_WA_CO_CHUTE");
                  AddCreateOIDRule(updateHelper, "WW_WA_CO_DROP");
                  AddCreateOIDRule(updateHelper, "WW_WA_CO_FORD");
                  AddCreateOIDRule(updateHelper, "WW_WA_CO_LOAD_BARRIER");
                  AddCreateOIDRule(updateHelper, "WW_WA_CO_WATERGATE");
                  AddCreateOIDRule(updateHelper, "WW_WA_FISH_LADDER");
                  AddCreateOIDRule(updateHelper, "WW_WA_LAKE");
                  AddCreateOIDRule(updateHelper, "WW_WA_LAKE_L");
                  AddCreateOIDRule(updateHelper, "WW_WA_SECTION");
                  AddCreateOIDRule(updateHelper, "WW_WA_SECTION_P");
                  AddCreateOIDRule(updateHelper, "WW_WA_SHORE");
                  AddCreateOIDRule(updateHelper, "WW_WA_STREAM");
                  AddCreateOIDRule(updateHelper, "WW_WA_WS_HIERARCHY");
                  AddCreateOIDRule(updateHelper, "WW_WA_WS_SECTOR");
                  // WW_AD_FILES is last, so it gets its OID rule only if every class above
                  // registered without throwing.
                  AddCreateOIDRule(updateHelper, "WW_AD_FILES");
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Registers the GB_Insert_OID_BI member of a new Interlis2OIDFeatureRule. The label helper
        /// further down uses the GB_Insert_OID_Labels_AI member of the same type, so the two steps
        /// share a rule type but register different members.
        /// </summary>
        private static void AddCreateOIDRule(DocumentStructure updateHelper, string featureClassName)
        {
            // Unlike the label and wastewater helpers, there is no null check on the name or the
            // result here, so a missing class is handled only by GetFeatureClass and the caller's
            // catch.
            var featureClass = updateHelper.GetFeatureClass(featureClassName);

            var interlis2OIDFeatureRule = new Interlis2OIDFeatureRule();

            updateHelper.AddFeatureRule(interlis2OIDFeatureRule.GB_Insert_OID_BI, featureClass);

        }

        /// <summary>
        /// Adds the node OID rule to five point classes. All five are also in the plain OID list,
        /// so each gets both rules. A separate try means a failure here does not undo the plain OID
        /// rules already registered.
        /// </summary>
        private static void AddAllNodeOIDFeatureRules(DocumentStructure updateHelper)
        {
              try
              {
                  AddCreateOIDNodeRule(updateHelper, "WW_PO_DI_DISCHARGE");
                  AddCreateOIDNodeRule(updateHelper, "WW_PO_MA_MANHOLE");
                  AddCreateOIDNodeRule(updateHelper, "WW_PO_SC_SPEC_CONSTR");
                  AddCreateOIDNodeRule(updateHelper, "WW_PO_SI_SEEPAGE_INST");
                  AddCreateOIDNodeRule(updateHelper, "WW_PO_SW_SEWAGE_WORKS");
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Registers GB_Insert_OID_NODE_BI from a new Interlis2OIDNodeFeatureRule, resolving the
        /// class the same way as AddCreateOIDRule.
        /// </summary>
        private static void AddCreateOIDNodeRule(DocumentStructure updateHelper, string featureClassName)
        {
            var featureClass = updateHelper.GetFeatureClass(featureClassName);

            var interlis2OIDNodeFeatureRule = new Interlis2OIDNodeFeatureRule();

            updateHelper.AddFeatureRule(interlis2OIDNodeFeatureRule.GB_Insert_OID_NODE_BI, featureClass);

        }

        /// <summary>
        /// Each labelled class is listed next to its _TBL counterpart, and both get the same label
        /// rule. The list sits in one try block, and AddCreateOIDLabelRule throws
        /// FeatureClassNotExistsException for an absent class, so one missing _TBL class stops
        /// every pair after it.
        /// </summary>
        private static void AddAllOIDLabelFeatureRules(DocumentStructure updateHelper)
        {
            try
            {
                // Base class first, then its _TBL partner. If only the partner is missing, the
                // base class keeps its rule and every later pair is skipped.
                AddCreateOIDLabelRule(updateHelper, "WW_AD_DRAINAGE_SYSTEM");
                AddCreateOIDLabelRule(updateHelper, "WW_AD_DRAINAGE_SYSTEM_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_AD_GW_PROTECT_AREA");
                AddCreateOIDLabelRule(updateHelper, "WW_AD_GW_PROTECT_AREA_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_AD_GW_PROTECT_ZONE");
                AddCreateOIDLabelRule(updateHelper, "WW_AD_GW_PROTECT_ZONE_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_AD_PLANNING_AREA");
                AddCreateOIDLabelRule(updateHelper, "WW_AD_PLANNING_AREA_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_AD_SEEPAGE_AREA");
                AddCreateOIDLabelRule(updateHelper, "WW_AD_SEEPAGE_AREA_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_AD_WA_PROTECT_AREA");
                AddCreateOIDLabelRule(updateHelper, "WW_AD_WA_PROTECT_AREA_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_CN_BUILDING");
                AddCreateOIDLabelRule(updateHelper, "WW_CN_BUILDING_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_CN_FOUNTAIN");
                AddCreateOIDLabelRule(updateHelper, "WW_CN_FOUNTAIN_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_CN_INDIVIDUAL_AREA");
                AddCreateOIDLabelRule(updateHelper, "WW_CN_INDIVIDUAL_AREA_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_CN_RESERVOIR");
                AddCreateOIDLabelRule(updateHelper, "WW_CN_RESERVOIR_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_DA_DRAIN_AREA");
                AddCreateOIDLabelRule(updateHelper, "WW_DA_DRAIN_AREA_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_HA_ACCIDENT");
                AddCreateOIDLabelRule(updateHelper, "WW_HA_ACCIDENT_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_HA_HAZARD_SOURCE");
                AddCreateOIDLabelRule(updateHelper, "WW_HA_HAZARD_SOURCE_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_MA_MEASURE_PLAN");
                AddCreateOIDLabelRule(updateHelper, "WW_MA_MEASURE_PLAN_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_ME_FACILITY");
                AddCreateOIDLabelRule(updateHelper, "WW_ME_FACILITY_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_MI_MEASUREMENT_P");
                AddCreateOIDLabelRule(updateHelper, "WW_MI_MEASUREMENT_P_TBL");
                // WW_PI_SECTION and WW_PI_SECTION_TBL get the OID label rule here. The complex
                // label rules on WW_PI_SECTION come from the earlier wastewater block, not from
                // this list.
                AddCreateOIDLabelRule(updateHelper, "WW_PI_SECTION");
                AddCreateOIDLabelRule(updateHelper, "WW_PI_SECTION_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_PO_DI_DISCHARGE");
                AddCreateOIDLabelRule(updateHelper, "WW_PO_DI_DISCHARGE_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_PO_FI_FITTING");
                AddCreateOIDLabelRule(updateHelper, "WW_PO_FI_FITTING_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_PO_MA_MANHOLE");
                AddCreateOIDLabelRule(updateHelper, "WW_PO_MA_MANHOLE_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_PO_OU_CONVEYING");
                AddCreateOIDLabelRule(updateHelper, "WW_PO_OU_CONVEYING_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_PO_OU_LEAPING");
                AddCreateOIDLabelRule(updateHelper, "WW_PO_OU_LEAPING_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_PO_OU_OUTFALL_WEIR");
                AddCreateOIDLabelRule(updateHelper, "WW_PO_OU_OUTFALL_WEIR_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_PO_RE_RESTRICTOR");
                AddCreateOIDLabelRule(updateHelper, "WW_PO_RE_RESTRICTOR_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_PO_SC_SPEC_CONSTR");
                AddCreateOIDLabelRule(updateHelper, "WW_PO_SC_SPEC_CONSTR_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_PO_SE_SECTION_P");
                AddCreateOIDLabelRule(updateHelper, "WW_PO_SE_SECTION_P_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_PO_SI_SEEPAGE_INST");
                AddCreateOIDLabelRule(updateHelper, "WW_PO_SI_SEEPAGE_INST_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_PO_SW_SEWAGE_WORKS");
                AddCreateOIDLabelRule(updateHelper, "WW_PO_SW_SEWAGE_WORKS_TBL");
                // WW_SI_CO_COVER, WW_SI_CONTROL_CENTER, WW_SI_SITE and WW_SI_TOILET are the only
                // WW_SI_ classes in this list, each with its _TBL partner.
                AddCreateOIDLabelRule(updateHelper, "WW_SI_CO_COVER");
                AddCreateOIDLabelRule(updateHelper, "WW_SI_CO_COVER_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_SI_CONTROL_CENTER");
                AddCreateOIDLabelRule(updateHelper, "WW_SI_CONTROL_CENTER_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_SI_SITE");
                AddCreateOIDLabelRule(updateHelper, "WW_SI_SITE_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_SI_TOILET");
                AddCreateOIDLabelRule(updateHelper, "WW_SI_TOILET_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_AQUIFER");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_AQUIFER_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_BATHING_AREA");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_BATHING_AREA_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_CATCHMENT");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_CATCHMENT_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_CO_APERTURE");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_CO_APERTURE_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_CO_BARRAGE");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_CO_BARRAGE_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_CO_CHUTE");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_CO_CHUTE_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_CO_DROP");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_CO_DROP_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_CO_FORD");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_CO_FORD_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_CO_LOAD_BARRIER");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_CO_LOAD_BARRIER_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_CO_WATERGATE");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_CO_WATERGATE_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_FISH_LADDER");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_FISH_LADDER_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_LAKE");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_LAKE_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_SECTION");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_SECTION_TBL");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_STREAM");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_STREAM_TBL");
                // WW_WA_WS_SECTOR and its _TBL partner close the list and are reached only if
                // every earlier pair resolved.
                AddCreateOIDLabelRule(updateHelper, "WW_WA_WS_SECTOR");
                AddCreateOIDLabelRule(updateHelper, "WW_WA_WS_SECTOR_TBL");
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Unlike AddCreateOIDRule, this helper validates the name and the lookup result itself.
        /// Failures surface as ArgumentNullException or FeatureClassNotExistsException, and both
        /// are caught by the caller's block.
        /// </summary>
        private static void AddCreateOIDLabelRule(DocumentStructure updateHelper, string featureClassName)
        {
            // An empty name is also reported as ArgumentNullException, not as ArgumentException,
            // so callers cannot tell null from empty by the exception type.
            if (String.IsNullOrEmpty(featureClassName))
            {
                throw new ArgumentNullException("featureClassName");
            }

            // Looked up through the connection's indexer rather than GetFeatureClass. The null
            // test below is what turns an absent class into a named exception.
            var featureClass = updateHelper.TBConnection.FeatureClasses[featureClassName];
            if (featureClass == null)
            {
                // The exception carries the class name, but the callers' empty catch discards it,
                // so the name never reaches the caller of CreateRules.
                throw new FeatureClassNotExistsException(featureClassName);
            }

            // Fully qualified although the namespace is imported above. It is the same type
            // AddCreateOIDRule creates, so both refer to the same Interlis2OIDFeatureRule.
            var interlis2OIDFeatureRule = new BELDERIX.IM.API.Interlis2OID.Interlis2OIDFeatureRule();

            updateHelper.AddFeatureRule(interlis2OIDFeatureRule.GB_Insert_OID_Labels_AI, featureClass);

        }
        
        /// <summary>
        /// Maps a WwRuleName value to the identically named member of a new
        /// GBWastewaterFeatureRules and registers it on the named class. The name and class checks
        /// match the OID label helper, so an empty name or absent class throws before the switch
        /// runs.
        /// </summary>
        private static void AddWastewaterRule(DocumentStructure updateHelper, string featureClassName, GBWastewaterFeatureRules.WwRuleName wwRuleName)
        {
            if (String.IsNullOrEmpty(featureClassName))
            {
                throw new ArgumentNullException("featureClassName");
            }

            var featureClass = updateHelper.TBConnection.FeatureClasses[featureClassName];
            if (featureClass == null)
            {
                throw new FeatureClassNotExistsException(featureClassName);
            }

            // Each case creates its own GBWastewaterFeatureRules and takes the matching member.
            // There is no default branch, so a value without a case passes the checks above and
            // registers nothing, with no exception. A new enum value needs its own case here.
            switch (wwRuleName)
            {
                // A call with GB_WW_SetFidSectionOnSectionPoint_AI for WW_POINT reaches this case
                // and registers that member on WW_POINT only. The class and the member are chosen
                // independently.
                case GBWastewaterFeatureRules.WwRuleName.GB_WW_SetFidSectionOnSectionPoint_AI:
                    updateHelper.AddFeatureRule(new GBWastewaterFeatureRules(). GB_WW_SetFidSectionOnSectionPoint_AI, featureClass);
                    break;
                case GBWastewaterFeatureRules.WwRuleName.GB_WW_SetFidSectionOnSectionPoint_AU:
                    updateHelper.AddFeatureRule(new GBWastewaterFeatureRules(). GB_WW_SetFidSectionOnSectionPoint_AU, featureClass);
                    break;
                case GBWastewaterFeatureRules.WwRuleName.GB_WW_CreateSectionPoint_AI:
                    updateHelper.AddFeatureRule(new GBWastewaterFeatureRules().GB_WW_CreateSectionPoint_AI, featureClass);
                    break;
                case GBWastewaterFeatureRules.WwRuleName.GB_WW_SetArrowDirOnSection_AI:
                    updateHelper.AddFeatureRule(new GBWastewaterFeatureRules().GB_WW_SetArrowDirOnSection_AI, featureClass);
                    break;
                case GBWastewaterFeatureRules.WwRuleName.GB_WW_SetArrowDirOnSection_AU:
                    updateHelper.AddFeatureRule(new GBWastewaterFeatureRules().GB_WW_SetArrowDirOnSection_AU, featureClass);
                    break;
                case GBWastewaterFeatureRules.WwRuleName.GB_WW_SetFidFromToOnSection_AI:
                    updateHelper.AddFeatureRule(new GBWastewaterFeatureRules().GB_WW_SetFidFromToOnSection_AI, featureClass);
                    break;
                case GBWastewaterFeatureRules.WwRuleName.GB_WW_SetFidFromToOnSection_AU:
                    updateHelper.AddFeatureRule(new GBWastewaterFeatureRules().GB_WW_SetFidFromToOnSection_AU, featureClass);
                    break;
                case GBWastewaterFeatureRules.WwRuleName.GB_WW_SetInputOutputTextOnSection_AI:
                    updateHelper.AddFeatureRule(new GBWastewaterFeatureRules().GB_WW_SetInputOutputTextOnSection_AI, featureClass);
                    break;
                case GBWastewaterFeatureRules.WwRuleName.GB_WW_SetInputOutputTextOnSection_AU:
                    updateHelper.AddFeatureRule(new GBWastewaterFeatureRules().GB_WW_SetInputOutputTextOnSection_AU, featureClass);
                    break;
                case GBWastewaterFeatureRules.WwRuleName.GB_WW_ResetRelatedObjectPoint_BD:
                    updateHelper.AddFeatureRule(new GBWastewaterFeatureRules().GB_WW_ResetRelatedObjectPoint_BD, featureClass);
                    break;
                // The only _BIU member in the switch. It registers on whatever class the caller
                // names; CreateRules passes WW_PI_SECTION.
                case GBWastewaterFeatureRules.WwRuleName.GB_WW_CalculateSlopeAndLengthOnSection_BIU:
                    updateHelper.AddFeatureRule(new GBWastewaterFeatureRules().GB_WW_CalculateSlopeAndLengthOnSection_BIU, featureClass);
                    break;
                case GBWastewaterFeatureRules.WwRuleName.GB_WW_SetIsVirtualOnLine_AI:
                    updateHelper.AddFeatureRule(new GBWastewaterFeatureRules().GB_WW_SetIsVirtualOnLine_AI, featureClass);
                    break;
                // The _AU case comes before the _AI case here. Case order in a switch has no
                // effect on which member a value selects.
                case GBWastewaterFeatureRules.WwRuleName.GB_WW_SetFidFromToOnSectionOnEndpointsChange_AU:
                    updateHelper.AddFeatureRule(new GBWastewaterFeatureRules().GB_WW_SetFidFromToOnSectionOnEndpointsChange_AU, featureClass);
                    break;
                case GBWastewaterFeatureRules.WwRuleName.GB_WW_SetFidFromToOnSectionOnEndpointsChange_AI:
                    updateHelper.AddFeatureRule(new GBWastewaterFeatureRules().GB_WW_SetFidFromToOnSectionOnEndpointsChange_AI, featureClass);
                    break;
                case GBWastewaterFeatureRules.WwRuleName.GB_WW_CalculateFittingPointHeight_AU:
                    updateHelper.AddFeatureRule(new GBWastewaterFeatureRules().GB_WW_CalculateFittingPointHeight_AU, featureClass);
                    break;
                case GBWastewaterFeatureRules.WwRuleName.GB_WW_CalculateFittingPointHeight_AI:
                    updateHelper.AddFeatureRule(new GBWastewaterFeatureRules().GB_WW_CalculateFittingPointHeight_AI, featureClass);
                    break;
                // The _BU and the two _AU PWS cases are used only by the last three fixed calls in
                // CreateRules, which pass WW_PI_SECTION or WW_PI_SEWER.
                case GBWastewaterFeatureRules.WwRuleName.GB_WW_SetOrUpdateRefZOnSectionPoint_BU:
                    updateHelper.AddFeatureRule(new GBWastewaterFeatureRules().GB_WW_SetOrUpdateRefZOnSectionPoint_BU, featureClass);
                    break;
                case GBWastewaterFeatureRules.WwRuleName.GB_WW_SetOrUpdateIsPwsOnSectionPoint_AU:
                    updateHelper.AddFeatureRule(new GBWastewaterFeatureRules().GB_WW_SetOrUpdateIsPwsOnSectionPoint_AU, featureClass);
                    break;
                case GBWastewaterFeatureRules.WwRuleName.GB_WW_SetOrUpdateIsPwsOnSection_AU:
                    updateHelper.AddFeatureRule(new GBWastewaterFeatureRules().GB_WW_SetOrUpdateIsPwsOnSection_AU, featureClass);
                    break;

            }
        }
        
        /// <summary>
        /// afterInsert chooses between the two complex-label members of
        /// GBWastewaterFRComplexLabels. The default false gives the _AU member, so a caller that
        /// wants the _AI member must pass true explicitly.
        /// </summary>
        private static void AddComplexLabelRule(DocumentStructure updateHelper, string featureClassName, bool afterInsert = false)
        {
            // The same checks as the other indexer-based helpers: null or empty becomes
            // ArgumentNullException, and an absent class becomes FeatureClassNotExistsException.
            if (String.IsNullOrEmpty(featureClassName))
            {
                throw new ArgumentNullException("featureClassName");
            }

            var featureClass = updateHelper.TBConnection.FeatureClasses[featureClassName];
            if (featureClass == null)
            {
                throw new FeatureClassNotExistsException(featureClassName);
            }

            // For example, CreateRules calls this for WW_PO_MA_MANHOLE once with false and once
            // with true, so the manhole class gets the _AU member and then the _AI member.
            if (afterInsert)
            {
                updateHelper.AddFeatureRule(new GBWastewaterFRComplexLabels().GB_WW_ComplexLabel_AI, featureClass);

            }
            else
            {
                updateHelper.AddFeatureRule(new GBWastewaterFRComplexLabels().GB_WW_ComplexLabel_AU, featureClass);
            }
        }

        /// <summary>
        /// Removes registrations instead of adding them and is not called from CreateRules. Unlike
        /// CreateRules, it catches nothing and does not check updateHelper for null, so any failure
        /// goes straight to its caller.
        /// </summary>
        internal static void RemoveObsoleteRules(DocumentStructure updateHelper)
        {
            // Hands DropMissingRuleDef a new GBWastewaterFeatureRules instance. Which rule
            // definitions are dropped is decided inside DropMissingRuleDef.
            updateHelper.DropMissingRuleDef(new GBWastewaterFeatureRules());


            // ToList copies the rule bases before the loop, so calling Remove inside the loop does
            // not change the sequence being enumerated.
            var ruleBases = updateHelper.GetFeatureClass("WW_V_DSP_SECTION").RuleBases.ToList();
            foreach (var ruleBase in ruleBases)
            {
                // String.Equals with one string argument compares ordinally and is case-sensitive,
                // so only this exact rule name matches. Every matching entry is removed, not just
                // the first, because the loop keeps going after a match.
                if (ruleBase.RuleDef.Name.Equals("GB_Insert_DateCreation_BI"))
                {
                    ruleBase.Remove();
                }
            }


        }
    }
}
