/*
 * Holds the wastewater feature class names, used as keys into the connection's FeatureClasses,
 * where a null result is treated as a missing class.
 */
namespace BELDERIX.IM.CH.Wastewater.Functions
{
    /// <summary>
    /// The names of the wastewater feature classes the functions work on.
    /// </summary>
    internal static class LayerConstants
    {
        internal const string WwPoMaManhole = "WW_PO_MA_MANHOLE";
        internal const string WwPoScSpecConstr = "WW_PO_SC_SPEC_CONSTR";
        internal const string WwPoDiDischarge = "WW_PO_DI_DISCHARGE";
        internal const string WwPoSiSeepageInst = "WW_PO_SI_SEEPAGE_INST";
        internal const string WwPoSwSewageWorks = "WW_PO_SW_SEWAGE_WORKS";
        internal const string WwPiSection = "WW_PI_SECTION";
        internal const string WwSiSite = "WW_SI_SITE";
        internal const string WwPoSeSectionP = "WW_PO_SE_SECTION_P";
    }
}
