namespace BELDERIX.IM.CH.Wastewater.DataModel {
    internal partial class DBResources {
        
        internal static string fcWW_MA_IN_DA_SECTION {
            get {
                return ResourceManager.GetString("fcWW_MA_IN_DA_SECTION", resourceCulture);
            }
        }
        
        internal static string fcWW_MA_IN_DATA_DEVICE {
            get {
                return ResourceManager.GetString("fcWW_MA_IN_DATA_DEVICE", resourceCulture);
            }
        }
        
        internal static string fcWW_MA_IN_DATA_FILE {
            get {
                return ResourceManager.GetString("fcWW_MA_IN_DATA_FILE", resourceCulture);
            }
        }
        
        internal static string fcWW_MA_MAINTENANCE {
            get {
                return ResourceManager.GetString("fcWW_MA_MAINTENANCE", resourceCulture);
            }
        }
        
        internal static string fcWW_MA_MAINTENANCE_MODEL {
            get {
                return ResourceManager.GetString("fcWW_MA_MAINTENANCE_MODEL", resourceCulture);
            }
        }
        
        internal static string fcWW_MA_MANHOLE_CONDITION {
            get {
                return ResourceManager.GetString("fcWW_MA_MANHOLE_CONDITION", resourceCulture);
            }
        }
        
        internal static string fcWW_MA_MEASURE_PLAN {
            get {
                return ResourceManager.GetString("fcWW_MA_MEASURE_PLAN", resourceCulture);
            }
        }
        
        internal static string fcWW_MA_MEASURE_PLAN_A {
            get {
                return ResourceManager.GetString("fcWW_MA_MEASURE_PLAN_A", resourceCulture);
            }
        }
        
        internal static string fcWW_MA_MEASURE_PLAN_L {
            get {
                return ResourceManager.GetString("fcWW_MA_MEASURE_PLAN_L", resourceCulture);
            }
        }
        
        internal static string fcWW_MA_MEASURE_PLAN_P {
            get {
                return ResourceManager.GetString("fcWW_MA_MEASURE_PLAN_P", resourceCulture);
            }
        }
        
        internal static string fcWW_MA_MEASURE_PLAN_TBL {
            get {
                return ResourceManager.GetString("fcWW_MA_MEASURE_PLAN_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_ME_DEVICE {
            get {
                return ResourceManager.GetString("fcWW_ME_DEVICE", resourceCulture);
            }
        }
        
        internal static string fcWW_ME_FACILITY {
            get {
                return ResourceManager.GetString("fcWW_ME_FACILITY", resourceCulture);
            }
        }
        
        internal static string fcWW_ME_FACILITY_HIERARCHY {
            get {
                return ResourceManager.GetString("fcWW_ME_FACILITY_HIERARCHY", resourceCulture);
            }
        }
        
        internal static string fcWW_ME_FACILITY_TBL {
            get {
                return ResourceManager.GetString("fcWW_ME_FACILITY_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_ME_RESULTS {
            get {
                return ResourceManager.GetString("fcWW_ME_RESULTS", resourceCulture);
            }
        }
        
        internal static string fcWW_ME_SERIES {
            get {
                return ResourceManager.GetString("fcWW_ME_SERIES", resourceCulture);
            }
        }
        
        internal static string fcWW_MI_IMAGES {
            get {
                return ResourceManager.GetString("fcWW_MI_IMAGES", resourceCulture);
            }
        }
        
        internal static string fcWW_MI_MEASUREMENT_P {
            get {
                return ResourceManager.GetString("fcWW_MI_MEASUREMENT_P", resourceCulture);
            }
        }
        
        internal static string fcWW_MI_MEASUREMENT_P_TBL {
            get {
                return ResourceManager.GetString("fcWW_MI_MEASUREMENT_P_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_PI_SE_SECTION_MODEL {
            get {
                return ResourceManager.GetString("fcWW_PI_SE_SECTION_MODEL", resourceCulture);
            }
        }
        
        internal static string fcWW_PI_SECTION {
            get {
                return ResourceManager.GetString("fcWW_PI_SECTION", resourceCulture);
            }
        }
        
        internal static string fcWW_PI_SECTION_PROFILE {
            get {
                return ResourceManager.GetString("fcWW_PI_SECTION_PROFILE", resourceCulture);
            }
        }
        
        internal static string fcWW_PI_SECTION_PROFILE_GEO {
            get {
                return ResourceManager.GetString("fcWW_PI_SECTION_PROFILE_GEO", resourceCulture);
            }
        }
        
        internal static string fcWW_PI_SECTION_TBL {
            get {
                return ResourceManager.GetString("fcWW_PI_SECTION_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_PI_SEWER {
            get {
                return ResourceManager.GetString("fcWW_PI_SEWER", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_DI_DISCHARGE {
            get {
                return ResourceManager.GetString("fcWW_PO_DI_DISCHARGE", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_DI_DISCHARGE_TBL {
            get {
                return ResourceManager.GetString("fcWW_PO_DI_DISCHARGE_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_FI_FITTING {
            get {
                return ResourceManager.GetString("fcWW_PO_FI_FITTING", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_FI_FITTING_TBL {
            get {
                return ResourceManager.GetString("fcWW_PO_FI_FITTING_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_MA_ANCHOR_LINE {
            get {
                return ResourceManager.GetString("fcWW_PO_MA_ANCHOR_LINE", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_MA_MANHOLE {
            get {
                return ResourceManager.GetString("fcWW_PO_MA_MANHOLE", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_MA_MANHOLE_MODEL {
            get {
                return ResourceManager.GetString("fcWW_PO_MA_MANHOLE_MODEL", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_MA_MANHOLE_TBL {
            get {
                return ResourceManager.GetString("fcWW_PO_MA_MANHOLE_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_OU_CONVEYING {
            get {
                return ResourceManager.GetString("fcWW_PO_OU_CONVEYING", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_OU_CONVEYING_TBL {
            get {
                return ResourceManager.GetString("fcWW_PO_OU_CONVEYING_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_OU_LEAPING {
            get {
                return ResourceManager.GetString("fcWW_PO_OU_LEAPING", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_OU_LEAPING_TBL {
            get {
                return ResourceManager.GetString("fcWW_PO_OU_LEAPING_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_OU_OUTFALL_WEIR {
            get {
                return ResourceManager.GetString("fcWW_PO_OU_OUTFALL_WEIR", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_OU_OUTFALL_WEIR_TBL {
            get {
                return ResourceManager.GetString("fcWW_PO_OU_OUTFALL_WEIR_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_RE_RESTRICTOR {
            get {
                return ResourceManager.GetString("fcWW_PO_RE_RESTRICTOR", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_RE_RESTRICTOR_TBL {
            get {
                return ResourceManager.GetString("fcWW_PO_RE_RESTRICTOR_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_SC_ANCHOR_LINE {
            get {
                return ResourceManager.GetString("fcWW_PO_SC_ANCHOR_LINE", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_SC_SPEC_CONST_MODEL {
            get {
                return ResourceManager.GetString("fcWW_PO_SC_SPEC_CONST_MODEL", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_SC_SPEC_CONSTR {
            get {
                return ResourceManager.GetString("fcWW_PO_SC_SPEC_CONSTR", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_SC_SPEC_CONSTR_TBL {
            get {
                return ResourceManager.GetString("fcWW_PO_SC_SPEC_CONSTR_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_SE_SECTION_P {
            get {
                return ResourceManager.GetString("fcWW_PO_SE_SECTION_P", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_SE_SECTION_P_TBL {
            get {
                return ResourceManager.GetString("fcWW_PO_SE_SECTION_P_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_SI_ANCHOR_LINE {
            get {
                return ResourceManager.GetString("fcWW_PO_SI_ANCHOR_LINE", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_SI_MECH_TREATMENT {
            get {
                return ResourceManager.GetString("fcWW_PO_SI_MECH_TREATMENT", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_SI_RETENTION_BODY {
            get {
                return ResourceManager.GetString("fcWW_PO_SI_RETENTION_BODY", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_SI_SEEPAGE_INST {
            get {
                return ResourceManager.GetString("fcWW_PO_SI_SEEPAGE_INST", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_SI_SEEPAGE_INST_TBL {
            get {
                return ResourceManager.GetString("fcWW_PO_SI_SEEPAGE_INST_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_SW_ANCHOR_LINE {
            get {
                return ResourceManager.GetString("fcWW_PO_SW_ANCHOR_LINE", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_SW_SEWAGE_WORKS {
            get {
                return ResourceManager.GetString("fcWW_PO_SW_SEWAGE_WORKS", resourceCulture);
            }
        }
        
        internal static string fcWW_PO_SW_SEWAGE_WORKS_TBL {
            get {
                return ResourceManager.GetString("fcWW_PO_SW_SEWAGE_WORKS_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_POINT {
            get {
                return ResourceManager.GetString("fcWW_POINT", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_ACCESS {
            get {
                return ResourceManager.GetString("fcWW_SI_ACCESS", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_BASIN_CLEANING {
            get {
                return ResourceManager.GetString("fcWW_SI_BASIN_CLEANING", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_BASIN_EMPTYING {
            get {
                return ResourceManager.GetString("fcWW_SI_BASIN_EMPTYING", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_BW_SECURITY {
            get {
                return ResourceManager.GetString("fcWW_SI_BW_SECURITY", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_CO_COVER {
            get {
                return ResourceManager.GetString("fcWW_SI_CO_COVER", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_CO_COVER_MODEL {
            get {
                return ResourceManager.GetString("fcWW_SI_CO_COVER_MODEL", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_CO_COVER_TBL {
            get {
                return ResourceManager.GetString("fcWW_SI_CO_COVER_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_CONST_PROFILE {
            get {
                return ResourceManager.GetString("fcWW_SI_CONST_PROFILE", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_CONTROL_CENTER {
            get {
                return ResourceManager.GetString("fcWW_SI_CONTROL_CENTER", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_CONTROL_CENTER_TBL {
            get {
                return ResourceManager.GetString("fcWW_SI_CONTROL_CENTER_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_DW_CHANNEL {
            get {
                return ResourceManager.GetString("fcWW_SI_DW_CHANNEL", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_DW_DOWNSPOUT {
            get {
                return ResourceManager.GetString("fcWW_SI_DW_DOWNSPOUT", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_ELE_EQUIPMENT {
            get {
                return ResourceManager.GetString("fcWW_SI_ELE_EQUIPMENT", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_ELE_MECH_EQUIPMENT {
            get {
                return ResourceManager.GetString("fcWW_SI_ELE_MECH_EQUIPMENT", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_FLUSH_NOZZLE {
            get {
                return ResourceManager.GetString("fcWW_SI_FLUSH_NOZZLE", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_MASTER_DATA {
            get {
                return ResourceManager.GetString("fcWW_SI_MASTER_DATA", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_SITE {
            get {
                return ResourceManager.GetString("fcWW_SI_SITE", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_SITE_DETAIL_CA {
            get {
                return ResourceManager.GetString("fcWW_SI_SITE_DETAIL_CA", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_SITE_DETAIL_CA_L {
            get {
                return ResourceManager.GetString("fcWW_SI_SITE_DETAIL_CA_L", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_SITE_L {
            get {
                return ResourceManager.GetString("fcWW_SI_SITE_L", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_SITE_TBL {
            get {
                return ResourceManager.GetString("fcWW_SI_SITE_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_SOLIDS_RETENTION {
            get {
                return ResourceManager.GetString("fcWW_SI_SOLIDS_RETENTION", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_TOILET {
            get {
                return ResourceManager.GetString("fcWW_SI_TOILET", resourceCulture);
            }
        }
        
        internal static string fcWW_SI_TOILET_TBL {
            get {
                return ResourceManager.GetString("fcWW_SI_TOILET_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_CANTON {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_CANTON", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_COVER {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_COVER", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_COVER_TBL {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_COVER_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_DISCHARGE {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_DISCHARGE", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_DISCHARGE_TBL {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_DISCHARGE_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_FITTING {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_FITTING", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_FITTING_TBL {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_FITTING_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_UP_COVER {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_UP_COVER", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_UP_DISCHARGE {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_UP_DISCHARGE", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_UP_FITTING {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_UP_FITTING", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_UP_MANHOLE {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_UP_MANHOLE", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_UP_OUTF_CONV {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_UP_OUTF_CONV", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_UP_OUTF_LEAP {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_UP_OUTF_LEAP", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_UP_OUTF_WEIR {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_UP_OUTF_WEIR", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_UP_RESTRICTR {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_UP_RESTRICTR", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_UP_SECTION {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_UP_SECTION", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_UP_SECTION_P {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_UP_SECTION_P", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_UP_SEEP_INST {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_UP_SEEP_INST", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_UP_SEW_WORKS {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_UP_SEW_WORKS", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_UP_SP_CONSTR {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_UP_SP_CONSTR", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_WP_COVER {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_WP_COVER", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_WP_DISCHARGE {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_WP_DISCHARGE", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_WP_FITTING {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_WP_FITTING", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_WP_MANHOLE {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_WP_MANHOLE", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_WP_OUTF_CONV {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_WP_OUTF_CONV", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_WP_OUTF_LEAP {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_WP_OUTF_LEAP", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_WP_OUTF_WEIR {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_WP_OUTF_WEIR", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_WP_RESTRICTR {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_WP_RESTRICTR", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_WP_SECTION {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_WP_SECTION", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_WP_SECTION_P {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_WP_SECTION_P", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_WP_SEEP_INST {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_WP_SEEP_INST", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_WP_SEW_WORKS {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_WP_SEW_WORKS", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_GEN_WP_SP_CONSTR {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_GEN_WP_SP_CONSTR", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_LAKE {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_LAKE", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_MA_ANCHOR_L {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_MA_ANCHOR_L", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_MANHOLE {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_MANHOLE", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_MANHOLE_TBL {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_MANHOLE_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_MUNICIPALITY {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_MUNICIPALITY", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_OUTFALL_CONVEY {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_OUTFALL_CONVEY", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_OUTFALL_LEAPING {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_OUTFALL_LEAPING", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_OUTFALL_WEIR {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_OUTFALL_WEIR", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_PLANNIG_AREA {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_PLANNIG_AREA", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_RESTRICTOR {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_RESTRICTOR", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_SC_ANCHOR_L {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_SC_ANCHOR_L", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_SECTION {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_SECTION", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_SECTION_P {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_SECTION_P", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_SECTION_TBL {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_SECTION_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_SEEPAGE_AREA {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_SEEPAGE_AREA", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_SEEPAGE_INST {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_SEEPAGE_INST", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_SEEPAGE_INST_TBL {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_SEEPAGE_INST_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_SEWAGE_WORKS {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_SEWAGE_WORKS", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_SI_ANCHOR_L {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_SI_ANCHOR_L", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_SPEC_CONSTR_TBL {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_SPEC_CONSTR_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_V_DSP_SPECIAL_CONSTR {
            get {
                return ResourceManager.GetString("fcWW_V_DSP_SPECIAL_CONSTR", resourceCulture);
            }
        }
        
        internal static string fcWW_V_POS_MANHOLE {
            get {
                return ResourceManager.GetString("fcWW_V_POS_MANHOLE", resourceCulture);
            }
        }
        
        internal static string fcWW_V_POS_SEEPAGE_INST {
            get {
                return ResourceManager.GetString("fcWW_V_POS_SEEPAGE_INST", resourceCulture);
            }
        }
        
        internal static string fcWW_V_POS_SEWAGE_WORKS {
            get {
                return ResourceManager.GetString("fcWW_V_POS_SEWAGE_WORKS", resourceCulture);
            }
        }
        
        internal static string fcWW_V_POS_SPECIAL_CONSTR {
            get {
                return ResourceManager.GetString("fcWW_V_POS_SPECIAL_CONSTR", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_AQUIFER {
            get {
                return ResourceManager.GetString("fcWW_WA_AQUIFER", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_AQUIFER_TBL {
            get {
                return ResourceManager.GetString("fcWW_WA_AQUIFER_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_BATHING_AREA {
            get {
                return ResourceManager.GetString("fcWW_WA_BATHING_AREA", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_BATHING_AREA_TBL {
            get {
                return ResourceManager.GetString("fcWW_WA_BATHING_AREA_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_BED {
            get {
                return ResourceManager.GetString("fcWW_WA_BED", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_CATCHMENT {
            get {
                return ResourceManager.GetString("fcWW_WA_CATCHMENT", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_CATCHMENT_TBL {
            get {
                return ResourceManager.GetString("fcWW_WA_CATCHMENT_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_CO_APERTURE {
            get {
                return ResourceManager.GetString("fcWW_WA_CO_APERTURE", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_CO_APERTURE_TBL {
            get {
                return ResourceManager.GetString("fcWW_WA_CO_APERTURE_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_CO_BARRAGE {
            get {
                return ResourceManager.GetString("fcWW_WA_CO_BARRAGE", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_CO_BARRAGE_TBL {
            get {
                return ResourceManager.GetString("fcWW_WA_CO_BARRAGE_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_CO_CHUTE {
            get {
                return ResourceManager.GetString("fcWW_WA_CO_CHUTE", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_CO_CHUTE_TBL {
            get {
                return ResourceManager.GetString("fcWW_WA_CO_CHUTE_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_CO_DROP {
            get {
                return ResourceManager.GetString("fcWW_WA_CO_DROP", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_CO_DROP_TBL {
            get {
                return ResourceManager.GetString("fcWW_WA_CO_DROP_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_CO_FORD {
            get {
                return ResourceManager.GetString("fcWW_WA_CO_FORD", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_CO_FORD_TBL {
            get {
                return ResourceManager.GetString("fcWW_WA_CO_FORD_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_CO_LOAD_BARRIER {
            get {
                return ResourceManager.GetString("fcWW_WA_CO_LOAD_BARRIER", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_CO_LOAD_BARRIER_TBL {
            get {
                return ResourceManager.GetString("fcWW_WA_CO_LOAD_BARRIER_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_CO_WATERGATE {
            get {
                return ResourceManager.GetString("fcWW_WA_CO_WATERGATE", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_CO_WATERGATE_TBL {
            get {
                return ResourceManager.GetString("fcWW_WA_CO_WATERGATE_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_FISH_LADDER {
            get {
                return ResourceManager.GetString("fcWW_WA_FISH_LADDER", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_FISH_LADDER_TBL {
            get {
                return ResourceManager.GetString("fcWW_WA_FISH_LADDER_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_LAKE {
            get {
                return ResourceManager.GetString("fcWW_WA_LAKE", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_LAKE_L {
            get {
                return ResourceManager.GetString("fcWW_WA_LAKE_L", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_LAKE_TBL {
            get {
                return ResourceManager.GetString("fcWW_WA_LAKE_TBL", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_SECTION {
            get {
                return ResourceManager.GetString("fcWW_WA_SECTION", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_SECTION_P {
            get {
                return ResourceManager.GetString("fcWW_WA_SECTION_P", resourceCulture);
            }
        }
        
        internal static string fcWW_WA_SECTION_TBL {
            get {
                return ResourceManager.GetString("fcWW_WA_SECTION_TBL", resourceCulture);
            }
        }
    }
}
