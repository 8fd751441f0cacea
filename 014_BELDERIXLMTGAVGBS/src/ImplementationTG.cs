using BELDERIX.IM.CH.AVGBS.Implementations;

namespace BELDERIX.LM.TG.AVGBS
{
    /// <summary>
    /// Makes the Thurgau factories selectable in 041 (TB_SETTINGS AVGBS/IMPLEMENTATION = "TG").
    /// </summary>
    class ImplementationTG : Implementation
    {
        /// <summary>
        /// This value must equal the key on PropertyFactoryTG's Implementation attribute.
        /// </summary>
        public override string Identificator { get { return "TG"; } }

        public override string Name { get { return "Thurgau"; } }

        public override string Description { get { return "AV-GBS Kanton Thurgau"; } }
    }
}
