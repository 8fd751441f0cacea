using BELDERIX.IM.CH.AVGBS.Implementations;

namespace BELDERIX.LM.ZH.AVGBS
{
    /// <summary>
    /// Makes the Zürich factories selectable in 041 (TB_SETTINGS AVGBS/IMPLEMENTATION = "ZH").
    /// </summary>
    class ImplementationZH : Implementation
    {
        /// <summary>
        /// This value must equal the key on the Implementation attributes of PropertyFactoryZH and FilenameFactoryZH.
        /// </summary>
        public override string Identificator { get { return "ZH"; } }

        public override string Name { get { return Properties.Resources.ImplementationName; } }

        public override string Description { get { return Properties.Resources.ImplementationDescription; } }
    }
}
