using System.ComponentModel;

namespace BELDERIX.IM.CH.AVGBS.Converter.Functions
{
    /// <summary>
    /// Zero means no recognized file is open. Description holds the display text.
    /// </summary>
    public enum FileTypeIsOpen
    {
        /// <summary>
        /// Unknown
        /// </summary>
        [Description("unbekannt")]
        unbekannt = 0,

        /// <summary>
        /// AVGBS Mutationstabelle
        /// </summary>
        [Description("AVGBS Mutationstabelle")]
        AVGBSMutationstabelle = 1,

        /// <summary>
        /// AVGBS Grundstücksbeschrieb
        /// </summary>
        [Description("AVGBS Grundstücksbeschrieb")]
        AVGBSGrundstücksbeschrieb = 2,

        /// <summary>
        /// eCH Mutationstabelle
        /// </summary>
        [Description("eCH Mutationstabelle")]
        eCHMutationstabelle = 3,


        /// <summary>
        /// eCH Grundstücksbeschrieb
        /// </summary>
        [Description("eCH Grundstücksbeschrieb")]
        eCHGrundstücksbeschrieb = 4,


    }
}
