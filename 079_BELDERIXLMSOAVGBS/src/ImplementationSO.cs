using BELDERIX.IM.CH.AVGBS.Implementations;

namespace BELDERIX.LM.SO.AVGBS
{
    /// <summary>
    /// Makes the Solothurn factories selectable in 041 (TB_SETTINGS AVGBS/IMPLEMENTATION = "SO").
    /// </summary>
    class ImplementationSO : Implementation
    {
        /// <summary>
        /// This value must equal the key on PropertyFactorySO's Implementation attribute.
        /// </summary>
        public override string Identificator { get { return "SO"; } }

        public override string Name { get { return "Solothurn"; } }

        public override string Description { get { return "AV-GBS Kanton Solothurn"; } }
    }
}
