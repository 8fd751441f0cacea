using BELDERIX.IM.CH.AVGBS.Implementations;

namespace BELDERIX.LM.GR.AVGBS
{
    /// <summary>
    /// Makes the Graubünden factories selectable in 041 (TB_SETTINGS AVGBS/IMPLEMENTATION = "GR").
    /// </summary>
    class ImplementationGR : Implementation
    {
        /// <summary>
        /// This value must equal the key on the Implementation attributes of PropertyFactoryGR and FilenameFactoryTG.
        /// </summary>
        public override string Identificator { get { return "GR"; } }

        public override string Name { get { return Properties.Resources.ImplementationName; } }

        public override string Description { get { return Properties.Resources.ImplementationDescription; } }
    }
}
